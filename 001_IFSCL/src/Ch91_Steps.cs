/*
 * Prepares and runs one chapter's scripted steps. CallInit resets scene and inventory state and
 * turns subtitles on. CallStep then applies the effects of one numbered step: adding an objective,
 * disabling the agenda button, setting the in-game clock or teleporting to the mission start. Step
 * numbers without a matching case do nothing.
 */
using UnityEngine;
using UnityEngine.Analytics;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;

namespace IFSCL
{
    public class Ch91_Steps : ChapterManager
    {
        public static void CallInit()
        {
            #region DEBUG BOOT OPTION
            // The analytics event is sent only in built players, so editor sessions are not
            // counted.
            if (!Application.isEditor)
            {
                Analytics.CustomEvent("accesRoom");
            }
            RAZ.QuickSceneRAZ();
            #endregion
            InventoryManager.RAZ();
            // Subtitles are set to value 1 on every init, replacing whatever value was stored
            // before.
            SavedSettingsOptions.subtitles.SetValue(1);
        }

        public static void CallStep(int stepNum, bool asDebug)
        {
            switch (stepNum)
            {
                case 0:
                    GameObjectiveREF.AddNew(GameObjective.ch91_DescendTower, true, BubbleT.Standard, false);
                    RadialMenuV2.DisableButton(RadialButton.agenda);
                break;
                case 1:
                    TimeManager.Set(2001, 7, 1, TimeUnitType.midday); // 2001/07/1
                    // Debug runs teleport with no fade and no cable, so the jump is immediate;
                    // normal play shows a white fade and white cable.
                    if (asDebug)
                        TeleportManager.RequestTeleport(LocationProperty.ch91_MissionStart, TeleportSound.shimmer, FadeType.None, "", CableType.none); //Mission demarre
                    else
                        TeleportManager.RequestTeleport(LocationProperty.ch91_MissionStart, TeleportSound.shimmer, FadeType.White, "", CableType.white); //Mission demarre
                break;
                // Steps 2 to 5 have no case, and step 6 only moves the clock to early evening on
                // the same day.
                case 6:
                    TimeManager.Set(2001, 7, 1, TimeUnitType.earlyEvening);
                break;
            }
        }
    }
}
