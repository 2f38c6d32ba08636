/*
 * Builds and animates one command menu of a PrgComCarte. Its BtnCom children get their labels,
 * action types and grey state from the state of the selected guide (acc.guide and acc.guideOrV).
 * Initialisation must run first: it caches the buttons, the CanvasGroup and the owner, and sets
 * the slide positions. Show sets acc.graph.secondaryMenu, tweens the panel in, clears the buttons
 * and calls TextUpdate, which either shows a single exit button or goes through
 * TextUpdateConfirmed to helpers chosen by typeM and the secondary menu. Each AddBtn or AddEntries
 * helper takes the next free slot index, fills slots and returns the index after its last slot, so
 * the order of the calls sets the button order. Hide resets every button and tweens the panel back
 * out.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    /// <summary>
    /// One class serves the principal, maze, secondaire and secondaireD menus, told apart by typeM;
    /// the panel object carries an Image and a RectTransform that are tweened, and the BtnCom slots
    /// are its children.
    /// </summary>
    public class MenuCom : MonoBehaviour
    {
        /// <summary>
        /// Slot table used by every helper, filled in hierarchy order and including inactive
        /// children; a menu needs at least as many children as the longest set of entries it can
        /// show, since the helpers write slots by index without growing the array.
        /// </summary>
        private BtnCom[] btnArray;
        /// <summary>
        /// The CanvasGroup on the panel; interactable and blocksRaycasts stay false while hidden or
        /// sliding in, and become true only once the panel is fully shown.
        /// </summary>
        private CanvasGroup cg;
        /// <summary>
        /// Set on the component, not in code; it chooses the slide direction in Initialisation and
        /// which entries TextUpdateConfirmed builds.
        /// </summary>
        public TypeMenu typeM;
        /// <summary>
        /// Anchored position the panel slides in from and back to; set by Initialisation.
        /// </summary>
        [HideInInspector] public Vector2 baseCRD;
        /// <summary>
        /// Anchored position of the shown panel, the origin (0, 0) for every menu type.
        /// </summary>
        [HideInInspector] public Vector2 moveCRD;
        /// <summary>
        /// Owner passed to Initialisation; every method reads guide, guideOrV, graph or
        /// replikaGuideCible from it, so it must be set before anything else runs.
        /// </summary>
        private PrgComCarte acc;
        /// <summary>
        /// On carthage the pods menu needs the guide at a pod entrance and Skidbladnir docked to
        /// the garage; elsewhere it needs the guide near a tower, Skidbladnir docked to a tower,
        /// and both sharing the same univID_accessibleTower, meaning they are at the same tower.
        /// </summary>
        private bool CanShowPodsMenu() { if ((acc.guideOrV.GetTerritoire() == VarG.carthage)) { return ((acc.guideOrV.skidPodProfile.IsAtPodEntrance() && Skidbladnir.instance.IsKindaDockedToGarage())); } return ((acc.guideOrV.towerProfile.HasTowerProximity() && Skidbladnir.instance.IsDockedToTower()) && (Skidbladnir.instance.GetGuide().univID_accessibleTower == acc.guideOrV.univID_accessibleTower)); }

        /// <summary>
        /// Must be called once before Show, Hide or TextUpdate, because those use btnArray, cg and
        /// acc without checking them.
        /// </summary>
        public void Initialisation(PrgComCarte ACC)
        {
            // Passing true also returns inactive children, so slots that are hidden at start-up
            // still get indices.
            btnArray = GetComponentsInChildren<BtnCom>(true);
            cg = GetComponent<CanvasGroup>();
            // The panel starts with clicks disabled; Show enables them directly or in
            // SetInteractable when the slide-in tween ends.
            cg.interactable = false;
            cg.blocksRaycasts = false;
            acc = ACC;

            // Each slot is reset to an empty label with action nothing, and gets its position in
            // btnArray as its index.
            int a = 0;
            foreach(BtnCom btn in btnArray)
            {
                btn.Init(acc, typeM, "", false, false, TypeButtonAction.nothing);
                btn.index = a;
                a++;
            }

            // Principal and maze menus start 212 units left of the shown position, and secondary
            // menus start 209 units to its right, so each slides in horizontally toward (0, 0).
            if(typeM == TypeMenu.principal || typeM == TypeMenu.maze)
            {
                baseCRD = new Vector2(-212, 0);
            }
            else
            {
                baseCRD = new Vector2(209, 0);
            }
            moveCRD = new Vector2(0, 0);
        }

        /// <summary>
        /// Checks the upper bound and a null slot, logging and returning null instead of throwing;
        /// most callers call a member on the result at once, so a bad index still ends up as an
        /// exception at the caller.
        /// </summary>
        public BtnCom GetBtnArray(int _a)
        {
            if(_a >= btnArray.Length)
            {
                Debug.LogError("ERROR btnArray.Length < _a ! - still trying to find the origin");
                return null;
            }
            if(btnArray[_a] == null)
            {
                Debug.LogError("ERROR btnArray[_a] == null ! - still trying to find the origin");
                return null;
            }
            return btnArray[_a];
        }

        /// <summary>
        /// Returns the internal array itself, not a copy, so changes to its elements act on this
        /// menu's buttons.
        /// </summary>
        public BtnCom[] GetBtnArray()
        {
            return btnArray;
        }

    	/// <summary>
    	/// With no replikaGuideCible the slot is left as it is and a is returned unchanged;
    	/// otherwise slot a becomes an emplacements button and a + 1 is returned. The switch has
    	/// only a default case, so every objective type gets the same label as the no-objective
    	/// case.
    	/// </summary>
    	private int AddBtn_EmplacementsFactory(int a)
        {
            if(acc.replikaGuideCible == null){
                return a;
            }
            GetBtnArray(a).SetActionType(TypeButtonAction.emplacements);
            if(acc.replikaGuideCible.objectif != null){
                var obj_et = acc.replikaGuideCible.objectif.elementType;

                switch(obj_et){
                    default:
                    GetBtnArray(a).SetName(MSG.GetWord("emplacements"), false, false);
                    break;
                }
            }else{
                GetBtnArray(a).SetName(MSG.GetWord("emplacements"), false, false);
            }

            a++;
            return a;
        }
        /// <summary>
        /// Restarts at slot 0 whatever a is passed, and lists the guides on replikaGuideCible's
        /// factoryLevel: warriors when the secondary menu is lyokowarriors, monsters otherwise.
        /// </summary>
        private int AddEntries_FactoryLW_Monsters(int a)
        {
            List<ReplikaGuide> list;
            // LyokoGuerrier
            if(acc.graph.secondaryMenu == SecondaryMenu.lyokowarriors)
            {
                list = ReplikaGuideUtils.GetAllGuidesIn(acc.replikaGuideCible.factoryLevel, LgTypes.LyokoGuerrier, acc.replikaGuideCible, Camp.NONE);
            }
            // monstres
            else
            {
                list = ReplikaGuideUtils.GetAllGuidesIn(acc.replikaGuideCible.factoryLevel, LgTypes.Monstre, acc.replikaGuideCible, Camp.NONE);
            }

            // Slot a shows list[a]; slots past list.Count are not touched, and entries past
            // btnArray.Length are not shown. The loop has no break, so the returned value is
            // always btnArray.Length and CompleteEmptyButtons has nothing left to clear.
            a = 0;
            for(; a < btnArray.Length; a++)
            {
                if(GetBtnArray(a) == null)
                {
                    Debug.LogError("textUpdate error: btnArray undefined " + acc.guide.nom);
                }
                if(a < list.Count)
                {
                    GetBtnArray(a).SetActionType(TypeButtonAction.moveAction);
                    if(!GetBtnArray(a).gameObject.activeSelf)
                    {
                        GetBtnArray(a).gameObject.SetActive(true);
                    }
                    GetBtnArray(a).SetName(list[a].nomTraduit, false, false);
                    GetBtnArray(a).SetGrey(false);
                }
            }
            return a;
        }

        /// <summary>
        /// Writes five consecutive slots starting at a, in a fixed order: the Skidbladnir cockpit,
        /// then navskid P, R, Y and S. Each is greyed when IsPodAvailable reports the pod
        /// unavailable, and a comes back raised by five (0 gives 5), so the menu needs a + 5 slots.
        /// </summary>
        private int AddEntries_Pods(int a)
        {
            // On carthage the pods checked are the embarking pods in carthageParam with false as
            // the last argument; elsewhere they are the tower pods of SkidbladnirVmap.instance
            // with true.
            if(acc.guideOrV.GetTerritoire() == VarG.carthage) // sur Carthage
            {
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("pod_skidbladnir"), false, false, TypeButtonAction.goToPodCockpit);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, VarG.carthageParam.embarkingPod_skidbladnir, false));
                a++;
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("pod_navskidP"), false, false, TypeButtonAction.goToPodP);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, VarG.carthageParam.embarkingPod_navskidP, false));
                a++;
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("pod_navskidR"), false, false, TypeButtonAction.goToPodR);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, VarG.carthageParam.embarkingPod_navskidR, false));
                a++;
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("pod_navskidY"), false, false, TypeButtonAction.goToPodY);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, VarG.carthageParam.embarkingPod_navskidY, false));
                a++;
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("pod_navskidS"), false, false, TypeButtonAction.goToPodS);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, VarG.carthageParam.embarkingPod_navskidS, false));
                a++;
            }
            else
            {
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("pod_skidbladnir"), false, false, TypeButtonAction.goToPodCockpit);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, Skid.SkidbladnirVmap.instance.towerPod_skid, true));
                a++;
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("pod_navskidP"), false, false, TypeButtonAction.goToPodP);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, Skid.SkidbladnirVmap.instance.towerPod_navskidP, true));
                a++;
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("pod_navskidR"), false, false, TypeButtonAction.goToPodR);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, Skid.SkidbladnirVmap.instance.towerPod_navskidR, true));
                a++;
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("pod_navskidY"), false, false, TypeButtonAction.goToPodY);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, Skid.SkidbladnirVmap.instance.towerPod_navskidY, true));
                a++;
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("pod_navskidS"), false, false, TypeButtonAction.goToPodS);
                GetBtnArray(a).SetGrey(!LyokoGuideUtilities.IsPodAvailable(acc.guideOrV, Skid.SkidbladnirVmap.instance.towerPod_navskidS, true));
                a++;
            }
            return a;
        }

        /// <summary>
        /// The secondary menu picks the list: warriors are searched relative to acc.guide with
        /// true, monsters relative to acc.guide with false, and any other value lists overvehicles
        /// relative to acc.guideOrV with true. All are limited to the territory of guideOrV.
        /// </summary>
        private int AddEntries_LW_Monsters_Overv(int a)
        {
            List<LyokoGuide> list;
            // LyokoGuerrier
            if(acc.graph.secondaryMenu == SecondaryMenu.lyokowarriors)
            {
                list = LyokoGuideUtilities.GetAllGuidesIn(acc.guideOrV.GetTerritoire(), LgTypes.LyokoGuerrier, acc.guide, true, Camp.NONE, -1);
            }
            // monstres
            else if(acc.graph.secondaryMenu == SecondaryMenu.monsters)
            {
                list = LyokoGuideUtilities.GetAllGuidesIn(acc.guideOrV.GetTerritoire(), LgTypes.Monstre, acc.guide, false, Camp.NONE, -1);
            }
            else
            {
                list = LyokoGuideUtilities.GetAllGuidesIn(acc.guideOrV.GetTerritoire(), LgTypes.Overv, acc.guideOrV, true, Camp.NONE, -1);
            }

            // Guides hidden by fog of war are dropped before indexing, so slot a always stands for
            // list[a] of the visible list.
            list = list.Where(item => !item.hiddenByFOW).ToList();

            // Restarts at slot 0 whatever a is passed; the loop runs to the end of btnArray with
            // no break, so it always returns btnArray.Length.
            a = 0;
            for(; a < btnArray.Length; a++)
            {
                if(GetBtnArray(a) == null)
                {
                    Debug.LogError("textUpdate error: btnArray undefined " + acc.guide.nom);
                }
                if(a < list.Count)
                {
                    GetBtnArray(a).SetActionType(TypeButtonAction.moveAction);
                    if(!GetBtnArray(a).gameObject.activeSelf)
                    {
                        GetBtnArray(a).gameObject.SetActive(true);
                    }

                    // injector marks the entry as greyed: it goes both to SetName's third argument
                    // and to SetGrey. The rules below can only set it to true, never back to
                    // false.
                    var injector = false;
                    if(acc.guideOrV.GetTerritoire() == VarG.carthage)
                    {
                        // For a guide nested in something else, the position checks use the
                        // container's carthageProfile instead of the guide's own.
                        LyokoGuide parent = list[a];
                        if(list[a].nestedIN != null) { parent = list[a].nestedIN; }
                        // The viewer is in the core room riding a vehicle
                        // (acc.guide.vehicleProfile.current not null) and the target is also in
                        // the core room.
                        if(acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom && acc.guide.vehicleProfile.current != null && parent.carthageProfile.cPos == CarthagePos.coreRoom)
                        {
                            injector = true;
                        }
                        // Both the target and the viewer are in the maze.
                        if(parent.carthageProfile.cPos == CarthagePos.maze && acc.guideOrV.carthageProfile.cPos == CarthagePos.maze)
                        {
                            injector = true;
                        }
                        else if(parent.carthageProfile.cPos == CarthagePos.keyRoom ||  parent.lgTransition == LgTransitions.waitInElevator || parent.lgTransition == LgTransitions.inOutElevator)
                        {
                            injector = true;
                        }
                        else
                        {
                            // Otherwise the entry is greyed when exactly one of viewer and target
                            // is in the dome area (domeVoid, domeBridge or coreRoom). For example,
                            // viewer in arena and target on domeBridge is greyed; viewer in
                            // domeVoid and target on domeBridge is not.
                            if(acc.guideOrV.carthageProfile.cPos != CarthagePos.domeVoid  && acc.guideOrV.carthageProfile.cPos != CarthagePos.domeBridge && acc.guideOrV.carthageProfile.cPos != CarthagePos.coreRoom) // if X isn't in dome area
                            {
                                if(parent.carthageProfile.cPos == CarthagePos.domeVoid  || parent.carthageProfile.cPos == CarthagePos.domeBridge || parent.carthageProfile.cPos == CarthagePos.coreRoom) // allow only if Y is in dome area
                                {
                                    injector = true;
                                }
                            }
                            else // X is in dome area
                            {
                                if(parent.carthageProfile.cPos != CarthagePos.domeVoid && parent.carthageProfile.cPos != CarthagePos.domeBridge && parent.carthageProfile.cPos != CarthagePos.coreRoom) // else disallow this object Y
                                {
                                    injector = true;
                                }
                            }
                        }
                    }
                    // Applies in every territory: the warrior currently captured by
                    // gardienFonction is found by comparing its character enum text with
                    // list[a].nom, and is greyed.
                    if(VarG.gardienFonction.capturedLw != null && VarG.gardienFonction.capturedLw.character.ToString() == list[a].nom)
                    { // disallow to be followed, because untargetable
                        injector = true;
                    }

                    GetBtnArray(a).SetName(list[a].nomTraduit, false, injector);
                    GetBtnArray(a).SetGrey(injector);
                }
            }
            return a;
        }
        /// <summary>
        /// Only adds a slot when PrgOvervehicule.AreInstalledOnSc() is true; otherwise a comes back
        /// unchanged and the next helper takes the same slot.
        /// </summary>
        private int AddBtn_FollowOverv(int a)
        {
            if(PrgOvervehicule.AreInstalledOnSc())
            {
                GetBtnArray(a).SetActionType(TypeButtonAction.overv);
                // When guideOrV follows a LyokoGuide whose type matches this button, the button
                // shows that guide's name with SetName's second argument true; any other objective
                // or none gives the generic label.
                if(acc.guideOrV.objectif != null && acc.guideOrV.objectif.elementType == ElementTypes.LyokoGuide)
                {
                    LyokoGuide guide = (LyokoGuide)acc.guideOrV.objectif;

                    if(guide.lgType == LgTypes.Overv)
                    {
                        GetBtnArray(a).SetName(guide.nomTraduit, true, false);
                    }
                    else
                    {
                        GetBtnArray(a).SetName(MSG.GetWord("overvehicule"), false, false);
                    }
                }
                else
                {
                    GetBtnArray(a).SetName(MSG.GetWord("overvehicule"), false, false);
                }

                a++;
            }
            return a;
        }
        /// <summary>
        /// Always uses one slot. It sets the buttonAction field directly, where the sibling helpers
        /// call SetActionType; the labelling follows the same objective rule as the overvehicle
        /// button.
        /// </summary>
        private int AddBtn_FollowLG(int a)
        {
            GetBtnArray(a).buttonAction = TypeButtonAction.lyokoguerriers;
            if(acc.guideOrV.objectif != null && acc.guideOrV.objectif.elementType == ElementTypes.LyokoGuide)
            {
                LyokoGuide guide = (LyokoGuide)acc.guideOrV.objectif;
                if(guide.lgType == LgTypes.LyokoGuerrier)
                {
                    GetBtnArray(a).SetName(guide.nomTraduit, true, false);
                }
                else
                {
                    GetBtnArray(a).SetName(MSG.GetWord("lyokoguerriers"), false, false);
                }
            }
            else
            {
                GetBtnArray(a).SetName(MSG.GetWord("lyokoguerriers"), false, false);
            }
            a++;
            return a;
        }
        private int AddBtn_Actions(int a)
        {
            GetBtnArray(a).SetActionType(TypeButtonAction.actions);
            GetBtnArray(a).SetName(MSG.GetWord("actions"), false, false);
            a++;
            return a;
        }
        private int AddBtn_Pods(int a)
        {
            GetBtnArray(a).SetActionType(TypeButtonAction.podsMenu);
            GetBtnArray(a).SetName(MSG.GetWord("podsMenu"), false, false);
            a++;
            return a;
        }
        /// <summary>
        /// Writes a fixed slot and returns nothing; the label key is the enum member's name, so
        /// TypeButtonAction.actions reads the word "actions".
        /// </summary>
        private void AddBtn_Type_AtIndex(TypeButtonAction typeButton, int btnArrayIndex)
        {
            GetBtnArray(btnArrayIndex).SetActionType(typeButton);
            GetBtnArray(btnArrayIndex).SetName(MSG.GetWord(typeButton.ToString()), false, false);
        }
        /// <summary>
        /// Deactivates every slot except slot 0, which the caller has just filled; the hidden slots
        /// keep the action and label they had.
        /// </summary>
        private void RemoveAllOtherButtons()
        {
            for(int a = 1; a < btnArray.Length; a++)
            {
                if(GetBtnArray(a).gameObject.activeSelf)
                {
                    GetBtnArray(a).gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// From slot a to the end, each slot gets action nothing, an empty label and is
        /// deactivated; when a is already btnArray.Length nothing happens.
        /// </summary>
        private void CompleteEmptyButtons(int a)
        {
            for(int b = a; b < btnArray.Length; b++)
            {
                GetBtnArray(b).buttonAction = TypeButtonAction.nothing;
                GetBtnArray(b).SetName("", false, false);
                GetBtnArray(b).gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// True on an overvehicle, or in domeVoid or coreRoom; AddEntries_Carthage uses it to grey
        /// the arena, tower room and garage entries.
        /// </summary>
        private bool IsBlockedForRoomTravel()
        {
            return acc.guideOrV.vehicleProfile.IsOverV() || acc.guideOrV.carthageProfile.cPos == CarthagePos.domeVoid || acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom;
        }
        /// <summary>
        /// Chooses a single cancel button or the full action list by priority: a pending DNA repair
        /// or exchange, then a running retrieveData, increaseVehicleRegen or getMaterCode
        /// interface, then diary decryption, else the normal actions.
        /// </summary>
        private int AddEntries_Actions(int a)
        {
            LyokoGuerrier lw = LyokoGuerrier.GetByName(acc.guide.nom);

            // Both DNA cases write the same cancel entry into slot a. The hiding loop then starts
            // at slot 1, so the single button has to sit at slot 0, which is what
            // TextUpdateConfirmed passes. The loop leaves a at btnArray.Length.
            if(lw.dnaProtocols.repairReady || lw.dnaProtocols.exchangeReady)
            {
                if(lw.dnaProtocols.exchangeReady)
                {
                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("annulerV"), false, false, TypeButtonAction.DNA_CancelOperation);
                }
                else
                {
                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("annulerV"), false, false, TypeButtonAction.DNA_CancelOperation);
                }

                a = 1;
                for(; a < btnArray.Length; a++)
                {
                    if(GetBtnArray(a) == null)
                    {
                        Debug.LogError("textUpdate error: btnArray undefined " + acc.guide.nom);
                    }
                    if(GetBtnArray(a).gameObject.activeSelf)
                    {
                        GetBtnArray(a).gameObject.SetActive(false);
                    }
                }
            }
            else if(acc.guide.currentActionInterface == ActionInterface.retrieveData || acc.guide.currentActionInterface == ActionInterface.increaseVehicleRegen || acc.guide.currentActionInterface == ActionInterface.getMaterCode)
            {
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("annulerV"), false, false, TypeButtonAction.cancelAction);

                a = 1;
                for(; a < btnArray.Length; a++)
                {
                    if(GetBtnArray(a) == null)
                    {
                        Debug.LogError("textUpdate error: btnArray undefined " + acc.guide.nom);
                    }
                    if(GetBtnArray(a).gameObject.activeSelf)
                    {
                        GetBtnArray(a).gameObject.SetActive(false);
                    }
                }
            }
            else if(acc.guide.currentActionInterface == ActionInterface.decypherDiary)
            {
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("stopDecryptDiary"), false, false, TypeButtonAction.decypherDiaryCancel);

                a = 1;
                for(; a < btnArray.Length; a++)
                {
                    if(GetBtnArray(a) == null)
                    {
                        Debug.LogError("textUpdate error: btnArray undefined " + acc.guide.nom);
                    }
                    if(GetBtnArray(a).gameObject.activeSelf)
                    {
                        GetBtnArray(a).gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Overvehicles near guideOrV; only the first three can become mount buttons later
                // on.
                List<LyokoGuide> overv = LyokoGuideUtilities.GetAllLgProx(acc.guideOrV, LgTypes.Overv, Camp.NONE);

                // While guideOrV is in transition no entry is added, a is returned unchanged, and
                // the caller blanks every slot.
                if(!acc.guideOrV.IsInTransition())
                {
                    if(acc.guideOrV.inTour)
                    {
                        // At the top of a tower; t is the tower found from univID_accessibleTower
                        // and is assumed to exist.
                        if(acc.guideOrV.upTour)
                        {
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("descendreT"), false, false, TypeButtonAction.descendreTour);
                            a++;

                            Tour t = Tour.GetByUnivID(acc.guideOrV.univID_accessibleTower, null, false);

                            // The code buttons are only offered to the guide named "aelita".
                            if(acc.guideOrV.inTour && acc.guide.nom == "aelita")
                            {
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("codeLyoko"), false, false, TypeButtonAction.codeLyoko);
                                // codeLyoko is greyed when XANA regularly sends energy to this
                                // tower and the tower is not activated by XANA. Whether the
                                // replika or the normal energy target is checked depends on
                                // whether the tower's supercomputer is a replika.
                                GetBtnArray(a).SetGrey(t.GetSuperc().IsReplika() && Camps.xana.utils.sendEnergyReplikaRegularlyTo == t && !t.IsActivatedBy(Camp.XANA)
                                || !t.GetSuperc().IsReplika() && Camps.xana.utils.sendEnergyRegularlyTo == t && !t.IsActivatedBy(Camp.XANA));
                                a++;
                                // codeEarth appears only while the disc reader's current item is
                                // the inventory item named "cd_materAelita".
                                if(PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.currentItem.item == IFSCL.RealWorld.Inventory.InventoryItem.GetByName("cd_materAelita"))
                                {
                                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("codeEarth"), false, false, TypeButtonAction.codeEarth);
                                    a++;
                                }
                            }

                            // retrieveData is offered in passage towers and in replika
                            // territories; its second Init argument is true while that interface
                            // is already running, and it is greyed when IsThereUsingTowerInterface
                            // reports a user for t.
                            if(t.passage || t.GetTerritoire().tType == TerritoireType.replika || t.GetTerritoire().tType == TerritoireType.replika_carthage)
                            {
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("retrieveData"), acc.guide.currentActionInterface == ActionInterface.retrieveData, false, TypeButtonAction.retrieveData);
                                GetBtnArray(a).SetGrey(LyokoGuerrierUtils.IsThereUsingTowerInterface(t, lw));
                                a++;
                            }
                            // Passage towers also give aelita decypherDiary, once the diary has
                            // been uploaded. destroySector is offered unless destroySectorLocked
                            // is on: always in Story mode, and in other modes only when the
                            // aelitaLifeOnStartup option is 2 or more.
                            if(t.passage && acc.guideOrV.inTour && acc.guide.nom == "aelita")
                            {
                                if(VarG.otherData.taldalorDiaryUploaded == true)
                                {
                                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("decypherDiary"), acc.guide.currentActionInterface == ActionInterface.decypherDiary, false, TypeButtonAction.decypherDiary);
                                    GetBtnArray(a).SetGrey(LyokoGuerrierUtils.IsThereUsingTowerInterface(t, lw));
                                    a++;
                                }

                                if(!StoryConstantREF.GetByEnum(StoryConstantType.destroySectorLocked).IsOn())
                                {
                                    if(VarG.gameMode == GameMode.Story)
                                    {
                                        GetBtnArray(a).Init(acc, typeM, MSG.GetWord("destroySector"), false, false, TypeButtonAction.destroySector);
                                        GetBtnArray(a).SetGrey(LyokoGuerrierUtils.IsThereUsingTowerInterface(t, lw));
                                        a++;
                                    }
                                    else
                                    {
                                        if(LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue >= 2)
                                        {
                                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("destroySector"), false, false, TypeButtonAction.destroySector);
                                            GetBtnArray(a).SetGrey(LyokoGuerrierUtils.IsThereUsingTowerInterface(t, lw));
                                            a++;
                                        }
                                    }
                                }
                            }
                        }
                        else if(acc.guideOrV.objectif != null && acc.guideOrV.objectif.elementType == ElementTypes.LyokoGuide)
                        {
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("stopFollow2") + " " + acc.guideOrV.objectif.nomTraduit, false, false, TypeButtonAction.stopFollow);
                            a++;
                        }
                        else
                        {
                            // iPasTopOk is true on an overvehicle or while acc.guide rides a
                            // vehicle; it greys climbing the tower and the DNA exchange and
                            // analysis entries.
                            bool iPasTopOk = false;
                            if(acc.guideOrV.lgType == LgTypes.Overv || acc.guide.vehicleProfile.current != null)
                            {
                                iPasTopOk = true;
                            }
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("sortirT"), false, false, TypeButtonAction.sortirTour);
                            a++;
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("monterT"), false, false, TypeButtonAction.monterTour);
                            GetBtnArray(a).SetGrey(iPasTopOk);
                            a++;
                            // Sector change is offered only in passage towers, and is shown greyed
                            // while sectorChangeLocked is on.
                            if(Tour.GetByUnivID(acc.guideOrV.univID_accessibleTower, null, false).passage)
                            {
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("changeS"), false, false, TypeButtonAction.changeSector);
                                if(StoryConstantREF.GetByEnum(StoryConstantType.sectorChangeLocked).IsOn())
                                {
                                    GetBtnArray(a).SetGrey(true);
                                }
                                a++;
                            }
                            // Unless DNA actions are locked: exchange is hidden for aelita when
                            // aelitaEarthCodeNeeded_hasNoDNA is set. Analysis comes first; once
                            // analyzed, repairDNA appears for fusion, confusion or melange states
                            // and repairEarthCode for bugEarthCode.
                            if(!StoryConstantREF.GetByEnum(StoryConstantType.dnaActionsLocked).IsOn())
                            {
                                if(acc.guide.nom != "aelita" || !LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA)
                                {
                                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("exchangeDNA"), false, false, TypeButtonAction.exchangeDNA);
                                    GetBtnArray(a).SetGrey(iPasTopOk);
                                    a++;
                                }
                                if(!lw.dnaProtocols.analyzed)
                                {
                                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("analyzeDNA"), false, false, TypeButtonAction.analyzeDNA);
                                    GetBtnArray(a).SetGrey(iPasTopOk);
                                    a++;
                                }
                                else
                                {
                                    if(lw.dnaProtocols.GetState() == DnaModes.fusion || lw.dnaProtocols.GetState() == DnaModes.confusion || lw.dnaProtocols.GetState() == DnaModes.melange)
                                    {
                                        GetBtnArray(a).Init(acc, typeM, MSG.GetWord("repairDNA"), false, false, TypeButtonAction.repairDNA);
                                        a++;
                                    }
                                    if(lw.dnaProtocols.GetState() == DnaModes.bugEarthCode)
                                    {
                                        GetBtnArray(a).Init(acc, typeM, MSG.GetWord("repairEarthCode"), false, false, TypeButtonAction.repairEarthCode);
                                        a++;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside a tower the entries are added in this order: core room, south
                        // pole, tower entry, tunnel, Carthage interface, vehicle, then aelita's
                        // and odd's own entries. Each present entry takes the next slot.
                        if(acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom)
                        {
                            if(acc.guideOrV.vehicleProfile.IsOverV())
                            {
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("sortirC"), false, false, TypeButtonAction.sortirCore);
                                a++;
                            }
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("coreTeleporter"), false, false, TypeButtonAction.teleportFromCore);
                            // Inside this branch cPos is always coreRoom, so the teleporter is
                            // greyed only while on an overvehicle.
                            GetBtnArray(a).SetGrey(acc.guideOrV.carthageProfile.cPos != CarthagePos.coreRoom || acc.guideOrV.vehicleProfile.IsOverV());
                            a++;
                        }
                        if(acc.guideOrV.carthageProfile.cPos == CarthagePos.domeVoid)
                        {
                            if(acc.guideOrV.carthageProfile.HasElementProximity(VarG.carthageParam.southPole, 0))
                            {
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("entrerC"), false, false, TypeButtonAction.entrerCore);
                                a++;
                            }
                        }
                        if(acc.guideOrV.towerProfile.HasTowerProximity())
                        {
                            // A duplicated tower gets two entrerTour buttons labelled B then A;
                            // they share one action type and differ only in label and slot index.
                            if(Tour.GetByUnivID(acc.guideOrV.univID_accessibleTower, null, false).isDuplicated)
                            {
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("entrerT") + " B", false, false, TypeButtonAction.entrerTour);
                                a++;
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("entrerT") + " A", false, false, TypeButtonAction.entrerTour);
                                a++;
                            }
                            else
                            {
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("entrerT"), false, false, TypeButtonAction.entrerTour);
                                a++;
                            }
                        }
                        // HasTunnelProximity returns the nearby tunnel or null; the entry is
                        // greyed unless that tunnel is Open and carthage has status created.
                        if(acc.guideOrV.carthageProfile.cPos == CarthagePos.domeVoid && acc.guideOrV.carthageProfile.HasTunnelProximity() != null)
                        {
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("useTunnel"), false, false, TypeButtonAction.useTunnel);
                            GetBtnArray(a).SetGrey(acc.guideOrV.carthageProfile.HasTunnelProximity().openCloseStatus != OpenCloseStatus.Open || !(VarG.carthage.GetStatus() == VirtualBuildStatus.created));
                            a++;
                        }
                        // The current Carthage interface user gets four entries, exit first. Any
                        // other guide near the interface gets one entry, greyed while someone else
                        // uses it or while carthage is not created.
                        if(acc.guideOrV == TerritoireCarthage.carthageInterfaceUser)
                        {
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("stopInterface"), false, false, TypeButtonAction.exitInterface);
                            a++;
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("retrieveData"), false, false, TypeButtonAction.retrieveData);
                            a++;
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("recompileOverV"), false, false, TypeButtonAction.increaseVehiclesRegen);
                            a++;
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("getMaterCode"), false, false, TypeButtonAction.getMaterCode);
                            a++;
                        }
                        else if(acc.guideOrV.carthageProfile.HasInterfaceProximity())
                        {
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("useInterface"), false, false, TypeButtonAction.approachInterface);
                            GetBtnArray(a).SetGrey((TerritoireCarthage.carthageInterfaceUser != null) || !(VarG.carthage.GetStatus() == VirtualBuildStatus.created));
                            a++;
                        }
                        // A guide already on a vehicle is offered only to dismount it. Otherwise,
                        // unless it is the interface user, each of the first three nearby
                        // overvehicles becomes a mount button.
                        if(acc.guide.vehicleProfile.current)
                        {
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("descendre") + " " + acc.guide.vehicleProfile.current.nomTraduit, false, false, TypeButtonAction.descendreOverV);
                            a++;
                        }
                        else if(acc.guideOrV != TerritoireCarthage.carthageInterfaceUser)
                        {
                            if(overv.Count >= 1)
                            {
                                // Names that GetTypeButtonVehicle does not know give action
                                // nothing, and such vehicles take no slot. For example,
                                // overvehicles [overwing, unknown] give one mount button, not two.
                                TypeButtonAction type = GetTypeButtonVehicle(overv[0].nom.ToLower());
                                if(type != TypeButtonAction.nothing)
                                {
                                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("monter") + " " + overv[0].nomTraduit, false, false, type);
                                    a++;
                                }
                            }
                            if(overv.Count >= 2)
                            {
                                TypeButtonAction type = GetTypeButtonVehicle(overv[1].nom.ToLower());
                                if(type != TypeButtonAction.nothing)
                                {
                                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("monter") + " " + overv[1].nomTraduit, false, false, type);
                                    a++;
                                }
                            }
                            if(overv.Count >= 3)
                            {
                                TypeButtonAction type = GetTypeButtonVehicle(overv[2].nom.ToLower());
                                if(type != TypeButtonAction.nothing)
                                {
                                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("monter") + " " + overv[2].nomTraduit, false, false, type);
                                    a++;
                                }
                            }
                        }
                        if(acc.guide.nom == "aelita")
                        {
                            // selfClone needs PrgClonageLG installed and is greyed when a clone
                            // already exists (status not notCreated), on carthage, in a tower or
                            // in transition.
                            if(ProgramsF.GetA_SC<PrgClonageLG>().installed)
                            {
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("cloneDoCreate"), false, false, TypeButtonAction.selfClone);
                                GetBtnArray(a).SetGrey(ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SC).cloneStatus != VirtualBuildStatus.notCreated ||
                                    acc.guideOrV.territoire == VarG.carthage ||
                                    acc.guideOrV.inTour || acc.guideOrV.IsInTransition());
                                a++;
                            }
                            // guardianClone needs a captured warrior, a guide named "gardien" and
                            // guideOrV in that guide's territory. Unlike selfClone, it is hidden
                            // rather than greyed when a clone exists, on carthage, in a tower or
                            // in transition.
                            if(VarG.gardienFonction.capturedLw != null
                                && IFSCL.VirtualWorld.LyokoGuide.GetByName("gardien") != null
                                && (VarG.gardienFonction.capturedLw == null || (acc.guideOrV.GetTerritoire() == LyokoGuide.GetByName("gardien").GetTerritoire()))
                                )
                            {
                                if(ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SC).cloneStatus == VirtualBuildStatus.notCreated
                                    && acc.guideOrV.territoire != VarG.carthage
                                    && !acc.guideOrV.inTour
                                    && !acc.guideOrV.IsInTransition())
                                {
                                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord("cloneForGuardian"), false, false, TypeButtonAction.guardianClone);
                                    a++;
                                }
                            }
                            // sensePulsations is offered in Story mode from chapter id 2 onward.
                            if(VarG.gameMode == GameMode.Story
                                && ChapterManager.currentChapter != null
                                && ChapterManager.currentChapter.id >= 2)
                            {
                                GetBtnArray(a).Init(acc, typeM, MSG.GetWord("sensePulsations"), false, false, TypeButtonAction.sensePulsations);
                                a++;
                            }
                        }
                        if(acc.guide.nom == "odd")
                        {
                            GetBtnArray(a).Init(acc, typeM, MSG.GetWord("reloadAP"), false, false, TypeButtonAction.reloadAP);
                            a++;
                        }
                    }
                }
            }

            // The next free slot; TextUpdateConfirmed blanks everything from here with
            // CompleteEmptyButtons.
            return a;
        }
        /// <summary>
        /// Public refresh of the labels; it does nothing while the component is inactive or
        /// disabled, or while there is no guide or the guide's name is empty.
        /// </summary>
        public void TextUpdate()
        {
            if(!isActiveAndEnabled) return;
            if(acc.guide == null || acc.guide.nom == "")
            {
                return;
            }

            // Rebuilds only outside battle, or while waiting for a battle turn; during an active
            // battle turn the buttons keep their previous content.
            if(!acc.guide.battleProfile.inBattle || acc.guide.battleProfile.attendsBattleTurn)
            {
                // Being in a pod comes first: in the Skidbladnir garage or outside carthage, only
                // exitPod is shown at slot 0 and every other slot is hidden.
                if(acc.guideOrV.carthageProfile.cPos == CarthagePos.garageSkid && acc.guideOrV.skidPodProfile.HasCurrentPod())
                {
                    GetBtnArray(0).Init(acc, typeM, MSG.GetWord("exitPod"), false, false, TypeButtonAction.exitPod);
                    RemoveAllOtherButtons();
                }
                else if(acc.guideOrV.GetTerritoire() != VarG.carthage && acc.guideOrV.skidPodProfile.HasCurrentPod())
                {
                    GetBtnArray(0).Init(acc, typeM, MSG.GetWord("exitPod"), false, false, TypeButtonAction.exitPod);
                    RemoveAllOtherButtons();
                }
                else
                {
                    TextUpdateConfirmed();
                }
            }
        }

        private void TextUpdateConfirmed()
        {
            // The maze menu needs at least two slots and always puts the actions entry at slot 1;
            // no other branch of this method writes to a maze menu.
            if(typeM == TypeMenu.maze)
            {
                if(btnArray.Length < 2) { throw new Exception("missing btnCom for LW being in maze"); }
                AddBtn_Type_AtIndex(TypeButtonAction.actions, 1);
            }

            LyokoGuerrier lw = LyokoGuerrier.GetByName(acc.guide.nom);

            if(typeM == TypeMenu.principal)
            {
                // A principal menu without buttons is a setup error: it is logged, then thrown.
                if(btnArray.Length == 0)
                {
                    Debug.LogError("missing btnCom in list");
                    throw new Exception("missing btnCom in list");
                }
                // A passenger sees only the dismount entry at slot 0; all other slots are hidden.
                if(acc.guide.vehicleProfile.IsPassenger())
                {
                    GetBtnArray(0).Init(acc, typeM, MSG.GetWord ("descendre") + " " + acc.guide.vehicleProfile.current.nomTraduit, false, false, TypeButtonAction.descendreOverV);
                    for(int a = 1; a < btnArray.Length; a++)
                    {
                        if(GetBtnArray(a) == null)
                        {
                            Debug.LogError("textUpdate error: btnArray undefined " + acc.guide.nom);
                        }
                        if(GetBtnArray(a).gameObject.activeSelf)
                        {
                            GetBtnArray(a).gameObject.SetActive(false);
                        }
                    }

                }
                else if(acc.guide.vehicleProfile.IsDriver() && !acc.guideOrV.rvoController.HasGravity())
                {
                    GetBtnArray(0).Init(acc, typeM, MSG.GetWord ("backUpVehicle"), false, false, TypeButtonAction.remonterSurface);
                    RemoveAllOtherButtons();
                }
                else
                {
                    // The normal order is: slot 0 places or maze entry, then follow warriors,
                    // follow monsters, follow overvehicles if installed, actions, then pods when
                    // allowed. With everything available, slots 0 to 5 are filled in that order.
                    int a = 0;

                    a = AddBtn_Emplacements_ClassicAndCarthage(a);

                    // In the arena while the maze is unresolved, the follow buttons are replaced
                    // by two hidden slots. That way actions still lands at slot 3: the places
                    // entry takes slot 0, slots 1 and 2 are hidden, and a becomes 3.
                    if(acc.guideOrV.carthageProfile.cPos != CarthagePos.arena || acc.guideOrV.territoire.GetMaze().statusM == IFSCL.VirtualWorld.MazeStatus.resolved_OR_Disabled)
                    {
                        a = AddBtn_FollowLG(a);


                        a = AddBtn_FollowMonsters(a);

                        a = AddBtn_FollowOverv(a);
                    }
                    else
                    {
                        if(GetBtnArray(a).gameObject.activeSelf)
                        {
                            GetBtnArray(a).gameObject.SetActive(false);
                        }
                        a++;
                        if(GetBtnArray(a).gameObject.activeSelf)
                        {
                            GetBtnArray(a).gameObject.SetActive(false);
                        }
                        a++;
                    }



                    a = AddBtn_Actions(a);
                    if(CanShowPodsMenu())
                    {
                        a = AddBtn_Pods(a);
                    }

                    // The remaining slots get action nothing and an empty label, but unlike
                    // CompleteEmptyButtons they are not deactivated.
                    while(a < btnArray.Length)
                    {
                        GetBtnArray(a).SetActionType(TypeButtonAction.nothing);
                        GetBtnArray(a).SetName("", false, false);
                        a++;
                    }
                }
            }
            // Secondary menus are filled by the helper that matches acc.graph.secondaryMenu, each
            // starting from slot 0.
            if(typeM == TypeMenu.secondaire || typeM == TypeMenu.secondaireD)
            {
                int a = 0;

                if(typeM == TypeMenu.secondaire || typeM == TypeMenu.secondaireD)
                {
                    if(acc.graph.secondaryMenu == SecondaryMenu.podsMenu)
                    {
                        a = AddEntries_Pods(a);
                    }
                    if(acc.graph.secondaryMenu == SecondaryMenu.lyokowarriors || acc.graph.secondaryMenu == SecondaryMenu.monsters || acc.graph.secondaryMenu == SecondaryMenu.overvehicules)
                    {
                        a = AddEntries_LW_Monsters_Overv(a);
                    }
                    if(acc.graph.secondaryMenu == SecondaryMenu.actions)
                    {
                        a = AddEntries_Actions(a);
                    }

                }
                // The places list exists only for secondaireD. On carthage with the maze
                // unresolved, a guide in the arena or maze gets all slots blanked; otherwise
                // carthage shows its rooms and other territories list their places.
                if(typeM == TypeMenu.secondaireD && acc.graph.secondaryMenu == SecondaryMenu.emplacement)
                {
                    if(acc.guideOrV.GetTerritoire() == VarG.carthage)
                    {
                        if(acc.guideOrV.territoire.GetMaze().statusM != IFSCL.VirtualWorld.MazeStatus.resolved_OR_Disabled)
                        {
                            if(acc.guideOrV.carthageProfile.cPos == CarthagePos.arena
                                || acc.guideOrV.carthageProfile.cPos == CarthagePos.maze)
                            {
                                CompleteEmptyButtons(a); return;
                            }
                        }

                        a = AddEntries_Carthage(a);
                    }
                    else
                    {
                        a = AddEntries_Emplacements(a);
                    }
                }
                // Blanks what the helpers left; after helpers that return btnArray.Length this
                // does nothing.
                CompleteEmptyButtons(a);
            }
        }

        /// <summary>
        /// Always uses one slot and labels it with the followed guide's name when the objective is
        /// a monster LyokoGuide, otherwise with the generic monsters label.
        /// </summary>
        private int AddBtn_FollowMonsters(int a)
        {
            GetBtnArray(a).SetActionType(TypeButtonAction.monstres);
            if(acc.guideOrV.objectif != null && acc.guideOrV.objectif.elementType == ElementTypes.LyokoGuide)
            {
                LyokoGuide guide = (LyokoGuide)acc.guideOrV.objectif;
                if(guide.lgType == LgTypes.Monstre)
                {
                    GetBtnArray(a).SetName(guide.nomTraduit, true, false);
                }
                else
                {
                    GetBtnArray(a).SetName(MSG.GetWord("monstres"), false, false);
                }
            }
            else
            {
                GetBtnArray(a).SetName(MSG.GetWord("monstres"), false, false);
            }
            a++;
            return a;
        }

        /// <summary>
        /// Slot a stands for listeEmplacements[a] of guideOrV's territory. Locked places deactivate
        /// their slot rather than closing the gap, so slot and list index stay the same.
        /// </summary>
        private int AddEntries_Emplacements(int a)
        {
            a = 0; // iterator must restart
            for(; a < btnArray.Length; a++)
            {
                if(a < acc.guideOrV.GetTerritoire().listeEmplacements.Count)
                {
                    if(acc.guideOrV.GetTerritoire().listeEmplacements[a].elementType == ElementTypes.emplacementLocked)
                    {
                        GetBtnArray(a).gameObject.SetActive(false);
                    }
                    else
                    {
                        GetBtnArray(a).SetActionType(TypeButtonAction.moveAction);
                        if(!GetBtnArray(a).gameObject.activeSelf)
                        {
                            GetBtnArray(a).gameObject.SetActive(true);
                        }
                        GetBtnArray(a).SetName(acc.guideOrV.GetTerritoire().listeEmplacements[a].nomTraduit, false, false);
                        // Tower entries take a gauge colour from the tower's activation and its
                        // fog-of-war state; all other places use the normal text colour.
                        if(acc.guideOrV.GetTerritoire().listeEmplacements[a].elementType == ElementTypes.Tour)
                        {
                            Tour t = acc.guideOrV.GetTerritoire().listeEmplacements[a].GetComponent<Tour>();
                            GetBtnArray(a).SetColorGauge_ByActivation(t.activation, t.fow.IsFowEnabled());
                        }
                        else
                        {
                            GetBtnArray(a).SetTxtColorNormal();
                        }
                    }

                }
            }
            // The loop has no break, so the return value is always btnArray.Length; slots past the
            // places list are left as they were.
            return a;
        }

        /// <summary>
        /// Matches the internal vehicle name or the result of MSG.GetName for it, and gives action
        /// nothing for anything else. Callers pass a lower-cased nom, so the internal name matches
        /// only in lower case.
        /// </summary>
        private TypeButtonAction GetTypeButtonVehicle(string _nom)
        {
            if(_nom == "overbike" || _nom == MSG.GetName("overbike")) { return TypeButtonAction.monterOverbike; }
            if(_nom == "overwing" || _nom == MSG.GetName("overwing")) { return TypeButtonAction.monterOverwing; }
            if(_nom == "overboard" || _nom == MSG.GetName("overboard")) { return TypeButtonAction.monterOverboard; }
            return TypeButtonAction.nothing;
        }

        //-------------------------------- Interactions -------------------------------------
        public void OnMouseUp()
        {
            // Releasing the mouse closes an open secondary menu, except while guideOrV is inside a
            // tower.
            if(acc.graph.secondaryMenu != SecondaryMenu.none && !acc.guideOrV.inTour)
            {
                acc.QuitMenuSecondaire();
            }
        }

        public void OnMouseExit()
        {
            // Leaving the panel also closes a secondary menu, but not while in a pod, inside a
            // tower, or while acc.guide is the Carthage interface user.
            if(acc.graph.secondaryMenu != SecondaryMenu.none && !acc.guideOrV.skidPodProfile.HasCurrentPod() && !acc.guideOrV.inTour && acc.guide != TerritoireCarthage.carthageInterfaceUser)
            {
                acc.QuitMenuSecondaire();
            }
        }

        /// <summary>
        /// Completion callback of the slide-in tween in Show, so clicks are only accepted once the
        /// panel is in place.
        /// </summary>
        private void SetInteractable()
        {
            cg.interactable = true;
            cg.blocksRaycasts = true;
        }

        /// <summary>
        /// Sets acc.graph.secondaryMenu each time it is called, but rebuilds and animates only when
        /// the panel is inactive; a panel already shown keeps its buttons until TextUpdate is
        /// called.
        /// </summary>
        public void Show(bool direct, SecondaryMenu secondaryMenu)
        {
            acc.graph.HideDescription();

            // With Time.timeScale at 0, DOTween's default time-scaled tweens would not move, so
            // the panel is shown at once instead.
            if(!direct && Time.timeScale == 0) { direct = true; }

            if(typeM == TypeMenu.principal || typeM == TypeMenu.maze)
            {
                // The principal and maze menus always clear the secondary menu state; the other
                // menus record the secondaryMenu argument.
                acc.graph.secondaryMenu = SecondaryMenu.none;
                DebugLogList.LogComCard("SET acc.graph.secondaryMenu TO NONE");
            }
            else
            {
                acc.graph.secondaryMenu = secondaryMenu;
                DebugLogList.LogComCard("SET acc.graph.secondaryMenu TO " + typeM.ToString() + " | " + secondaryMenu.ToString());
            }

            if(gameObject.activeSelf == false)
            {
                gameObject.SetActive(true);

                // Kills any tween still running on the Image or RectTransform, such as a Hide in
                // progress, so it cannot override the new fill and position.
                DOTween.Kill(GetComponent<Image>());
                DOTween.Kill(GetComponent<RectTransform>());
                if(direct)
                {
                    GetComponent<Image>().fillAmount = 1;
                    GetComponent<RectTransform>().anchoredPosition = moveCRD;

                    cg.interactable = true;
                    cg.blocksRaycasts = true;
                }
                else
                {
                    // Starts at baseCRD, then fills the Image and slides to moveCRD over
                    // PrgComCarte.menuAnimSpeed, with snapping to whole units; clicks are enabled
                    // in SetInteractable when the slide ends.
                    GetComponent<RectTransform>().anchoredPosition = baseCRD;
                    GetComponent<Image>().DOFillAmount(1, PrgComCarte.menuAnimSpeed).SetEase(Ease.InOutSine);
                    GetComponent<RectTransform>().DOAnchorPos(moveCRD, PrgComCarte.menuAnimSpeed, true).SetEase(Ease.InOutSine).OnComplete(SetInteractable);
                }

                // Every slot is cleared and hidden and its inner btn object is switched on before
                // TextUpdate refills the entries for the current state.
                foreach(BtnCom btn in btnArray)
                {
                    btn.SetName("", false, false);
                    btn.gameObject.SetActive(false);
                    btn.btn.SetActive(true);
                }

                TextUpdate();
            } 
        }

        /// <summary>
        /// Does nothing when the panel is already inactive; clicks are disabled at once, before any
        /// animation.
        /// </summary>
        public void Hide(bool direct = false)
        {
            if(gameObject.activeSelf)
            {
                if(!direct && Time.timeScale == 0) { direct = true; }

                // Only secondary menus reset acc.graph.secondaryMenu; hiding the principal or maze
                // menu leaves it as it is.
                if(typeM != TypeMenu.principal && typeM != TypeMenu.maze)
                {
                    acc.graph.secondaryMenu = SecondaryMenu.none;
                }

                cg.interactable = false;
                cg.blocksRaycasts = false;

                // Unlike Show, the inner btn objects are switched off and every action is reset to
                // nothing, so a hidden menu keeps no action.
                foreach(BtnCom btn in btnArray)
                {
                    btn.SetName("", false, false);
                    btn.gameObject.SetActive(false);
                    btn.btn.SetActive(false);
                    btn.buttonAction = TypeButtonAction.nothing;
                }

                // Uses Unity's object-to-bool test, so a missing or destroyed guideOrV falls back
                // to the log line without a name.
                if(acc.guideOrV)
                {
                    DebugLogList.LogComCard(acc.guideOrV.nom + " desaffichageMenu " + typeM.ToString());
                }
                else
                {
                    DebugLogList.LogComCard("desaffichageMenu " + typeM.ToString());
                }

                DOTween.Kill(GetComponent<Image>());
                DOTween.Kill(GetComponent<RectTransform>());
                // A direct hide, or a hide while paused, empties the fill and deactivates the
                // panel at once with no tween.
                if(direct)
                {
                    GetComponent<Image>().fillAmount = 0;
                    gameObject.SetActive(false);
                    return;
                }

                gameObject.SetActive(true);
                GetComponent<Image>().DOFillAmount(0, PrgComCarte.menuAnimSpeed).SetEase(Ease.InOutSine);
                // Animated hide: the fill drains and the panel slides back to baseCRD, and it is
                // deactivated only when the slide ends.
                GetComponent<RectTransform>().DOAnchorPos(baseCRD, PrgComCarte.menuAnimSpeed, true).SetEase(Ease.InOutSine).OnComplete(() => gameObject.SetActive(false));
            }
        }

        /// <summary>
        /// Lists carthage rooms from slot a and always reserves the last slot for the actions
        /// entry; the returned value is always btnArray.Length.
        /// </summary>
        private int AddEntries_Carthage(int a)
        {
            if(GetBtnArray(a).gameObject.activeSelf == false)
            {
                GetBtnArray(a).gameObject.SetActive(true);
            }
            GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("arena"), false, false, TypeButtonAction.goToArena);
            GetBtnArray(a).SetGrey(IsBlockedForRoomTravel());
            a++;

            if(GetBtnArray(a).gameObject.activeSelf == false)
            {
                GetBtnArray(a).gameObject.SetActive(true);
            }
            // Uses the territory's first tower, so carthage must have at least one entry in
            // towerList; the entry is coloured by that tower's activation and fog state.
            GetBtnArray(a).Init(acc, typeM, acc.guideOrV.GetTerritoire().towerList[0].nomTraduit, false, false, TypeButtonAction.goToTowerRoom);
            Tour tower1 = acc.guideOrV.GetTerritoire().towerList[0];
            GetBtnArray(a).SetColorGauge_ByActivation(tower1.activation, tower1.fow.IsFowEnabled());
            GetBtnArray(a).SetGrey(IsBlockedForRoomTravel());
            a++;

            // The garage entry is omitted in the core room and when the garage is not created.
            if(acc.guideOrV.carthageProfile.cPos != CarthagePos.coreRoom)
            {
                if(VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                {
                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("garageSkid"), false, false, TypeButtonAction.goToGarage);
                    GetBtnArray(a).SetGrey(IsBlockedForRoomTravel());
                    a++;
                }
            }


            GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("domeBridge"), false, false, TypeButtonAction.goToDomeBridge);
            GetBtnArray(a).SetGrey(acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom);
            a++;

            GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("domeVoid"), false, false, TypeButtonAction.goToDomeVoid);
            // domeVoid and the sector destinations below need an overvehicle, and are greyed in
            // the core room.
            GetBtnArray(a).SetGrey(!acc.guideOrV.vehicleProfile.IsOverV() || acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom);
            a++;

            // Tunnels and the south pole are not offered from the garage or the core room. The
            // four sector tunnels also need the guide away from south level, the tower room and
            // the arena.
            if(acc.guideOrV.carthageProfile.cPos != CarthagePos.garageSkid && acc.guideOrV.carthageProfile.cPos != CarthagePos.coreRoom)
            {
                if(!acc.guideOrV.carthageProfile.IsAtSouthLevel() && acc.guideOrV.carthageProfile.cPos != CarthagePos.towerRoom && acc.guideOrV.carthageProfile.cPos != CarthagePos.arena)
                {
                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("tunnelSectorShort") + " - " + VarG.montagne.GetTranslatedName(), false, false, TypeButtonAction.goToTunnelMontagne);
                    GetBtnArray(a).SetGrey(!acc.guideOrV.vehicleProfile.IsOverV() || acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom);
                    a++;

                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("tunnelSectorShort") + " - " + VarG.foret.GetTranslatedName(), false, false, TypeButtonAction.goToTunnelForet);
                    GetBtnArray(a).SetGrey(!acc.guideOrV.vehicleProfile.IsOverV() || acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom);
                    a++;

                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("tunnelSectorShort") + " - " + VarG.desert.GetTranslatedName(), false, false, TypeButtonAction.goToTunnelDesert);
                    GetBtnArray(a).SetGrey(!acc.guideOrV.vehicleProfile.IsOverV() || acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom);
                    a++;

                    GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("tunnelSectorShort") + " - " + VarG.banquise.GetTranslatedName(), false, false, TypeButtonAction.goToTunnelBanquise);
                    GetBtnArray(a).SetGrey(!acc.guideOrV.vehicleProfile.IsOverV() || acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom);
                    a++;


                }
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("southPole"), false, false, TypeButtonAction.goToSouthPole);
                GetBtnArray(a).SetGrey(!acc.guideOrV.vehicleProfile.IsOverV() || acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom);
                a++;

            }

            // From the garage the only extra entry is the pods entrance, and coreDown is left out.
            // In the core room, coreLyoko (greyed on an overvehicle) comes before coreDown, which
            // is greyed everywhere except the core room.
            if(acc.guideOrV.carthageProfile.cPos == CarthagePos.garageSkid)
            {

                GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("goToPodsEntrance"), false, false, TypeButtonAction.goToPodsEntrance);
                GetBtnArray(a).SetGrey(acc.guideOrV.carthageProfile.cPos != CarthagePos.garageSkid);
                a++;
            }

            if(acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom)
            {
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("coreLyoko"), false, false, TypeButtonAction.goToCoreUp);
                GetBtnArray(a).SetGrey(acc.guideOrV.carthageProfile.cPos != CarthagePos.coreRoom || acc.guideOrV.vehicleProfile.IsOverV());
                a++;
            }

            if(acc.guideOrV.carthageProfile.cPos != CarthagePos.garageSkid)
            {
                GetBtnArray(a).Init(acc, typeM, MSG.GetWord ("coreDown"), false, false, TypeButtonAction.goToCoreDown);
                GetBtnArray(a).SetGrey(acc.guideOrV.carthageProfile.cPos != CarthagePos.coreRoom);
                a++;
            }

            // For example, on domeBridge on an overvehicle, away from south level, with the garage
            // created: eleven entries fill slots 0 to 10. With 13 slots, slot 11 is blanked and
            // slot 12 becomes actions. If the entries already fill every slot, the loop does not
            // run and no actions entry appears.
            for(int c = a; c < btnArray.Length; c++)
            {
                if(btnArray.Length - c == 1)
                { // last available slot
                    GetBtnArray(c).gameObject.SetActive(true);
                    GetBtnArray(c).SetActionType(TypeButtonAction.actions);
                    GetBtnArray(c).SetName(MSG.GetWord ("actions"), false, false);
                    a = btnArray.Length;
                }else
                {
                    GetBtnArray(c).buttonAction = TypeButtonAction.nothing;
                    GetBtnArray(c).SetName("", false, false);
                    GetBtnArray(c).gameObject.SetActive(false);
                }
            }

            return a;
        }

        /// <summary>
        /// Fills exactly one slot, the first button of the principal menu, except on the early exit
        /// below.
        /// </summary>
        private int AddBtn_Emplacements_ClassicAndCarthage(int a)
        {
            // A guide with a Carthage position outside carthage is reported through
            // AffCriticalInfo, and a comes back unchanged, so the next helper writes into the same
            // slot.
            if(acc.guideOrV.carthageProfile.cPos != CarthagePos.nothing && acc.guideOrV.GetTerritoire() != VarG.carthage)
            {
                MSG.AffCriticalInfo(acc.guideOrV.nomTraduit + " has CarthagePos = " + acc.guideOrV.carthageProfile.cPos.ToString() + " whereas not in Carthage");
                return a;
            }


            // In the arena with the maze unresolved, the slot offers maze entry instead. It is
            // greyed while the maze is closing unresolved, or while the territory is not created.
            if(acc.guideOrV.carthageProfile.cPos == CarthagePos.arena && acc.guideOrV.territoire.GetMaze().statusM != MazeStatus.resolved_OR_Disabled)
            {
                GetBtnArray(a).SetActionType(TypeButtonAction.entrerLabyrinthe);
                GetBtnArray(a).SetName(MSG.GetWord ("entrerL"), false, false);
                GetBtnArray(a).SetGrey(acc.guideOrV.GetTerritoire().GetMaze().statusM == MazeStatus.closing_Unresolved || !(acc.guideOrV.GetTerritoire().GetStatus() == VirtualBuildStatus.created));
            }
            else
            {
                // Otherwise the slot opens the places menu and, when guideOrV has an objective of
                // a listed type, shows that objective's name with SetName's second argument true.
                GetBtnArray(a).SetActionType(TypeButtonAction.emplacements);
                if(acc.guideOrV.objectif != null)
                {
                    ElementTypes et = acc.guideOrV.objectif.elementType;

                    switch(et)
                    {
                        case ElementTypes.Tour:
                            {
                                // A tower objective reached from the carthage core room or
                                // domeVoid is named with SetName's third argument true.
                                bool greyPlus = false;
                                if(acc.guideOrV.GetTerritoire() == VarG.carthage)
                                {
                                    if(acc.guideOrV.carthageProfile.cPos == CarthagePos.coreRoom || acc.guideOrV.carthageProfile.cPos == CarthagePos.domeVoid)
                                    {
                                        greyPlus = true;
                                    }
                                }
                                GetBtnArray(a).SetName(acc.guideOrV.objectif.nomTraduit, true, greyPlus);
                                break;
                            }
                        case ElementTypes.tourRoom:
                            {
                                // A tower room objective gets an empty label while
                                // sectorLimitsLocked is on.
                                if(StoryConstantList.GetREF(StoryConstantType.sectorLimitsLocked).IsOn())
                                {
                                    GetBtnArray(a).SetName("", false, true);
                                }
                                else
                                {
                                    GetBtnArray(a).SetName(acc.guideOrV.objectif.nomTraduit, true, false);
                                }

                                break;
                            }
                        case ElementTypes.city:
                        case ElementTypes.mesa:
                        case ElementTypes.monument:
                        case ElementTypes.maison:
                        case ElementTypes.pickaxeModule:
                        case ElementTypes.replikaFactory:
                        case ElementTypes.replika:
                        case ElementTypes.replikaExplorationScreen:
                        case ElementTypes.portique:
                        case ElementTypes.hintou:
                        case ElementTypes.lyokoWarrior:
                        case ElementTypes.monster:
                        case ElementTypes.overvehicule:
                        case ElementTypes.seaVehicle:
                            GetBtnArray(a).SetName(acc.guideOrV.objectif.nomTraduit, true, false);
                            break;
                        // Any other objective type, or no objective, shows the generic places
                        // label.
                        default:
                            GetBtnArray(a).SetName(MSG.GetWord("emplacements"), false, false);
                            break;
                    }
                }
                else
                {
                    GetBtnArray(a).SetName(MSG.GetWord("emplacements"), false, false);
                }
            }
            a++;

            return a;
        }
    }
}
