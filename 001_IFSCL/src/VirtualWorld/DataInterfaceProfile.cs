/*
 * Handles a guide's use of a data interface, either inside a tower or at the Carthage bridge.
 * AgirInterface picks the matching view and data interface from the guide's state. It checks the
 * requested action against view ownership, tower state and character conditions, then records it
 * in currentAction and starts it on the view. ApproachInterfaceSuite moves the guide to the
 * Carthage interface and hands over in ApproachInterfaceEnd. CancelAction and ReculerInterface
 * undo the use, and ReculerInterfaceEnd restores movement once the Carthage move back finishes.
 * The guide reference must be set by the constructor or Setup before any of these run.
 */
using System;
using System.Linq;

using JetBrains.Annotations;
using UnityEngine;

using DG.Tweening;

using IFSCL.Programs.VPack;

namespace IFSCL.VirtualWorld
{
    public class DataInterfaceProfile : MonoBehaviour
    {
        #region Main
        /// <summary>
        /// Guide whose interface use this profile drives; every method dereferences it, so it must
        /// be assigned first.
        /// </summary>
        private LyokoGuide _lyokoGuide;
        /// <summary>
        /// Set by AgirInterface from the tower or Carthage, cleared to null by ReculerInterface and
        /// ReculerInterfaceEnd; HasCurrentDataInterface reports whether it is set.
        /// </summary>
        public DataInterface currentDataInterface;
        /// <summary>
        /// Last action started; ActionInterface.none together with a null currentDataInterface is
        /// the state in which CancelAction does nothing.
        /// </summary>
        public ActionInterface currentAction;

        public DataInterfaceProfile(LyokoGuide lyokoGuide)
        {
            _lyokoGuide = lyokoGuide;
        }
        #endregion


        /// <summary>
        /// Entry point for every interface action. The guide's inTour flag selects either the tower
        /// view with the accessible tower's data interface, or the Carthage view with the Carthage
        /// data interface; both are resolved again on each call, so currentDataInterface always
        /// follows the guide's current location.
        /// </summary>
        public void AgirInterface(ActionInterface _action)
        {
            Debug.Log("AgirInterface " + _action.ToString(), gameObject);

            IDataInterfaceView dataInterfaceView;

            //Definir current interface
            if (_lyokoGuide.inTour) //cas Tour
            {
                dataInterfaceView = ProgramsBridge.towerDataInterfaceScView();
                //On récupère la data interface de la tour accessible
                Tour accessTour =
                    Tour.GetByUnivID(_lyokoGuide.univID_accessibleTower, dnaMode: false);
                // Stops here if no tower matches UnivIDAccessibleTower, because the -1 check only
                // happens further down.
                if (accessTour == null)
                {
                    Debug.LogError("actionInterfaceCalled without tower ID registered");
                    return;
                }
                currentDataInterface = accessTour.dataInterface;
            }
            else //il se trouve à Carthage
            {
                dataInterfaceView = ProgramsBridge.carthageDataInterfaceScView();
                currentDataInterface = VarG.carthageParam.dataInterface;
            }

            //Si action n'est lancé depuis l'appel des Cells non héros, mais que user registered ne correspond pas
            if (_action == ActionInterface.accesVInterface)
            {
                // Access is refused only when a different guide holds the view; the same guide
                // calling again simply re-registers and re-executes it.
                if (dataInterfaceView.IsInUse() && dataInterfaceView.currentUser != _lyokoGuide)
                {
                    ProgramsBridge.anomalyExecuteCompositeStr2?.Invoke(VarG.twoPointsIndispo +
                                                                       MSG.GetAnomaly(
                                                                           AnomalyString.linkOccuped
                                                                               .ToString()), string.Empty,
                        OSTarget.SC);
                    return;
                }
                
                // The user and data interface are set before Execution so the view opens already
                // bound to this guide and interface.
                dataInterfaceView.SetCurrentUser(_lyokoGuide);
                dataInterfaceView.SetDataInterface(currentDataInterface);
                dataInterfaceView.Execution(true);
                return;
            }
            else if (_action == ActionInterface.none)
            {
                // none means the interface has nothing to offer, so only a message is shown.
                MSG.AffSentence_OnCurrent("noDataToRetrieve");
                return;
            }
            else if (_action != ActionInterface.destroy_sectorStructure && _action != ActionInterface.retrieve_vpackData)
            {
                // Every other action except sector destruction and vpack retrieval needs this
                // guide to be the view's registered user; otherwise the call returns silently
                // without any message.
                if (dataInterfaceView.currentUser != _lyokoGuide)
                {
                    return;
                }
            }

            // Inside a tower the tower is fetched again so actions on a tower whose IsKo reports
            // true are refused with a message before the switch.
            if (_lyokoGuide.inTour)
            {
                if (_lyokoGuide.univID_accessibleTower == -1)
                {
                    Debug.LogError("actionInterfaceCalled without tower ID registered");
                    return;
                }

                Tour accessTour =
                    Tour.GetByUnivID(_lyokoGuide.univID_accessibleTower, dnaMode: false);
                currentDataInterface = accessTour.dataInterface;

                if (accessTour.IsKo())
                {
                    MSG.AffSentence("impoTowerKo", OSTarget.SC, MSGcolor.blue);
                    return;
                }
            }

            switch (_action)
            {
                case ActionInterface.codeLyoko:
                    
                        // GetByName may return null; null?.GetState() yields null, which is not
                        // fusion, so a guide with no matching warrior is allowed through.
                        if (LyokoGuerrier.GetByName(_lyokoGuide.nom)?.dnaProtocols.GetState() != DnaModes.fusion)
                        {
                            currentAction = _action;
                            TowerInterior3D.Action_codeLyoko();
                        }
                        else
                        {
                            // The sentence template's [X] placeholder is replaced with the
                            // translated word for the Lyoko code.
                            MSG.AffMultiple(MSG.GetSentence("impoXDnaFused").Replace("[X]", MSG.GetWord("codeLyoko")),
                                OSTarget.SC);
                        }

                        break;
                    

                // No handling here; the call ends without effect.
                case ActionInterface.codeEarth:
                    break;

                case ActionInterface.decypherDiary:
                    //if not incognito
                    if (_lyokoGuide.IsNamed(Lex.aelita))
                    {
                        //if program exist
                        if (ProgramsBridge.journalDecryptTryOpenSC.Invoke(Tour.GetByUnivID(_lyokoGuide.univID_accessibleTower, dnaMode: false)))
                        {
                            //start
                            currentAction = _action;
                            // The decrypt program gets its user before the 3D animation and the
                            // view action start.
                            ProgramsBridge.journalDecryptSetCurrentUserSC?.Invoke(_lyokoGuide);
                            TowerInterior3D.Action_startDecyphering();
                            dataInterfaceView.StartAction(ActionInterface.decypherDiary, _lyokoGuide);
                        }
                    }
                    else
                    {
                        MSG.AffSentence_OnCurrent("aelitaIsRequired");
                    }

                    break;

                // This case skipped the ownership check above, so any guide named Aelita can start
                // it even without holding the view.
                case ActionInterface.destroy_sectorStructure:
                    if (_lyokoGuide.IsNamed(Lex.aelita))
                    {
                        currentAction = _action;
                        dataInterfaceView.StartAction(ActionInterface.destroy_sectorStructure);
                    }
                    else
                    {
                        MSG.AffSentence_OnCurrent("aelitaIsRequired");
                    }

                    break;

                case ActionInterface.retrieve_vpackData:
                    if (_lyokoGuide.IsNamed(Lex.aelita))
                    {
                        // Retrieval only starts if a listed data sphere carries this interface's
                        // ID; otherwise nothing happens and no message is shown.
                        if (DataSphereManager.instance.liste.Any(x =>
                            x.interfaceID == currentDataInterface.inUniverseID)) //datasphere dispo sur cet interface
                        {
                            currentAction = _action;
                            TowerInterior3D.Action_startRetrieveData();
                            dataInterfaceView.StartAction(ActionInterface.retrieve_vpackData, _lyokoGuide);
                        }
                    }
                    else
                    {
                        MSG.AffSentence_OnCurrent("aelitaIsRequired");
                    }

                    break;

                case ActionInterface.retrieve_dna:
                    // Requires the transition program to be executable. currentAction and the 3D
                    // animation are set only when a warrior with stolen DNA exists, but the
                    // transition view is opened if closed and the view action is started in either
                    // case.
                    if (ProgramsBridge.transitionScView().CanExecute(true))
                    {
                        if (LyokoGuerrierUtils.IsThereWithStolenDna())
                        {
                            currentAction = _action;
                            TowerInterior3D.Action_startRetrieveData();
                        }

                        if (!ProgramsBridge.transitionScView().IsOpen(true))
                        {
                            ProgramsBridge.transitionScView().Execution(true);
                        }

                        dataInterfaceView.StartAction(ActionInterface.retrieve_dna, _lyokoGuide);
                    }

                    break;

                case ActionInterface.retrieve_frontierData:
                    if (ProgramsBridge.transitionScView().CanExecute(true))
                    {
                        // Same pattern as retrieve_dna, with the condition evaluated against the
                        // guide's GetSuperc() result.
                        if (LyokoGuerrierUtils.IsThereInFrontAndErasing(_lyokoGuide.GetSuperc()))
                        {
                            currentAction = _action;
                            TowerInterior3D.Action_startRetrieveData();
                        }

                        if (!ProgramsBridge.transitionScView().IsOpen(true))
                        {
                            ProgramsBridge.transitionScView().Execution(true);
                        }

                        dataInterfaceView.StartAction(ActionInterface.retrieve_frontierData, _lyokoGuide);
                    }

                    break;


                // Three nested checks, each with its own message: the guide must be Aelita, the
                // codeEarth program must be open, and the first load must not be complete.
                // "?.Invoke() == true" treats an unset delegate as not open, while "!= true"
                // treats it as not yet loaded.
                case ActionInterface.load_materKeyCd:
                    //if not incognito
                    if (_lyokoGuide.IsNamed(Lex.aelita))
                    {
                        //if program exist
                        if (ProgramsBridge.codeEarthIsOpenSC?.Invoke() == true)
                        {
                            //if materkeyCD not already loaded,
                            if (ProgramsBridge.codeEarthFirstLoadCompletedSC?.Invoke() != true)
                            {
                                currentAction = _action;
                                dataInterfaceView.StartAction(ActionInterface.load_materKeyCd, _lyokoGuide);
                            }
                            else
                            {
                                MSG.AffSentence_OnCurrent("materkeyCdAlreadyLoaded");
                            }
                        }
                        else
                        {
                            MSG.AffSentence_OnCurrent("noMaterkeyPrgFound");
                        }
                    }
                    else
                    {
                        MSG.AffSentence_OnCurrent("aelitaIsRequired");
                    }
                    break;

                // These three actions have no character or program check and start directly on the
                // view.
                case ActionInterface.retrieve_devirtCodes:
                    currentAction = _action;
                    dataInterfaceView.StartAction(ActionInterface.retrieve_devirtCodes, _lyokoGuide);
                    break;

                case ActionInterface.speedUp_overvRecompiling:
                    currentAction = _action;
                    dataInterfaceView.StartAction(ActionInterface.speedUp_overvRecompiling, _lyokoGuide);
                    break;

                case ActionInterface.speedUp_vbuildCompiling:
                    currentAction = _action;
                    dataInterfaceView.StartAction(ActionInterface.speedUp_vbuildCompiling, _lyokoGuide);
                    break;

                // Already handled before the switch, which returned, so this case is never reached
                // with work to do.
                case ActionInterface.accesVInterface:
                    break;
            }
        }
        
        /// <summary>
        /// Assigns the guide reference that all other methods use; it must run before them whenever
        /// the constructor is not used.
        /// </summary>
        public void Setup(LyokoGuide lyokoGuide)
        {
            _lyokoGuide = lyokoGuide;
        }
        
        #region Action_Approach
        
        /// <summary>
        /// UsedImplicitly tells JetBrains tooling the method is reached without a direct call in
        /// code.
        /// </summary>
        [UsedImplicitly]
        public bool HasCurrentDataInterface()
        {
            return currentDataInterface != null;
        }
        


        /// <summary> Suite approach cb pr pluieurs lgs </summary>
        public void ApproachInterfaceSuite()
        {
            // Skip si quelqu'un utilise déjà la bridge interface
            if (ProgramsBridge.carthageDataInterfaceScView().currentUser != null)
            {
                // Only one guide at a time may use the Carthage interface; others stop here
                // without moving.
                return;
            }

            currentAction = ActionInterface.accesVInterface;
            
            // Avoidance, AI movement and the avoidance controller are frozen so they do not fight
            // the tween; any running transition tween is completed before the new one replaces it.
            _lyokoGuide.rvoController.DoLock();
            _lyokoGuide.AI.SetCanMove(false);
            _lyokoGuide.EnableRvoController(false);
            _lyokoGuide.CompleteTransitionTween();
            _lyokoGuide.SetTransition(LgTransitions.carthageInterface);
            // A duration of 0 turns the guide to face the interface instantly.
            transform.DOLookAt(VarG.carthageParam.carthageInterface.transform.position, 0);
            _lyokoGuide.KillTransform();

            Debug.Log("ApproachInterfaceSuite " + _lyokoGuide.nomTraduit, gameObject);


            // Two-second move onto the interface; its completion calls ApproachInterfaceEnd, which
            // registers the guide through CallInterface.
            _lyokoGuide.SetTransitionTween(transform.DOMove(VarG.carthageParam.carthageInterface.transform.position, 2)
                .OnComplete(ApproachInterfaceEnd));
        }


        public void ApproachInterfaceEnd()
        {
            // The transition state returns to none only after arrival, so it marks the guide as
            // moving for the whole approach.
            VarG.carthageParam.CallInterface(_lyokoGuide);
            _lyokoGuide.SetTransition(LgTransitions.none);
            _lyokoGuide.DebugLyokoGuide("Approach_interfaceEnd");
        }
        
        #endregion

        #region Action_Reculer

        /// <summary>
        /// No-op when no action is recorded and no interface is held; otherwise clears the action
        /// and backs the guide away, passing direct and manual through.
        /// </summary>
        public void CancelAction(bool direct = false, bool manual = false)
        {
            
            if (currentAction == ActionInterface.none && currentDataInterface == null)
            {
                return;
            }
            
            currentAction = ActionInterface.none;
            ReculerInterface(direct, manual);
        }

        

        /// <summary>
        /// Both views are checked independently, so a guide registered on both is released from
        /// both in one call.
        /// </summary>
        public void ReculerInterface(bool direct = false, bool manual = false)
        {
            //Moving back
            if (ProgramsBridge.carthageDataInterfaceScView().currentUser == _lyokoGuide)
            {
                Debug.Log("Reculer_interface " + _lyokoGuide.nom);
                currentDataInterface = null;
                VarG.carthageParam.KillCarthageInterface_User();
                _lyokoGuide.SetTransition(LgTransitions.carthageInterface);

                // direct snaps the guide to the dome bridge position and finishes at once;
                // otherwise a 2.2-second local move ends in ReculerInterfaceEnd, and movement
                // stays locked until then.
                if (direct == true)
                {
                    transform.localPosition = VarG.carthageParam.domeBridge.transform.localPosition;
                    ReculerInterfaceEnd();
                }
                else
                {
                    _lyokoGuide.SetTransitionTween(transform
                        .DOLocalMove(VarG.carthageParam.domeBridge.transform.localPosition,
                            2.2f).OnComplete(() =>
                        {
                            ReculerInterfaceEnd();
                        }));
                }
            }
            
            if (ProgramsBridge.towerDataInterfaceScView().currentUser == _lyokoGuide)
            {
                Debug.Log("Reculer_interface " + _lyokoGuide.nom);
                TowerInterior3D.Action_stopInterfaceAction();
                currentDataInterface = null;
                // The tower case has no movement back; the view itself cancels and closes using
                // the same direct and manual flags.
                ProgramsBridge.towerDataInterfaceScView().CancelActionAndClose(direct, manual);
            }
        }


        /// <summary>
        /// Reverses the locks set by ApproachInterfaceSuite: unlocks the avoidance controller, lets
        /// the AI move, re-enables the controller and clears the transition.
        /// </summary>
        public void ReculerInterfaceEnd()
        {
            currentDataInterface = null;
            _lyokoGuide.rvoController.DoLock(false);
            _lyokoGuide.AI.SetCanMove(true);
            _lyokoGuide.EnableRvoController(true);
            _lyokoGuide.SetTransition(LgTransitions.none);
        }
        #endregion
    }
}
