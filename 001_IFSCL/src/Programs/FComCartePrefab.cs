/*
 * Drives one communication card for a warrior guide. UpdateBlocDisplay is the entry point: it sets
 * the CarteGraph modifier, picks the status icon, then runs UpdateBloc, a priority chain in which
 * the first state that blocks orders fills the bloc panel through ShowBloc and hides or swaps the
 * command menus. When nothing blocks, the card shows the maze menu on Carthage, or puts the normal
 * menus back and hides the panel. Cards register in a shared static list, and a static link lets
 * one card at a time drive the maze arrow, which Update follows each frame. carteanim must be set,
 * as AddCG does, before UpdateBlocDisplay runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace IFSCL.Programs
{
    using Object = UnityEngine.Object;

    public class FComCartePrefab : FContentPrefab
    {
        public CarteGraph carteanim;
        public Annexe annexe;
        public MenuCom menuPrincipal;
        public MenuCom menuSecondaire;
        public MenuCom menuSecondaireD;
        public MenuCom menuMaze;
        public GameObject jaugeAttaqueSpeciale;
        /// <summary>
        /// Remembered mode of the secondary menu. ShowBloc reopens the menu in actions mode only
        /// while this is still none, and the unblock branch of UpdateBloc reopens the menu in this
        /// mode, setting it to actions first if it is none.
        /// </summary>
        public SecondaryMenu secondaryMenu = SecondaryMenu.none;

        public GameObject symbole;
        public GameObject comGaugesObj;
        public TextMeshProUGUI hoverDescriptionTXT;

        public RectTransform bloc;

        public TextMeshProUGUI blocTXT;
        public TextMeshProUGUI devirtMortelleTXT;
        public PupitreTooltipTrigger devirtInfoTooltip;

        public Color32 devMortelleColorON;
        public Color32 devMortelleColorEarthCodeNeeded;
        public Color32 devMortelleColorOFF;
        public Color32 devMortelleColorImpo;

        /// <summary>
        /// Every card adds itself in Start, and entries are only removed all at once, by RazALL.
        /// </summary>
        public static List<FComCartePrefab> liste = new List<FComCartePrefab>();
        public Animator comGauges;
        public PrgComCarte linkedAction;

        public List<BtnMaze> mazeButtons;

        public GameObject dbgAe;

        /// <summary>
        /// Shared by all cards, so at most one card owns the maze arrow. MazeActionEnter claims it,
        /// and MazeActionExit releases it only for the card that holds it.
        /// </summary>
        private static FComCartePrefab mazeLink;

        public void Start()
        {
            // The tooltip and the debug object start hidden; UpdateBlocDisplay later shows the
            // debug object only for the guide named aelita.
            liste.Add(this);
            devirtInfoTooltip.enabled = false;
            dbgAe.SetActive(false);
        }

        /// <summary>
        /// Creates the card's graph from the scene's prefab and sets the annexe's origins from the
        /// linked program and this card's transform. It then parents the graph to the annexe's
        /// moving object, so the graph travels with it. The new graph is returned and also kept in
        /// carteanim for UpdateBlocDisplay.
        /// </summary>
        public CarteGraph AddCG()
        {
            carteanim = Instantiate(GameSceneData.instance.cgPrefabLoad, new Vector3(0, 0, 0), Quaternion.identity);
            annexe.SetOrigins(linkedAction, transform);//renseigne l'emplacement de la transition
            annexe.backBehindBorders();
            carteanim.transform.SetParent(annexe.objectMove.transform);
            // Set after parenting so the zero position is relative to the moving object rather
            // than to the world position kept by SetParent.
            carteanim.transform.localPosition = new Vector2(0f, 0f);
            return carteanim;
        }

        public void Update()
        {
            // Runs every frame but does work only for the card holding the maze link whose program
            // has a guide, keeping the arrow on that guide's position.
            if (mazeLink == this && linkedAction.guide != null)
                AbstractWorldStage.instance.UpdateMazeArrowPosition(linkedAction.guide.transform.position);
        }

        /// <summary>
        /// Fills the blocking panel and arranges the menus around it. reducedLevel picks the
        /// layout: 1 gives a panel at y -61 with height 143, 2 a short strip at y -105 with height
        /// 54.4, and any other value the tallest panel at y -46 with height 172.
        /// </summary>
        private void ShowBloc(string untranslatedTxt, int reducedLevel, bool keepMenuSecondaire, LyokoGuide guideCible)
        {
            // Showing a bloc always releases this card's maze arrow and clears any hover
            // description, bringing the symbol and gauges back.
            MazeActionExit();
            blocTXT.text = untranslatedTxt;
            HideDescription();
            if (reducedLevel == 1)//liste des formats disponibles:
            {

                // The y check skips rewriting the rect when it already sits at this layout. All
                // layouts share x and width, so y alone tells them apart; level 2 below rewrites
                // the rect every time.
                if (bloc.localPosition.y != -61f)
                {
                    bloc.localPosition = new Vector2(-181f, -61f);
                    bloc.sizeDelta = new Vector2(209.7f, 143f);
                }
            }
            else if (reducedLevel == 2)
            {
                bloc.localPosition = new Vector2(-181f, -105f);
                bloc.sizeDelta = new Vector2(209.7f, 54.4f);
            }
            else
                if (bloc.localPosition.y != -46f)
            {
                bloc.localPosition = new Vector2(-181f, -46f);
                bloc.sizeDelta = new Vector2(209.7f, 172f);
            }
            if (bloc.gameObject.activeSelf == false)
            {
                bloc.gameObject.SetActive(true);
            }

            // The main menu is hidden only when the guide is neither a passenger nor in battle;
            // otherwise it is left as it was.
            if (guideCible.vehicleProfile.IsPassenger() == false && guideCible.battleProfile.inBattle == false)
            {
                menuPrincipal.Hide(true);
            }
            // With keepMenuSecondaire, the secondary menu is reopened in actions mode only when no
            // mode is remembered, and a remembered mode leaves it untouched. Without it, both
            // secondary menus close.
            if (keepMenuSecondaire)
            {
                if (secondaryMenu == SecondaryMenu.none)
                {
                    menuSecondaire.Hide(true);
                    menuSecondaire.Show(true, SecondaryMenu.actions);
                }
            }
            else
            {
                menuSecondaire.Hide(true);
                menuSecondaireD.Hide(true);
            }
        }

        /// <summary>
        /// Claims the shared maze link for this card and turns the arrow to the button's maze
        /// action; Update then moves the arrow each frame.
        /// </summary>
        public void MazeActionEnter(BtnMaze mazeBtn)
        {
            mazeLink = this;
            AbstractWorldStage.instance.vmapMazeArrow.SetActive(true);
            AbstractWorldStage.instance.SetMazeArrowRotation(mazeBtn.mazeAction);
        }
        /// <summary>
        /// Does nothing unless this card holds the link, so one card's exit can't hide an arrow
        /// that another card shows.
        /// </summary>
        public void MazeActionExit()
        {
            if (mazeLink == this)
            {
                mazeLink = null;
                AbstractWorldStage.instance.vmapMazeArrow.SetActive(false);
            }
        }
        /// <summary>
        /// Forwards the button's maze action to the linked program; the arrow link is not touched
        /// here.
        /// </summary>
        public void MazeAction(BtnMaze mazeBtn)
        {
            linkedAction.MazeAction(mazeBtn.mazeAction);
        }

        /// <summary>
        /// Used when the guide is in an active maze: the bloc panel goes away and the maze menu
        /// replaces the others. The early return when the maze menu is already open keeps repeated
        /// updates from hiding the menus and reopening it each time.
        /// </summary>
        private void ShowCarthageBloc()
        {
            bloc.gameObject.SetActive(false);
            if (menuMaze.gameObject.activeSelf == true)
            {
                return;
            }
            HideDescription();

            menuSecondaire.Hide(true);
            menuSecondaireD.Hide(true);

            menuPrincipal.Hide(true);
            menuMaze.Show(true, SecondaryMenu.none);
        }
        /// <summary>
        /// Closes the maze menu only if it is open.
        /// </summary>
        private void HideCarthageBloc()
        {
            if (menuMaze.gameObject.activeSelf == true)
            {
                menuMaze.Hide(true);
            }
        }

        /// <summary>
        /// Checks blocking states in a fixed priority and stops at the first match, so earlier
        /// checks win. For example, a conscious guide under temporary Xana control who is also
        /// falling shows blocXanaControlTemp, not blocChute. guideCibleOrVehicle is consulted for
        /// transitions, battle, passenger, tower and unblock checks, which lets a vehicle's state
        /// block its rider's card.
        /// </summary>
        private void UpdateBloc(LyokoGuide guideCible, LyokoGuide guideCibleOrVehicle)
        { //    //premier niveau d'affichage de la carte graph

            // The throwItself and Carthage interface checks read this warrior's guide from
            // GetGuide(true) rather than guideCible.
            LyokoGuerrier cgs = LyokoGuerrier.GetByName(guideCible.nom);
            // Hides the maze menu whenever the member is outside the maze, the maze is resolved,
            // disabled or closing unresolved, or a battle is on. It doesn't return, so the checks
            // below still run; the maze check below shows it only in the opposite case.
            if (guideCible.carthageProfile.cPos != CarthagePos.maze || guideCible.territoire.GetMaze().statusM == MazeStatus.resolved_OR_Disabled || guideCible.battleProfile.inBattle || guideCible.territoire.GetMaze().statusM == MazeStatus.closing_Unresolved)
            {
                //sinon on cache la carte
                HideCarthageBloc();
            }
            // Checked before Xana control, so a saved throwItself order adds the sea message under
            // the control text.
            if (cgs.GetGuide(true).orderProfile.savedOrder == LyokoOrder.throwItself)
            {
                ShowBloc(MSG.GetWord("blocXanaControl") + "\n" + MSG.GetWord("goingToSea"), 0, false, guideCible);
                return;
            }

            switch (cgs.controle)
            {
                case XanaControlStatus.Definitive:
                    {
                        ShowBloc(MSG.GetWord("blocXanaControl"), 0, false, guideCible);
                        return;
                    }
                case XanaControlStatus.Temporary:
                    {
                        if (cgs.IsUnconscious())
                        {
                            ShowBloc(cgs.conscienceProfile.GetComCardMsg(), 0, false, guideCible);
                        }
                        else
                        {
                            ShowBloc(MSG.GetWord("blocXanaControlTemp"), 0, false, guideCible);
                        }
                        return;
                    }
            }

            if (guideCible.T_chute.IsRunning())
            {
                ShowBloc(MSG.GetWord("blocChute"), 0, false, guideCible);
                return;
            }
            if (guideCible.IsSupersmoked())
            {
                ShowBloc(MSG.GetWord("state_inconscient"), 0, false, guideCible);
                return;
            }
            if (cgs.IsUnconscious())
            {
                ShowBloc(cgs.conscienceProfile.GetComCardMsg(), 0, false, guideCible);
                return;
            }

            if (guideCible.battleProfile.inBattle && guideCible.battleProfile.underFutureFlash)
            {
                ShowBloc(MSG.GetWord("blocFutureFlash"), 0, false, guideCible);
                return;
            }
            // The message joins the word with the name of the selected battle action, translated
            // for this guide.
            if (guideCible.battleProfile.inBattle && guideCible.battleProfile.isAttacking)
            {
                ShowBloc(MSG.GetWord("verbeutilise") + VarG.twoPoints + BattleActionREF.GetByEnum(guideCible.battleProfile.currentCombatScene.battleActionSelected).GetNameTranslation(guideCible.nom), 0, false, guideCible);
                return;
            }

            // An elevator wait uses layout 1 and closes the secondary menus, while a vehicle
            // transition shows "..." with the full layout and keeps the secondary menu.
            if (guideCible.lgTransition == LgTransitions.waitInElevator)
            {
                ShowBloc(MSG.GetWord("blocInElevator"), 1, false, guideCible);
                return;
            }
            if (guideCible.lgTransition == LgTransitions.vehicule || guideCibleOrVehicle.IsInTransition())
            {
                ShowBloc("...", 0, true, guideCible);
                return;
            }

            if (guideCible.carthageProfile.isRunningAway)
            {
                ShowBloc(MSG.GetWord("blocRunningAway"), 0, false, guideCible);
                return;
            }

            // With no started mission and no alert, story mode says there is nothing to instruct,
            // and other modes ask for a mission.
            if (MissionManager.started == false && MissionManager.HasAnyAlert() == false)
            {
                ShowBloc(VarG.gameMode == GameMode.Story ? MSG.GetWord("noInstructionToGive") : MSG.GetWord("blocNeedsMission"), 0, false, guideCible);
                return;
            }

            if (cgs.IsInTransporteur())
            {
                ShowBloc(MSG.GetWord("blocTransporteur"), 0, false, guideCible);
                return;
            }

            if (guideCible.midAirParalysis)
            {
                ShowBloc(MSG.GetWord("blocParalysie"), 0, false, guideCible);
                return;
            }

            // From here down to the running DNA exchange, blocks use layout 1 and keep the
            // secondary menu shown.
            if (guideCible.skidPodProfile.HasCurrentPod() && guideCible.battleProfile.inBattle == false)
            {
                ShowBloc(MSG.GetWord("blocWaitEnergyze"), 1, true, guideCible);
                return;
            }
            // A ready exchange that is not yet running waits here. Once GetState returns exchange,
            // the later check shows the running message instead, after the action interface
            // checks.
            if (cgs.dnaProtocols.exchangeReady && cgs.dnaProtocols.GetState() != DnaModes.exchange)
            {
                //BLOC2
                ShowBloc(MSG.GetWord("blocWaitExchangeDNA"), 1, true, guideCible);
                return;
            }

            if (cgs.dnaProtocols.repairReady)
            {
                if (cgs.dnaProtocols.isRepairing)
                {
                    ShowBloc(MSG.GetWord("blocRepairsDNA"), 1, true, guideCible);
                }
                else
                {
                    ShowBloc(MSG.GetWord("blocWaitForOtherLG_DNA"), 1, true, guideCible);
                }
                return;
            }

            // Only these five interfaces block; other values fall through.
            switch (guideCible.currentActionInterface)
            {
                case ActionInterface.retrieveData:
                    {
                        ShowBloc(MSG.GetWord("blocRetrieveData"), 1, true, guideCible);
                        return;
                    }
                case ActionInterface.getMaterCode:
                    {
                        ShowBloc(MSG.GetWord("blocGetMaterCode"), 1, true, guideCible);
                        return;
                    }
                case ActionInterface.increaseVehicleRegen:
                    {
                        ShowBloc(MSG.GetWord("blocIncreaseVehicleRegen"), 1, true, guideCible);
                        return;
                    }
                case ActionInterface.codeLyoko:
                    {
                        ShowBloc(MSG.GetWord("blocEnterCodeLyoko"), 1, true, guideCible);
                        return;
                    }
                case ActionInterface.decypherDiary:
                    {
                        ShowBloc(MSG.GetWord("blocDecypherDiary"), 1, true, guideCible);
                        return;
                    }
            }

            if (cgs.dnaProtocols.GetState() == DnaModes.exchange)
            {
                ShowBloc(MSG.GetWord("blocExchangeDNA"), 1, true, guideCible);
                return;
            }

            // The Carthage interface user gets the short level-2 strip.
            if (TerritoireCarthage.carthageInterfaceUser != null && cgs.GetGuide(true) == TerritoireCarthage.carthageInterfaceUser)
            {
                //BLOC3
                ShowBloc(MSG.GetWord("blocUtiliseInterface"), 2, true, guideCible);
                return;
            }

            // Either the guide or its vehicle being in battle ends the chain here. With no battle
            // guide, the panel is just hidden, without the menu restore that the unblock branch
            // does.
            if (guideCible.battleProfile.inBattle || guideCibleOrVehicle.battleProfile.inBattle)
            {
                // Confusion is named only while confusionReste on the battle guide is above 0;
                // otherwise a CONFUSED blocking type falls to the frozen message in the switch
                // below.
                if (cgs.dnaProtocols.GetState() == DnaModes.confusion && guideCible.GetBattleGuide() != null && guideCible.GetBattleGuide().confusionReste > 0)
                {
                    ShowBloc(MSG.GetWord("blocConfusion"), 0, false, guideCible);
                    return;
                }

                if (guideCible.battleProfile.attendsBattleTurn)
                {
                    ShowBloc(MSG.GetWord("attenteTour"), 0, false, guideCible);
                    return;
                }
                if (guideCible.GetBattleGuide() != null)
                {
                    switch (guideCible.GetBattleGuide().blocageATT)
                    {
                        case BlocageType.SUPERSMOKED:
                            ShowBloc(MSG.GetWord("blocSupersmoke"), 0, false, guideCible);
                            break;
                        case BlocageType.CAPTURED:
                            ShowBloc(MSG.GetWord("blocCaptured"), 0, false, guideCible);
                            break;
                        case BlocageType.FREEZED:
                        case BlocageType.CONFUSED:
                            ShowBloc(MSG.GetWord("blocGel"), 0, false, guideCible);
                            break;
                        default:
                            ShowBloc(MSG.GetWord("fighting"), 0, false, guideCible);
                            break;
                    }
                }
                else
                {
                    bloc.gameObject.SetActive(false);
                }
                return;
            }

            // Passengers not in battle and not waiting for a turn see the vehicle name, with the
            // first entry of the build's user list as the driver. A passenger waiting for a turn
            // falls through to the checks below.
            if (guideCible.vehicleProfile.IsPassenger() || guideCibleOrVehicle.vehicleProfile.IsPassenger())
            {
                if (guideCible.battleProfile.inBattle == false && guideCible.battleProfile.attendsBattleTurn == false)
                {
                    ShowBloc(MSG.GetWord("blocPassagerSur") + VarG.twoPoints + guideCible.vehicleProfile.current.nom + "\n -" + MSG.GetWord("blocConduitPar") + " " + guideCible.vehicleProfile.build.utilisateurListe[0].ToString(), 1, false, guideCible);
                    return;
                }
            }
            // Aelita's card blocks while the virtual com program is open.
            if (cgs == VarG.aelita && (ProgramsF.GetA_SC<PrgVirtualCom>().IsOpen(false)))
            {
                ShowBloc(MSG.GetSentence("blocVirtualComInProgress"), 0, false, guideCible);
                return;
            }

            // When the guide or its vehicle is in or entering the tower it follows, secondaryMenu
            // is set to actions first, so ShowBloc sees a mode and leaves the secondary menu as it
            // is.
            if (guideCibleOrVehicle.objectif != null && guideCibleOrVehicle.objectif.elementType == ElementTypes.Tour)  //BLOC4
            {
                if (guideCibleOrVehicle.inTour || guideCibleOrVehicle.lgTransition == LgTransitions.tour)
                {
                    secondaryMenu = SecondaryMenu.actions;
                    ShowBloc(MSG.GetSentence("noTowerActionOnFollow"), 1, true, guideCible);
                    return;
                }
            }
            // The reverse of the hide test at the top, which also requires the territory to be
            // Carthage. It runs only after every blocking state above has passed.
            if (guideCible.territoire == VarG.carthage && guideCible.territoire.GetMaze().statusM != MazeStatus.resolved_OR_Disabled && guideCible.territoire.GetMaze().statusM != MazeStatus.closing_Unresolved && guideCible.carthageProfile.cPos == CarthagePos.maze && guideCible.battleProfile.inBattle == false)
            {
                //BLOC11
                ShowCarthageBloc();
                return;
            }
            // Reached when nothing blocks. The check makes the menu restore run once, on the
            // update where the panel goes from shown to hidden, rather than on every update.
            if (bloc.gameObject.activeSelf)
            {
                //BLOC5
                if (guideCibleOrVehicle.inTour)
                {
                    menuPrincipal.Hide(true);

                    // Defaults to actions the first time, and the remembered mode is reused on
                    // later unblocks.
                    if (secondaryMenu == SecondaryMenu.none)
                    {
                        secondaryMenu = SecondaryMenu.actions;
                    }
                    menuSecondaire.Show(true, secondaryMenu);
                }
                else
                {
                    menuSecondaire.Hide(true);
                    menuPrincipal.Show(true, SecondaryMenu.none);
                }

                DebugLogList.LogComCard(guideCibleOrVehicle.nom + " bloc desafficher");
                bloc.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Releases the maze arrow when the card finishes closing, so the arrow doesn't stay on
        /// without its card.
        /// </summary>
        public void OnCloseFinished()
        {
            MazeActionExit();
        }

        /// <summary>
        /// Swaps the symbol and gauges for hover text; HideDescription undoes the swap, and
        /// ShowBloc calls it.
        /// </summary>
        public void ShowDescription(string txt)
        {
            hoverDescriptionTXT.gameObject.SetActive(true);
            hoverDescriptionTXT.text = txt;
            symbole.SetActive(false);
            comGaugesObj.SetActive(false);
        }

        public void HideDescription()
        {
            hoverDescriptionTXT.gameObject.SetActive(false);
            symbole.SetActive(true);
            comGaugesObj.SetActive(true);
        }

        /// <summary>
        /// Only non-null warrior guides update; other types leave the card as it is. In battle with
        /// a battle guide, the modifier takes that guide's blocking type, and otherwise NONE. The
        /// symbol is set before the bloc chain runs.
        /// </summary>
        public void UpdateBlocDisplay(LyokoGuide guideCible, LyokoGuide guideCibleOrVehicle)
        {
            if (guideCible != null && guideCible.lgType == LgTypes.LyokoGuerrier)
            {
                if (guideCible.battleProfile.inBattle && guideCible.GetBattleGuide() != null)
                {
                    carteanim.MAJ_modificateur(guideCible.GetBattleGuide().blocageATT);
                }
                else
                {
                    carteanim.MAJ_modificateur(BlocageType.NONE);
                }

                dbgAe.SetActive(guideCible.nom == "aelita");
                UpdateSymbole(guideCible);
                UpdateBloc(guideCible, guideCibleOrVehicle);
            }
        }
        /// <summary>
        /// A running fall timer shows the alert icon with its animator at speed 8 and returns
        /// before the speed reset. Otherwise the icon follows the vehicle build, using the audio
        /// icon when the build matches none of the three, at speed 1.
        /// </summary>
        private void UpdateSymbole(LyokoGuide guideCible)
        {
            if (guideCible.T_chute.IsRunning())
            {
                symbole.GetComponentInChildren<Image>(true).sprite = GameSceneData.instance.comCardIcon_alert;
                symbole.GetComponent<Animator>().speed = 8f;
                return;
            }
            else
                if (guideCible.vehicleProfile.build == VarG.overbike)
            {
                symbole.GetComponentInChildren<Image>(true).sprite = GameSceneData.instance.comCardIcon_overbike;
            }
            else if (guideCible.vehicleProfile.build == VarG.overboard)
            {
                symbole.GetComponentInChildren<Image>(true).sprite = GameSceneData.instance.comCardIcon_overboard;
            }
            else if (guideCible.vehicleProfile.build == VarG.overwing)
            {
                symbole.GetComponentInChildren<Image>(true).sprite = GameSceneData.instance.comCardIcon_overwing;
            }
            else
            {
                symbole.GetComponentInChildren<Image>(true).sprite = GameSceneData.instance.comCardIcon_audio;
            }
            symbole.GetComponent<Animator>().speed = 1;
        }

        /// <summary>
        /// Empties the shared card list; the cards themselves are not destroyed here.
        /// </summary>
        public static void RazALL()
        {
            liste.Clear();
        }
    }
}
