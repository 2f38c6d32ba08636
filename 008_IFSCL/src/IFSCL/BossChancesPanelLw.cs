/*
 * Displays spawn-chance figures for one sector panel. Setup writes the heading, UpdateWidgets
 * passes the four chance values to every widget in the array, and the static UpdateValues stores
 * four could-spawn flags on the widget class itself.
 */
using IFSCL;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class BossChancesPanelLw : MonoBehaviour
    {
        public string selectedLW = "";

        /// <summary>
        /// UpdateWidgets loops over this array, so it must be assigned before that call or the loop
        /// throws.
        /// </summary>
        public BossChancesWidget[] widgets;
        public Text title;

        /// <summary>
        /// The flags are static on BossChancesWidget, so one call changes them for every widget on
        /// every panel. Parameter order here puts gardien before meduse, unlike UpdateWidgets.
        /// </summary>
        public static void UpdateValues(bool _couldVirtXanafiedLW, bool _gardien_couldSpawn, bool _meduse_couldSpawn, bool _polyClone_couldSpawn)
        {
            BossChancesWidget.couldVirtXanafiedLW = _couldVirtXanafiedLW;
            BossChancesWidget.meduse_couldSpawn = _meduse_couldSpawn;
            BossChancesWidget.gardien_couldSpawn = _gardien_couldSpawn;
            BossChancesWidget.polyClone_couldSpawn = _polyClone_couldSpawn;
        }

        public static void UpdateAll(string _selectedLW, string _LGsectorName, int _chancesXanafiedLw, int _chancesMeduse, int _chancesGardien, int _chancesClonePolymorphe)
        {
            var _panels = BossChancesCanvas.panels;
        }

        public void Setup(string _nomLG)
        {
            title.text = _nomLG;
        }

        public void UpdateWidgets(int _chancesXanafiedLw, int _chancesMeduse, int _chancesGardien, int _chancesClonePolymorphe)
        {
            foreach (var _widget in this.widgets)
            {
                _widget.UpdateValues(_chancesXanafiedLw, _chancesMeduse, _chancesGardien, _chancesClonePolymorphe);
            }
        }
    }
}
