using System.Text;
using TMPro;
using UnityEngine;

namespace IFSCL.UI
{
    /// <summary>
    /// The custom game's overview page of the main menu (MenuBaseMain.layoutOverviewHelper): lists
    /// the custom game's options with their levels, refreshed when shown and when an option line
    /// of the custom menus is acted on.
    /// </summary>
    public class LayoutOverviewHelper : MonoBehaviour
    {
        public static LayoutOverviewHelper instance;

        public TextMeshProUGUI overviewText;

        public void OnAwake()
        {
            instance = this;
        }

        public void OnStart()
        {
            Refresh();
        }

        public void OnInit()
        {
            Refresh();
        }

        public void Display(bool show)
        {
            gameObject.SetActive(show);
            if (show)
            {
                Refresh();
            }
        }

        /// <summary>An option line of the custom menus was acted on: the overview follows the new values.</summary>
        public static void SetAction_CustomGameOptions(MenuButton bl, BtnLineStatus blAction, MenuBaseModes currentMenuMode)
        {
            if (instance != null)
            {
                instance.Refresh();
            }
        }

        private void Refresh()
        {
            if (overviewText == null)
            {
                return;
            }
            StringBuilder lines = new StringBuilder();
            foreach (LevelableOption op in LevelableOption.listeCustomGame)
            {
                lines.Append(MSG.GetWord(op.nom)).Append(" : ").Append(op.toLevelValue()).Append('\n');
            }
            overviewText.text = lines.ToString();
        }
    }
}
