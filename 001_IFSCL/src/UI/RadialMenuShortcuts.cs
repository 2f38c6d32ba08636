/*
 * Turns radial-menu button presses into game actions: opening the readme overlay on its help or
 * command pages, opening the inventory or agenda pause menus, leaving the console camera, toggling
 * the fast-travel overlay, handling custom missions and starting bug reports. RM_Event reports
 * whether a press was handled, and most cases refuse while a QuickScene instance exists. Bug
 * reports go through the LoadCC coroutine, which loads ReadmeScene additively if needed, waits for
 * it, and then starts a user report. The loadingRS flag is shared between RM_Event and LoadCC so
 * that repeated presses do not start several loads.
 */
using System;
using System.Collections;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace IFSCL.UI
{
    public class RadialMenuShortcuts : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so it refers to the most recently awakened component.
        /// </summary>
        public static RadialMenuShortcuts instance;
        /// <summary>
        /// Set when LoadCC requests the scene and cleared once the scene is seen loaded; the
        /// bugReport case checks it before starting another coroutine.
        /// </summary>
        private bool loadingRS;

        /// <summary>
        /// Must be run through StartCoroutine, as the bugReport case does.
        /// </summary>
        public IEnumerator LoadCC()
        {
            if (!SceneManager.GetSceneByName("ReadmeScene").isLoaded)
            {
                loadingRS = true;
                SceneLoadManager.LoadAddressableScene("ReadmeScene", LoadSceneMode.Additive, null);
            }

            // Polls once per frame end until the scene reports loaded, and runs zero times if it
            // was already loaded.
            while (!SceneManager.GetSceneByName("ReadmeScene").isLoaded)
            {
                yield return new WaitForEndOfFrame();
            }

            loadingRS = false;
            // Does nothing if a report is already being created, and shows a popup instead of a
            // second report while one is still submitting.
            if (!UserReportingScript.instance.isCreatingUserReport)
            {
                if (UserReportingScript.instance.IsSubmitting())
                {
                    Debug.Log("is already submitting");
                    PopupManager.DisplayImpossible(TypePopup.noReportWhileSubmit, "", null, null);
                }
                else
                {
                    UserReportingScript.instance.CreateUserReport();
                }
            }
        }

        public void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Freezes game time first and then opens the pause menu in agenda mode, the same steps as
        /// the agenda case.
        /// </summary>
        public static void STATIC_Event_CallAgenda()
        {
            GameSceneTime.EnablePauseAndFreeze(true);
            MenuBasePause.pauseInstance.Initialisation(MenuBaseModes.agenda, simpleReset: false);
        }

        /// <summary>
        /// Returns true when the press was acted on and false when it was refused or unmatched.
        /// </summary>
        public bool RM_Event(RadialButton rd)
        {
            switch (rd)
            {
                case RadialButton.geniusHelp:
                    {
                        if (QuickScene.instance != null)
                        {
                            return false;
                        }

                        // The radial menu is closed at once only when the overlay is hidden,
                        // meaning this press is about to open it.
                        if (!ReadmeOverlay.IsVisible())
                        {
                            RadialMenuV2.DisableImmediate();
                        }

                        ReadmeOverlay.TrySwitchDisplay(ReadmeCallOrigin.radialMenu_toHelp, true);
                        return true;
                    }
                case RadialButton.commandsList:
                    {
                        if (QuickScene.instance != null)
                        {
                            return false;
                        }

                        ReadmeOverlay.TrySwitchDisplay(ReadmeCallOrigin.radialMenu_toCMD, true);
                        ReadmeOverlay.Instance.SelectCategory(ReadmeCat.cmdList);
                        return true;
                    }
                // Breaks instead of returning, so this case always ends in the final return false,
                // even after showing the overlay.
                case RadialButton.observeLatestItem:
                    {
                        // The quick inventory opens only if the last item observed in the pause
                        // menu is still possessed.
                        if (InventoryManager.GetPossessedItemList().Contains(MenuBasePause.pauseInstance.inventoryDisplay.latestItemObserved))
                        {
                            RealWorldCanvas.instance.quickInventoryOverlay.Show();
                        }

                        break;
                    }
                case RadialButton.leaveInterface:
                    {
                        if (QuickScene.instance != null)
                        {
                            return false;
                        }

                        CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE, true);
                        return true;
                    }

                case RadialButton.inventory:
                    {
                        GameSceneTime.EnablePauseAndFreeze(true);
                        MenuBasePause.pauseInstance.Initialisation(MenuBaseModes.inventory, simpleReset: false);
                        return true;
                    }

                case RadialButton.agenda:
                    {
                        GameSceneTime.EnablePauseAndFreeze(true);
                        MenuBasePause.pauseInstance.Initialisation(MenuBaseModes.agenda, simpleReset: false);
                        return true;
                    }

                case RadialButton.fastTravel:
                    {
                        if (QuickScene.instance != null)
                        {
                            return false;
                        }

                        // The overlay toggles only in the editor outside Story mode; everywhere
                        // else a future-only popup is shown, and the press still counts as
                        // handled.
                        if (Application.isEditor && VarG.gameMode != GameMode.Story)
                        {
                            if (RealWorldCanvas.instance.destinationOverlay.gameObject.activeSelf)
                            {
                                RealWorldCanvas.instance.destinationOverlay.Hide(false);
                            }
                            else
                            {
                                RealWorldCanvas.instance.destinationOverlay.Show(DestinationPurpose.fastTravel, false);
                            }
                        }
                        else
                        {
                            PopupManager.DisplayFutureOnlyPopup();
                        }

                        return true;
                    }
                case RadialButton.bugReport:
                    {
                        // Clears a stale flag once the scene is loaded, so a later press can still
                        // start LoadCC.
                        if (SceneManager.GetSceneByName("ReadmeScene").isLoaded)
                        {
                            loadingRS = false;
                        }

                        if (!loadingRS)
                        {
                            StartCoroutine(LoadCC());
                        }

                        return true;
                    }

                case RadialButton.createMission:
                    {
                        if (QuickScene.instance != null)
                        {
                            return false;
                        }

                        // Story mode opens the agenda; otherwise an active end-mission container
                        // or any mission alert ends the custom mission, and only when neither
                        // applies is the plan-mission overlay shown.
                        if (VarG.gameMode == GameMode.Story)
                        {
                            STATIC_Event_CallAgenda();
                        }
                        else if (QuickAlertsManager.Instance.endMissionContainer.activeSelf || MissionManager.HasAnyAlert())
                        {
                            QuickAlertsManager.Instance.OnClick_EndCustomMission();
                        }
                        else
                        {
                            MenuBasePause.pauseInstance.ShowAgendaOverlay(DestinationPurpose.planMission, true);
                        }
                        return true;
                    }
            }

            // Reached by observeLatestItem and by any button without a case.
            return false;
        }
    }
}
