/*
 * Labels a Skidbladnir action button from an action string and then shows it. The string picks the
 * label: a colored tower number for "moveToTower_N", a territory name for "moveToTunnel_<name>",
 * the docking window title, a pilot for "setPilot_<name>", or else a word translated with the
 * string as key.
 */
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Programs;

namespace IFSCL.Skid
{
    public partial class SkidActionButton : MonoBehaviour
    {
        public void Set(string _actionType)
        {
            actionType = _actionType;

            if (actionType.Contains("moveToTower"))
            {
                string withouPrefix = actionType.Replace("moveToTower" + "_", "");
                int towerIndex = -1;
                // For example "moveToTower_2" gives index 2, shown as tower 3; if parsing fails,
                // TryParse sets the index to 0.
                int.TryParse(withouPrefix, out towerIndex);

                string towerColor = "#61D2FF";
                // The knocked-out test comes first, so it overrides any activation camp; if no
                // camp matches, the default color stays.
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[towerIndex].IsKo())
                {
                    towerColor = "#8E8E8E";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[towerIndex].activation == Camp.XANA)
                {
                    towerColor = "#A65E7E"; 
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[towerIndex].activation == Camp.HOPPER)
                {
                    towerColor = "#E7E7E7";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[towerIndex].activation == Camp.JEREMIE)
                {
                    towerColor = "#6FDBAA";
                }

                // The rich-text color tag wraps the one-based tower number.
                txt.text = "<color=" + towerColor + ">" + MSG.GetWord("tour") + " " + (towerIndex + 1)
                + "</color>";
            }
            else if (actionType.Contains("moveToTunnel"))
            {
                Territoire targetT = Territoire.GetByName(actionType.Replace("moveToTunnel" + "_", ""));
                if (targetT == null)
                {
                    Debug.LogError("tunnel error");
                    // Returning here skips SetActive, so an unknown territory leaves the button's
                    // active state unchanged.
                    return;
                }
                txt.text = MSG.GetWord("territoire") + " " + targetT.GetTranslatedName();
            }
            else if (actionType == ProgramConfigName.skidDockingField.ToString())
            {
                txt.text = MSG.GetWindowTitleName(actionType);
            }
            else if (actionType.Contains("setPilot"))
            {
                string pilotCName = actionType.Replace("setPilot" + "_", "");
                txt.text = MSG.GetWord("pilote") + " -> " + LyokoGuerrier.GetByName(pilotCName).nomTraduit;
            }
            else
            {
                // Any other action string serves directly as the translation key.
                txt.text = MSG.GetWord(actionType);
            }
            gameObject.SetActive(true);
        }
    }
}
