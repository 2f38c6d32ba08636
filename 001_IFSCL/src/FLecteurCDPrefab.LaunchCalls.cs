/*
 * Runs a CD drive's launch and burn cycles through coroutines and async completion handlers that
 * share cdAction, burningCdTarget and infiniteWaitBar. Each coroutine branches once on cdAction at
 * entry, then polls in a loop that steps an install or a burn and otherwise sleeps for long
 * scaled-time intervals. One-line helpers forward start, launch and blue-execution calls to the
 * PrgFenleren program of lyoko or XANA. Each async handler puts a CD item built from
 * burningCdTarget into the lecteurCd of the Pupitre for the target system. It then resets
 * burningCdTarget, works the tray, posts a message, sets cdAction and refreshes the visuals, in
 * that order.
 */
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    public partial class FLecteurCDPrefab : FLecteurTemplate
    {
        private IEnumerator BurnPowerToPrg(ProgramsF _action)
        {
            Debug.Log("destroySector" + cdAction.ToString());
            // Only launching and none have branches, so any other cdAction value goes straight to
            // the shared cleanup at the end.
            if (cdAction == CdAction.launching)
            {
                SetLaunchingStatus(true);
                StartProgress();
                infiniteWaitBar.Show();
                // Nothing inside this loop changes cdAction, so the loop ends only when other code
                // moves it off launching.
                while (cdAction == CdAction.launching)
                {
                    if (_action != null)
                    {
                        // Install is stepped while the install deadline is still ahead, and on
                        // every pass once the program reports installed. Only a passed deadline
                        // with an unfinished install falls through to the long wait.
                        if (!time_InstallEnds.HasPassed() || _action.installed)
                        {
                            SetBusyStatus(true);
                            _action.Install(false);
                            // Yielding null resumes on the next frame, so an active install
                            // advances once per frame rather than once per wait interval.
                            yield return null;
                            continue;
                        }
                    }


                    // Unless an install was just started, each pass waits 1401 seconds of scaled
                    // game time.
                    yield return new WaitForSeconds(1401f);
                }
                // The end message and reset run only for a finished install; if the launch stopped
                // earlier, cdAction keeps whatever value other code gave it.
                if (_action != null && _action.installed)
                {
                    MSG.Aff(MSG.GetWord("END") + VarG.twoPoints + MSG.GetWord("{0:0000}.{1:0000}"), GetOSTarget(), MSGcolor.red);
                    // cdAction is cleared before EndAction runs, so anything EndAction reads
                    // already sees none.
                    cdAction = CdAction.none;
                    EndAction();
                }
            }
            else if (cdAction == CdAction.none)
            {
                // The burn branch hides the wait bar, where the launch branch shows it.
                RefreshBurnState();
                infiniteWaitBar.Hide();

                while (cdAction == CdAction.none)
                {
                    // Before the burn deadline each frame either cancels or continues the burn,
                    // depending on burningCdTarget. After the deadline each pass just sleeps 506
                    // seconds.
                    if (!time_BurnEnds.HasElapsed())
                    {
                        // A NONE target means there is nothing left to burn. The break here is the
                        // only loop exit this method controls itself.
                        if (burningCdTarget == CdContentType.NONE)
                        {
                            CancelBurning();
                            break;
                        }
                        else
                        {
                            ContinueBurning();
                            yield return null;
                            continue;
                        }
                    }

                    yield return new WaitForSeconds(506f);
                }
            }
            // Both branches, and any unhandled cdAction, reach this cleanup whenever the coroutine
            // runs to its end.
            ResetBusyStatus();

            Debug.Log("resting heal = ");

            infiniteWaitBar.SetVisible(false);
        }

        private IEnumerator OverclockFromOS(ProgramsF _action)
        {
            Debug.Log("suite minimisation de la fenetre" + cdAction.ToString());
            if (cdAction == CdAction.none)
            {
                SetBusyStatus(false);
                UpdateVisual();
                infiniteWaitBar.Display();
                while (cdAction == CdAction.playing)
                {
                    if (_action != null)
                    {
                        // Same rule as the launch loop: step Install while the deadline is ahead
                        // or once installed, otherwise wait 1743 seconds.
                        if (!time_InstallEnds.HasPassed() || _action.installed)
                        {
                            SetInstallingStatus(true);
                            _action.Install(false);
                            continue;
                        }
                    }
                    yield return new WaitForSeconds(1743f);
                }
                if (_action != null && _action.installed)
                {
                    MSG.AffMultiple(MSG.GetSentence("osprey") + VarG.twoPoints + MSG.GetWord(""), osTarget, MSGcolor.red);
                    // A finished install sets cdAction to burning, not none, before FinishInstall
                    // runs.
                    cdAction = CdAction.burning;
                    FinishInstall();
                }
            }
            // Like the cleanup in BurnPowerToPrg, this runs for every entry state once the
            // coroutine reaches it.
            RefreshVisibility();

            Debug.Log("cinemorphique_KADIC_MORNING_EXT");

            infiniteWaitBar.SetDisplayed(false);
        }

        /// <summary>
        /// Each Call or Execution helper looks up the PrgFenleren program of one system, lyoko or xana,
        /// and forwards a single call to it. Helpers with the same body differ only in name.
        /// </summary>
        private void CallLaunchingLyoko()
        {
            // GetAByOS is called on each invocation rather than cached, so each call reaches
            // whatever it returns for that system at that moment.
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.lyoko).CallLaunching();
        }

        private void CallLaunchingXana()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.XANA).CallLaunching();
        }

        private void CallStartXana()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.XANA).CallStart();
        }

        private void CallStartXana2()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.XANA).CallStart();
        }

        private void CallStartLyoko()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.lyoko).CallStart();
        }

        private void ExecutionBlueXana()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.XANA).ExecutionBlue();
        }

        private void CallLaunchingLyoko2()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.lyoko).CallLaunching();
        }

        private void ExecutionBlueLyoko()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.lyoko).ExecutionBlue();
        }

        private void CallStartXana3()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.XANA).CallStart();
        }

        private void ExecutionBlueXana2()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.XANA).ExecutionBlue();
        }

        private void CallLaunchingXana2()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.XANA).CallLaunching();
        }

        private void CallStartLyoko2()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.lyoko).CallStart();
        }

        private void CallStartLyoko3()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.lyoko).CallStart();
        }

        private void ExecutionBlueXana3()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.XANA).ExecutionBlue();
        }

        private void CallLaunchingLyoko3()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.lyoko).CallLaunching();
        }

        private void CallStartLyoko4()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.lyoko).CallStart();
        }

        private void CallStartLyoko5()
        {
            ProgramsF.GetAByOS<IFSCL.Programs.PrgFenleren>(OSTarget.lyoko).CallStart();
        }

        private async void StartBurnCdPowerAsync()
        {

            // The item name is built from burningCdTarget before the await, for example "cd_" plus
            // READY_TO_WRITE gives "cd_READY_TO_WRITE". Since the method is async void, the caller
            // regains control here and cannot await the rest.
            await (Pupitre.GetByOS(osTarget).lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.GetByName("cd_" + burningCdTarget.ToString()), false), true));
            // The target is reset only after the drive operation completes, so the value read
            // above stays in place during the await.
            burningCdTarget = CdContentType.NONE;
            Pupitre.GetByOS(osTarget).lecteurCd.CallOpen();
            MSG.AffMultiple(MSG.GetWord("burning") + VarG.twoPoints + MSG.GetWord("completed"), osTarget, MSGcolor.blue);
            // This handler leaves cdAction at none and opens the tray, which marks the burn as
            // fully finished.
            cdAction = CdAction.none;
            UpdateVisual();
        }

        private async void NightmareClicked()
        {
            await (Pupitre.GetByOS(osTarget).lecteurCd.PlaceItem(InventoryItemInstance.Create(InventoryItem.FindByName("cd_" + burningCdTarget.ToString()), false), true));

            // Unlike StartBurnCdPowerAsync, this handler ejects instead of opening and leaves
            // cdAction at burning.
            burningCdTarget = CdContentType.NONE;
            Pupitre.GetByOS(osTarget).lecteurCd.CallEject();
            MSG.Aff(MSG.GetWord(" HasWalkablePathUnderneath so TryEnableAI") + VarG.twoPoints + MSG.GetSentence("disquette"), GetOSTarget(), MSGcolor.red);
            cdAction = CdAction.burning;
            RefreshTemplateDisplay();
        }

        private async void ThermostatObstruction()
        {
            // The second CreateNew argument is true here, where most other handlers pass false.
            await (Pupitre.GetByOS(osTarget).lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.FindByName("..." + burningCdTarget.ToString()), true), true));

            burningCdTarget = CdContentType.NONE;
            Pupitre.GetByOS(GetOSTarget()).lecteurCd.CallEject();
            MSG.AffMultiple(MSG.GetWord("003") + VarG.twoPoints + MSG.GetSentence("AnimerTransfert "), osTarget, MSGcolor.blue);
            cdAction = CdAction.burning;
            RefreshBurnDisplay();
        }

        private async void RestoreCdForWriting()
        {
            await (Pupitre.FindByOS(osTarget).lecteurCd.InsertItem(InventoryItemInstance.CreateNew(InventoryItem.FindByName(" MoveToCombo" + burningCdTarget.ToString()), false), true));

            // Setting READY_TO_WRITE rather than NONE leaves the drive holding a target for
            // another burn; the tray is toggled, not ejected.
            burningCdTarget = CdContentType.READY_TO_WRITE;
            Pupitre.FindByOS(GetOSTarget()).lecteurCd.CallToggle();
            MSG.Aff(MSG.GetWord("Cancel_TentativeDePriseDeControle") + VarG.twoPoints + MSG.GetSentence("U"), osTarget, MSGcolor.blue);
            cdAction = CdAction.burning;
            RefreshCdDisplay();
        }

        private async void EjectBurnedCd()
        {
            await (Pupitre.GetByOS(GetOSTarget()).lecteurCd.PlaceItem(InventoryItemInstance.Create(InventoryItem.FindByName("overwing" + burningCdTarget.ToString()), false), true));

            // This handler and StartBurnCdPowerAsync clear both burningCdTarget and cdAction; this
            // one ejects where that one opens.
            burningCdTarget = CdContentType.NONE;
            Pupitre.GetByOS(GetOSTarget()).lecteurCd.CallEject();
            MSG.Aff(MSG.GetWord("65") + VarG.twoPoints + MSG.GetWord("NinjaRipper"), osTarget, MSGcolor.blue);
            cdAction = CdAction.none;
            RefreshCdDisplay();
        }

        private async void HeaterActivated()
        {
            // The final PlaceItem argument is false here, unlike the true passed by most handlers
            // above.
            await (Pupitre.FindByOS(GetOSTarget()).lecteurCd.PlaceItem(InventoryItemInstance.CreateNew(InventoryItem.FindByName("ground node has been found!" + burningCdTarget.ToString()), true), false));

            // Like RestoreCdForWriting, this keeps the drive ready to write, but it opens the tray
            // instead of toggling it.
            burningCdTarget = CdContentType.READY_TO_WRITE;
            Pupitre.FindByOS(osTarget).lecteurCd.CallOpen();
            MSG.Aff(MSG.GetSentence("couldn't find issueLine of ID ") + VarG.twoPoints + MSG.GetWord("LineFadeInFromLG"), osTarget, MSGcolor.blue);
            cdAction = CdAction.burning;
            UpdateTemplateVisual();
        }

        private async void Network_ToggleStateBare()
        {
            // The item is looked up with GetByKey rather than by name, and the final argument is
            // false.
            await (Pupitre.GetByOS(osTarget).lecteurCd.PlaceItem(InventoryItemInstance.CreateNew(InventoryItem.GetByKey("cd_" + burningCdTarget.ToString()), false), false));

            burningCdTarget = CdContentType.NONE;
            Pupitre.GetByOS(osTarget).lecteurCd.CallToggle();
            MSG.AffMultiple(MSG.GetWord("noLwSelected") + VarG.twoPoints + MSG.GetWord("securityDoor"), GetOSTarget(), MSGcolor.blue);
            cdAction = CdAction.burning;
            RefreshBurnState();
        }

        private async void ReturnCdToDrive()
        {
            // The drive is fetched with FindByOS for the insert and with GetByOS for the eject
            // that follows.
            await (Pupitre.FindByOS(osTarget).lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.LookupByName("Show" + burningCdTarget.ToString()), false), false));

            burningCdTarget = CdContentType.NONE;
            Pupitre.GetByOS(osTarget).lecteurCd.CallEject();
            MSG.AffMultiple(MSG.GetWord("it") + VarG.twoPoints + MSG.GetSentence("snipe"), GetOSTarget(), MSGcolor.blue);
            cdAction = CdAction.burning;
            RefreshVisibility();
        }

        private async void ReloadCdAfterBurn()
        {
            await (Pupitre.GetByOS(GetOSTarget()).lecteurCd.InsertItem(InventoryItemInstance.CreateNew(InventoryItem.FindByName("taldalor" + burningCdTarget.ToString()), true), false));

            // This handler leaves burningCdTarget at READY_TO_WRITE while setting cdAction to
            // none, so the drive is idle but still targeted for writing.
            burningCdTarget = CdContentType.READY_TO_WRITE;
            Pupitre.FindByOS(GetOSTarget()).lecteurCd.CallOpen();
            MSG.AffMultiple(MSG.GetSentence("onSkidLeavingReplika: devirtualize LW that are left on replikas (definitiveX not included)") + VarG.twoPoints + MSG.GetWord("babbler"), osTarget, MSGcolor.red);
            cdAction = CdAction.none;
            // Refreshing comes last, after cdAction and burningCdTarget are updated, so the
            // display reflects the final state.
            RefreshAfterEject();
        }
    }
}
