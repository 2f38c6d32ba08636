/*
 * Drives the mission-creation overlay of the agenda: it fills the fighter portraits, sets up two
 * option button blocs that edit the static teamOnMissionStartup and skidOnMissionStartup options,
 * and checks whether a mission can start. UpdateBtnAndWarning is the single gate. It leaves the
 * shared agenda warning visible on the first failed check, and OnLaunchBtnClick refuses to run
 * while that warning is active. Show and the two button handlers call it last, after the options,
 * portraits and dropdowns are refreshed. Launch collects the selected fighters and their vehicles,
 * fades the agenda out on unscaled time, then hands both lists to MissionTeamAssembler.
 */
namespace IFSCL.UI
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using DG.Tweening;
	using IFSCL.Programs;
	using IFSCL.RealWorld;
	using IFSCL.Skid;
	using IFSCL.VirtualWorld;
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;

    public class CreateMissionOverlay : AgendaWaitOverlay
    {

        /// <summary>
        /// Set in Awake so other code can reach the live overlay.
        /// </summary>
        public static CreateMissionOverlay instance;


        /// <summary>
        /// Holds the mission setup controls; UpdateBtnAndWarning hides it when no mission can be
        /// prepared at all, but keeps it visible when the player can fix the problem by changing
        /// options.
        /// </summary>
        public GameObject layout;

        /// <summary>
        /// Slots 0 to 3 are bound to fixed fighters by Show; any slot past the fourth keeps
        /// whatever it already had.
        /// </summary>
        public LgPortrait_MissionCreation[] teamPortraits;

        public LgPortrait_MissionCreation allyPortrait;

        /// <summary>
        /// The set scanned by every validation, dropdown refresh and launch step, so a portrait
        /// missing here is ignored for launch.
        /// </summary>
        public LgPortrait_MissionCreation[] allPortraits;

        /// <summary>
        /// Shown only when the ally fighter is available and known from the supercomputer.
        /// </summary>
        public GameObject allyContainer;

        /// <summary>
        /// Static, so the choice outlives the overlay; 0 is factory start, 1 skips the console,
        /// Lyoko connection, scanner and Lyoko checks, and 3 or 4 is skid start depending on the
        /// mater codes. Show recomputes its maxValue.
        /// </summary>
        public static LevelableOption teamOnMissionStartup = new LevelableOption(LevelableType.mission, "teamMissionPos", 4, 1, false);

        /// <summary>
        /// Value 2 requires an existing surface sector with no sector mutating, and value 3
        /// requires at least one discovered replika, both only when the team starts on the skid.
        /// </summary>
        public static LevelableOption skidOnMissionStartup = new LevelableOption(LevelableType.mission, "skidOnStartup", 4, 1, false);

        public ButtonBloc startupTeam;

        public ButtonBloc startupSkid;

        /// <summary>
        /// Aelita is locked out only for team option 1 and only while she is not bound to Earth.
        /// </summary>
        private static bool IsAelitaBlockedForMissionType()
        {
            return (!LyokoGuerrierUtils.aelitaBoundToEarth && teamOnMissionStartup.currentValue == 1);
        }


        public void UpdateBtnAndWarning()
        {
            // layout is shown first, so each later branch only needs to hide it when the whole
            // setup must be blocked.
            Debug.Log("UpdateBtnAndWarning");
            layout.SetActive(true);
            // A mission running, starting or an expected attack blocks everything, so layout is
            // hidden as well as the warning shown.
            if (MissionManager.started || MissionManager.isStarting || ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.SC).IsAnticipatingAttack())
            {
                warningMsg.SetActive(true);
                layout.SetActive(false);
                warningMsgTXT.text = MSG.GetSentence("cannotStartMissionWarning").UppercaseFirst();
                AgendaDisplay.instance.UpdateLaunchClockBtn();
                return;
            }
            // The warning starts visible and is hidden only at the very end, so every early return
            // below leaves the launch blocked.
            warningMsg.SetActive(true);
            AgendaDisplay.instance.UpdateLaunchClockBtn();

            // Alerts and an expected attack also hide the layout; the checks after the next one
            // leave it visible so the options can still be changed.
            if (MissionManager.HasAnyAlert() || ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.SC).IsAnticipatingAttack())
            {
                warningMsgTXT.text = MSG.GetSentence("cannotStartMissionWarning").UppercaseFirst();
                layout.SetActive(false);
                return;
            }
            if (AgendaDisplay.CanAutoEarthAttackToday())
            {
                warningMsgTXT.text = MSG.GetSentence("xanaIsAboutToAttack").UppercaseFirst();
                layout.SetActive(false);
                return;
            }
            if (LyokoGuerrierUtils.IsThereInTransporter())
            {
                warningMsgTXT.text = MSG.GetSentence("lwInTransporter").UppercaseFirst();
                return;
            }

            // The next four checks apply to every team option except 1, which needs no console,
            // connection, scanner or Lyoko.
            if (teamOnMissionStartup.currentValue != 1 && PupitreSc.instance.GetStatus() != BootStatus.booted)
            {
                warningMsgTXT.text = MSG.GetSentence("pupitreScBootNeeded").UppercaseFirst();
                return;
            }
            if (teamOnMissionStartup.currentValue != 1 && ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.CONNECTED)
            {
                warningMsgTXT.text = MSG.GetSentence("connexionLyokoNeeded").UppercaseFirst();
                return;
            }
            if (teamOnMissionStartup.currentValue != 1 && !Scanner.IsOneWorkingAndAvailable())
            {
                warningMsgTXT.text = MSG.GetSentence("oneScannerRequired").UppercaseFirst();
                return;
            }
            if (teamOnMissionStartup.currentValue != 1 && VarG.scLyoko.GetStatus() != VirtualBuildStatus.created)
            {
                warningMsgTXT.text = MSG.GetSentence("lyokoIsRequired").UppercaseFirst();
                return;
            }
            // Replikas matter only when the skid is used and its option is 3.
            if (IsTeamStartOnSkidSelected() && skidOnMissionStartup.currentValue == 3 && !Supercalculateur.HasDiscoveredReplikasAvailable())
            {
                warningMsgTXT.text = MSG.GetSentence("noReplikaFoundYetWarning").UppercaseFirst();
                return;
            }
            if (PrgFenleren.IsRunning() || (FenlerenCore.instance && FenlerenCore.instance.whiteOn))
            {
                warningMsgTXT.text = MSG.GetSentence("fenlerenRunningWarning").UppercaseFirst();
                return;
            }
            if (ProgramsF.GetA_SC<PrgFirewall>().IsOpen(false))
            {
                warningMsgTXT.text = MSG.GetSentence("firewallWarning").UppercaseFirst();
                return;
            }

            // Skid-specific checks run only for the skid team option; other options go straight to
            // clearing the warning.
            if (IsTeamStartOnSkidSelected())
            {

                if (!VarG.skidbladnir.IsKindaDockedToGarage())
                {
                    Debug.Log("UPDATE");
                    warningMsgTXT.text = MSG.GetSentence("skidNeedsGarageDockBeforeUse").UppercaseFirst();
                    return;
                }
          
                if (skidOnMissionStartup.currentValue == 2)
                {
                    if (VarG.scLyoko.IsThereSectorChangingStatus(true))
                    {
                        warningMsgTXT.text = MSG.GetSentence("sectorIsMutating").UppercaseFirst();
                        return;
                    }


                    if (VarG.scLyoko.GetExistingSurfaceSector(false).Count <= 0)
                    {
                        warningMsgTXT.text = MSG.GetSentence("noSurfaceWarning").UppercaseFirst();
                        return;
                    }
                }


                // Duplicates are tested before the pilot check, so two portraits on one seat
                // report the duplicate even if no pilot is set.
                if (IsThereSimilarSkidOptions())
                {
                    warningMsgTXT.text = MSG.GetSentence("pilotsMustBeDifferent").UppercaseFirst();
                    return;
                }
                Debug.Log("There's no similar pilot");

                // The pilot can come from a planned portrait or from a driver already aboard the
                // skid.
                if (!IsTherePilotPlannedForSkid() && !VarG.skidbladnir.IsThereDriver())
                {
                    warningMsgTXT.text = MSG.GetSentence("pilotNeededForSkidbladnir").UppercaseFirst();
                    return;
                }

                Debug.Log("There's no pilotNeededForSkidbladnir");
            }
            else
            {
                Debug.Log("IsTeamStartOnSkidSelected = false");
            }
            // Reached only when every check passed; the clock button is refreshed again so it sees
            // the hidden warning.
            warningMsg.SetActive(false);
            AgendaDisplay.instance.UpdateLaunchClockBtn();
        }

        /// <summary>
        /// Compares every pair of distinct portraits that are not already in the cockpit and can
        /// show the skid dropdown; the second of each pair must be selected. Two equal dropdown
        /// indices, for example both at 1, return true at the first match.
        /// </summary>
        private bool IsThereSimilarSkidOptions()
        {

            foreach (LgPortrait_MissionCreation lgPortrait_MissionCreation in allPortraits)
            {
                if (!lgPortrait_MissionCreation.IsAlreadyInCockpit() && lgPortrait_MissionCreation.CanShowDropdown(true))
                {
                    foreach (LgPortrait_MissionCreation otherPortrait in allPortraits)
                    {
                        if (!otherPortrait.IsAlreadyInCockpit() && otherPortrait.CanShowDropdown(true) && lgPortrait_MissionCreation != otherPortrait && otherPortrait.isSelected && lgPortrait_MissionCreation.skidPos_Dropdown.dp.value == otherPortrait.skidPos_Dropdown.dp.value)
                        {
                            return (true);
                        }
                    }
                }
            }
            return (false);
        }
        private void ShowSkidOptionDescription()
        {
            ShowOptionDescription(startupSkid.GetComponent<RectTransform>(), MSG.GetOptionDescr("skidOnStartupNoDESCR").UppercaseFirst());
        }

        /// <summary>
        /// Looks for a portrait whose skid dropdown currently shows the "skidbladnir" entry,
        /// compared in lower case. Selection is not checked, and a dropdown with no options ends
        /// the search with false even if a later portrait would match.
        /// </summary>
        private bool IsTherePilotPlannedForSkid()
        {
            foreach (LgPortrait_MissionCreation lgPortrait_MissionCreation in allPortraits)
            {
                if (lgPortrait_MissionCreation.CanShowDropdown(true))
                {
                    if (lgPortrait_MissionCreation.skidPos_Dropdown.dp.options.Count == 0)
                    {
                        return false;
                    }
                    if (lgPortrait_MissionCreation.skidPos_Dropdown.dp.options[lgPortrait_MissionCreation.skidPos_Dropdown.dp.value].text.ToLower() == "skidbladnir")
                    {
                        return (true);
                    }
                }
            }
            return (false);
        }
        /// <summary>
        /// Picks one of four description keys from two facts: whether the skid exists with power,
        /// and whether the mater codes are held. These are the same facts Show uses to lower the
        /// team option's maxValue.
        /// </summary>
        private static string GetTeamDesc()
        {
            if (Skidbladnir.instance.GetStatus() == VirtualBuildStatus.created && Skidbladnir.instance.rawPowerState == RawPowerState.PowerReceived)
            {
                return MSG.GetOptionDescr(VarG.carthage.HasMaterCodes() ? "teamMissionPosDESCR" : "teamMissionPosNo5DESCR");
            }
            return MSG.GetOptionDescr(VarG.carthage.HasMaterCodes() ? "teamMissionPosNoSkidDESCR" : "teamMissionPosNoSkidNo5DESCR");
        }
        private void ShowTeamOptionDescription()
        {
            ShowOptionDescription(startupTeam.GetComponent<RectTransform>(), GetTeamDesc().UppercaseFirst());
        }


        private static void HideOptionDescription()
        {
            MenuBasePause.pauseInstance.commonTooltip.Hide(true);
        }


        /// <summary>
        /// A portrait without a fighter uses CharacterBase.none. The skid dropdown is enabled only
        /// where the portrait allows it for the current team option, while the factory dropdown is
        /// always set up disabled.
        /// </summary>
        public void UpdatePortraitsDropdown()
        {
            foreach (LgPortrait_MissionCreation lgPortrait_MissionCreation in allPortraits)
            {
                CharacterBase characterBase = CharacterBase.none;
                if (lgPortrait_MissionCreation.lg != null)
                {
                    characterBase = lgPortrait_MissionCreation.lg.character;
                }
                lgPortrait_MissionCreation.skidPos_Dropdown.SetupDropdown(lgPortrait_MissionCreation.CanShowDropdown(IsTeamStartOnSkidSelected()), characterBase);
                lgPortrait_MissionCreation.factoryPos_Dropdown.SetupDropdown(false, characterBase);
            }
        }
        /// <summary>
        /// Deactivates the object directly and flags both dropdowns on every portrait so their
        /// options are rebuilt on the next setup.
        /// </summary>
        public override void Hide(bool direct = false)
        {
            Debug.Log("Hide Create MissionOverlay");
            foreach (LgPortrait_MissionCreation lgPortrait_MissionCreation in allPortraits)
            {
                lgPortrait_MissionCreation.skidPos_Dropdown.resetOptionsNeeded = true;
                lgPortrait_MissionCreation.factoryPos_Dropdown.resetOptionsNeeded = true;
            }
            base.gameObject.SetActive(false);
        }
        private static bool IsTeamStartOnFactorySelected()
        {
            return teamOnMissionStartup.currentValue == 0;
        }
        /// <summary>
        /// Re-applies the Aelita lock to whichever team slot holds her, since the lock depends on
        /// the team option that just changed.
        /// </summary>
        private void UpdateAelita_WithTeamStartupParams()
        {
            LgPortrait_MissionCreation[] portraits = teamPortraits;
            for (int i = 0; i < portraits.Length; i++)
            {
                LgPortrait_MissionCreation lgPortrait_MissionCreation = portraits[i];
                if (lgPortrait_MissionCreation.lg == VarG.aelita)
                {
                    lgPortrait_MissionCreation.SetLG(VarG.aelita, IsAelitaBlockedForMissionType());
                }
            }
        }

        /// <summary>
        /// The warning object belongs to the agenda wait widget; its active state is what
        /// OnLaunchBtnClick checks.
        /// </summary>
        private GameObject warningMsg
        {
            get
            {
                return AgendaDisplay.instance.waitWidget.warningMsg;
            }
        }
        public static bool IsTeamStartOnSkidSelected()
        {
            // Parsed as (no mater codes and value 3) or value 4. Without mater codes, option 3 is
            // the skid start; with them, only 4 is.
            return !VarG.carthage.HasMaterCodes() && teamOnMissionStartup.currentValue == 3 || teamOnMissionStartup.currentValue == 4;
        }

        /// <summary>
        /// While a mission runs, both blocs are switched off. Otherwise the skid bloc is on only
        /// for a powered skid with the skid team option, and the team bloc follows Lyoko's creation
        /// status.
        /// </summary>
        private void UpdateStartupSkidBtn_Visible()
        {

            if (MissionManager.started)

            {
                startupSkid.SetToOff(false);
                startupTeam.SetToOff(false);

                return;
            }
            if (Skidbladnir.instance.GetStatus() == VirtualBuildStatus.created && Skidbladnir.instance.rawPowerState == RawPowerState.PowerReceived)
            {
                if ((!VarG.carthage.HasMaterCodes() && teamOnMissionStartup.currentValue == 3) || teamOnMissionStartup.currentValue == 4)
                {
                    startupSkid.SetToOn();
                }
                else
                {
                    startupSkid.SetToOff(false);
                }
            }
            else
            {
                startupSkid.SetToOff(false);
            }

            if (VarG.scLyoko.GetStatus() != VirtualBuildStatus.created)
            {
                startupTeam.SetToOff(false);
            }
            else
            {
                startupTeam.SetToOn();
            }
        }
        /// <summary>
        /// Both options are reset to 1 before base.Awake, which discards any choice kept in the
        /// static options from an earlier instance.
        /// </summary>
        public override void Awake()
        {
            instance = this;
            startupTeam.InitFirst();
            startupSkid.InitFirst();
            startupTeam.SetEnterDelegate(new MenuButton.OnPointerEnterDelegate(ShowTeamOptionDescription));
            startupTeam.SetExitDelegate(new MenuButton.OnPointerExitDelegate(HideOptionDescription));
            startupSkid.SetEnterDelegate(new MenuButton.OnPointerEnterDelegate(ShowSkidOptionDescription));
            startupSkid.SetExitDelegate(new MenuButton.OnPointerExitDelegate(HideOptionDescription));
            teamOnMissionStartup.SetValue(1);
            skidOnMissionStartup.SetValue(1);
            base.Awake();
        }

        /// <summary>
        /// The warning is re-evaluated before the dropdown colour and options are refreshed.
        /// </summary>
        public void StartupSkidBtnClick(BtnLineStatus bt)
        {
            startupSkid.ActionB(bt, skidOnMissionStartup, true, false, false, true, null, false, false);
            ShowOptionDescription(startupSkid.GetComponent<RectTransform>(), MSG.GetOptionDescr("skidOnStartupNoDESCR").UppercaseFirst());
            UpdateBtnAndWarning();
            LgPortrait_MissionCreation.UpdateSkidDropdownColor();
            UpdatePortraitsDropdown();
        }

        /// <summary>
        /// True when at least one portrait is both selected and active and enabled.
        /// </summary>
        public bool IsThereMinLWSelected()
        {
            return allPortraits.Any(_mp => _mp.isSelected && _mp.isActiveAndEnabled);
        }
        private static void ShowOptionDescription(RectTransform rt, string _a)
        {
            // The tooltip sits 75 units above the hovered button.
            MenuBasePause.pauseInstance.commonTooltip.Display(rt, Vector3.up * 75f, _a, TooltipColor.blue, ReadmeCat.character, false, null, true, false, false);
        }
        public override void Show()
        {
            Debug.Log("Show Create MissionOverlay");
            base.Show();
            base.gameObject.SetActive(true);
            MenuBasePause.pauseInstance.commonTooltip.Hide(true);
            // The ally portrait is bound only when its container is shown.
            allyContainer.SetActive(VarG.william.IsGameAvailable() && VarG.william.isKnownFromSC);
            if (allyContainer.activeSelf)
            {
                allyPortrait.SetLG(VarG.william, false);
            }
            // slotIndex moves in step with i, so the switch binds the fixed fighter order Yumi,
            // Odd, Ulrich, Aelita to slots 0 to 3.
            int slotIndex = 0;
            LgPortrait_MissionCreation[] portraits = teamPortraits;
            for (int i = 0; i < portraits.Length; i++)
            {
                LgPortrait_MissionCreation lgPortrait_MissionCreation = portraits[i];
                switch (slotIndex)
                {
                    case 0:
                        lgPortrait_MissionCreation.SetLG(VarG.yumi, false);
                        break;
                    case 1:
                        lgPortrait_MissionCreation.SetLG(VarG.odd, false);
                        break;
                    case 2:
                        lgPortrait_MissionCreation.SetLG(VarG.ulrich, false);
                        break;
                    case 3:
                        lgPortrait_MissionCreation.SetLG(VarG.aelita, IsAelitaBlockedForMissionType());
                        break;
                }
                slotIndex++;
            }
            // The top value drops by one without a powered skid and by one without mater codes.
            // Example: powered skid and no codes gives 3, so option 3 is the skid start; neither
            // gives 2.
            teamOnMissionStartup.maxValue = 4;
            if (Skidbladnir.instance.GetStatus() != VirtualBuildStatus.created || Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived)
            {
                teamOnMissionStartup.maxValue--;
            }
            if (!VarG.carthage.HasMaterCodes())
            {
                teamOnMissionStartup.maxValue--;
            }
            // A stored choice above the new maximum, such as 4 after the skid lost power, falls
            // back to 1.
            if (teamOnMissionStartup.currentValue > teamOnMissionStartup.maxValue)
            {
                teamOnMissionStartup.SetValue(1);
            }
            // Without a created Lyoko, both options are forced to 1 and both blocs are later
            // switched off.
            if (VarG.scLyoko.GetStatus() != VirtualBuildStatus.created)
            {
                teamOnMissionStartup.SetValue(1);
                skidOnMissionStartup.SetValue(1);
            }
            startupTeam.ActionB(BtnLineStatus.Init, teamOnMissionStartup, true, false, false, true, null, false, false);
            startupSkid.ActionB(BtnLineStatus.Init, skidOnMissionStartup, true, false, false, true, null, false, false);
            if (VarG.scLyoko.GetStatus() != VirtualBuildStatus.created)
            {
                startupTeam.SetToOff(false);
                startupSkid.SetToOff(false);
            }
            else
            {
                startupTeam.SetToOn();
                // The skid bloc starts off here; UpdateStartupSkidBtn_Visible below switches it on
                // when the skid team option is selected.
                startupSkid.SetToOff(false);
            }
            startupSkid.gameObject.SetActive(Skidbladnir.instance.GetStatus() == VirtualBuildStatus.created && Skidbladnir.instance.rawPowerState == RawPowerState.PowerReceived);
            UpdateAelita_WithTeamStartupParams();
            UpdateStartupSkidBtn_Visible();
            UpdatePortraitsDropdown();
            LgPortrait_MissionCreation.UpdateSkidDropdownColor();
            RadialMenuV2.OnDisplayPhoneOverlay();
            // Runs last so the checks see the final options, portraits and dropdowns.
            UpdateBtnAndWarning();
        }
        public void StartupTeamsBtnClick(BtnLineStatus bt)
        {
            // Applies the click to the team option, then refreshes everything that depends on it,
            // including Aelita's lock and the skid bloc.
            startupTeam.ActionB(bt, teamOnMissionStartup, true, false, false, true, null, false, false);
            ShowOptionDescription(startupTeam.GetComponent<RectTransform>(), GetTeamDesc().UppercaseFirst());
            UpdateBtnAndWarning();
            LgPortrait_MissionCreation.UpdateSkidDropdownColor();
            UpdateAelita_WithTeamStartupParams();
            UpdateStartupSkidBtn_Visible();
            UpdatePortraitsDropdown();
        }

        public override void OnLaunchBtnClick()
        {
            // A visible warning means UpdateBtnAndWarning found a failed check, so no launch
            // happens.
            if (warningMsg.activeSelf)
            {
                return;
            }
            // liste and listeSV are filled in step, so each fighter sits at the same index as its
            // vehicle; a fighter already in the cockpit gets the skid.
            List<LyokoGuerrier> liste = new List<LyokoGuerrier>();
            List<SeaVehicle> listeSV = new List<SeaVehicle>();
            LgPortrait_MissionCreation[] portraits = allPortraits;
            for (int i = 0; i < portraits.Length; i++)
            {
                LgPortrait_MissionCreation lgPortrait_MissionCreation = portraits[i];
                if (lgPortrait_MissionCreation.gameObject.activeInHierarchy && lgPortrait_MissionCreation.isActiveAndEnabled && lgPortrait_MissionCreation.isSelected)
                {
                    liste.Add(lgPortrait_MissionCreation.lg);
                    if (lgPortrait_MissionCreation.IsAlreadyInCockpit())
                    {
                        listeSV.Add(VarG.skidbladnir);
                    }
                    else
                    {
                        listeSV.Add(lgPortrait_MissionCreation.GetSeaV());
                    }
                }
            }
            MenuBasePause.pauseInstance.fadeAgenda.alpha = 0f;
            MenuBasePause.pauseInstance.fadeAgenda.gameObject.SetActive(true);
            MenuBasePause.pauseInstance.fadeAgenda.gameObject.transform.SetAsLastSibling();
            // SetUpdate(true) runs the one-second fade on unscaled time, so it finishes even while
            // game time is frozen; the two lists are captured by the completion callback.
            MenuBasePause.pauseInstance.fadeAgenda.DOFade(1f, 1f).SetUpdate(true).OnComplete(delegate
            {
                // Windows already closing are closed immediately before the mission scene takes
                // over.
                foreach (global::IFSCL.Programs.Fenetre fenetre in from f in Fenetre.listeF
                                                                   where f.programLink.IsClosing()
                                                                   select f)
                {
                    fenetre.programLink.CloseWin(true);
                }
                BanqueSonore.instance.sourceBruitagesInterface.Stop();
                FadeManager.instance.DoFadeIn(FadeType.Dark, 0f, null);
                AgendaDisplay.instance.HideOverlay(true);
                // isStarting is set before the team is assembled, so a reopened overlay refuses a
                // second mission.
                MissionManager.isStarting = true;
                GameSceneTime.DisableFreezeTime_Start(false);
                MenuBasePause.pauseInstance.fadeAgenda.gameObject.SetActive(false);
                MissionTeamAssembler.Rassembler(true, liste, true, listeSV);
                AgendaUpdater.OnUpdate();
            });
        }
        /// <summary>
        /// The text of the same shared warning widget that warningMsg toggles.
        /// </summary>
        private TextMeshProUGUI warningMsgTXT
        {
            get
            {
                return AgendaDisplay.instance.waitWidget.warningMsgTXT;
            }
        }
    }
}
