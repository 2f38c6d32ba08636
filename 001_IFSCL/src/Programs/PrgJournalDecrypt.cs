/*
 * Runs a timed decryption of the diary through a tower that Jeremie or Hopper has activated.
 * TryOpen checks preconditions, takes maintenance energy from the activating camp, opens the
 * SC-side journal programs and starts the timer. UpdateTimersFast then raises decryptageTaux on
 * each timer reach, as long as the tower stays up and activated and the guide keeps the
 * decypherDiary action. At 100 it unlocks or executes the taldalor journal and closes the window.
 * StopDecryptage is the shared cancel path: it refunds energy, clears the tower and resets
 * progress. Initialisation must run first, because it assigns graph and energyProfile.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using System;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using System.Linq;
using UnityEngine.UI.Extensions;
using Beebyte.Obfuscator;
using DG.Tweening;
using TMPro;
using Translations;
namespace IFSCL.Programs
{
    public class PrgJournalDecrypt : ProgramsF
    {

        /// <summary>
        /// UpdateTimersFast does nothing on calls where IncrementReach on this timer returns false,
        /// so this timer sets the pace of progress.
        /// </summary>
        public MainTimer TDecryptage = new MainTimer(0.7f);
        public FJournalDecryptPrefab graph;
        /// <summary>
        /// Null while idle; set by TryOpen or Debug_PrepareTower and cleared by StopDecryptage.
        /// </summary>
        public Tour tourDecryptage;



        public PrgJournalDecrypt(params object[] args) : base(args)
        {
        }


        /// <summary>
        /// The checks run in order, and the first one that fails shows a grey message and returns
        /// false. Already decrypted comes before already running, which comes before the tower's
        /// camp and its inhibitors.
        /// </summary>
        public bool TryOpen(Tour _tour)
        {
            if (_tour == null)
            {
                MSG.AffCriticalInfo("tryOpening tower for journal decrypt unhandled. tower=NULL");
                return false;
            }
            
            if (VarG.otherData.diaryLockState == 2 || graph.decryptageTaux >= 100)
            {
                Aff("decryptDejaEffect", MSGcolor.grey);
                return false;
            }

            if (TDecryptage.IsRunning())
            {
                Aff("decryptDejaStart", MSGcolor.grey);
                return false;
            }

            // Both accepted camps take the same path, and any other tower is refused before
            // tourDecryptage is touched.
            if (Tour.ReturnActiveTowers(Camp.JEREMIE).Contains(_tour))
            {
                Set_Tour_Decryptage(_tour);

            }
            else
            if (Tour.ReturnActiveTowers(Camp.HOPPER).Contains(_tour))
            {
                Set_Tour_Decryptage(_tour);
            }
            else
            {
                Aff("aucuneTourForDecrypt", MSGcolor.grey);
                return false;
            }

            if (tourDecryptage == null)
            {
                Aff("aucuneTourForDecrypt", MSGcolor.grey);
                return false;

            }


            if (TDecryptage.IsRunning())
            {
                Aff("decryptDejaStart", MSGcolor.grey);
                return false;
            }
           

            if (tourDecryptage.inhibitorsActivated)
            {
                Aff("protectionInhib", MSGcolor.grey);
                return false;
            }


            // Progress is reset before the energy check, so a refusal for lack of energy still
            // leaves decryptageTaux at 0.
            graph.decryptageTaux = 0;
            Camps.xana.utils.used_clonePoly_ParDecryptage = false;

            // The energy comes from the camp whose name is stored in the tower's activation field,
            // not from a fixed camp.
            if (!Camps.GetByName(tourDecryptage.activation).energyProvider.HasEnoughEnergy(energyProfile.typeDepense.maintien))
            {
                CompositeAnomaly(MSG.GetWord("notEnoughEnergy"), "");

                return false;



            }

            Camps.GetByName(tourDecryptage.activation).energyProvider.SendTo(energyProfile, energyProfile.typeDepense.maintien, false, false);

            // The XANA-side instance of this program is executed as well, and the taldalor journal is
            // opened only if it is not already open, so it is not opened twice.
            ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.SC).Execution(false, false);
            if (!ProgramsF.GetAByOS<PrgJournalTaldalor>(OSTarget.SC).IsOpen(true))
            {
                ProgramsF.GetAByOS<PrgJournalTaldalor>(OSTarget.SC).Execution(true, false);
            }
             
            Camps.xana.utils.ResetClonePolyUsage();
            // The timer starts only after energy has been sent, so StopDecryptage's refund always
            // matches a charge made here.
            TDecryptage.Start();
            return true;

        }

        public void Set_Tour_Decryptage(Tour t)
        {
            tourDecryptage = t;
        }

        /// <summary>
        /// Prepares a tower without the checks in TryOpen: it clears the inhibitors, has Jeremie
        /// activate the tower and sets the guide to decypherDiary.
        /// </summary>
        public void Debug_PrepareTower(Tour t)
        {
            t.DesactiverInhibiteurs();
            tourDecryptage = t;
            Camps.jeremie.ActiverTour(t.inUniverseID, true, TowerAttackType.NONE, null);
            VarG.aelita.GetGuide(true).AgirInterface(ActionInterface.decypherDiary);
        }

        /// <summary>
        /// With diaryLockState 2 and progress at 100, TryOpen refuses any further run.
        /// </summary>
        public void CompleteDirectly()
        {
            VarG.otherData.diaryLockState = 2;
            graph.decryptageTaux = 100;
        }

        public void UnComplete()
        {
            VarG.otherData.diaryLockState = 0;
            graph.decryptageTaux = 0;
        }


        public override void OnOpenStarted()
        {
            graph.appearCall();
            ASF_PlayOneShot(BanqueSonore.instance.data.sonJournalFH_decryptOpen, 1);
        }


        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
        }



        /// <summary>
        /// Both graph and the energy profile are created here, and every other member dereferences
        /// them.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FJournalDecryptPrefab>();
            graph.decryptageTaux = 0;

            energyProfile = new EnergieNeeder(DepensesEnergetiques.decryptageJournal, 0, "");

        }



        /// <summary>
        /// For example, a tower activated only by Jeremie gains 1 per reach and needs 100 reaches.
        /// Any Hopper activation gives 2 per reach and needs 50. The clamp turns 99+2 into 100.
        /// </summary>
        public override void UpdateTimersFast()
        {
            if (!TDecryptage.IncrementReach())
                return;

            if (tourDecryptage != null)
            {
                if (!tourDecryptage.IsKo())
                {
                    if (tourDecryptage.IsActivatedBy(Camp.JEREMIE) || tourDecryptage.IsActivatedBy(Camp.HOPPER))
                    {
                        if (VarG.aelita.GetGuide(true) && VarG.aelita.GetGuide(true).currentActionInterface == ActionInterface.decypherDiary)
                        {
                            // A tower also activated by Hopper takes the +2 branch, even when
                            // Jeremie has activated it as well.
                            if (!tourDecryptage.IsActivatedBy(Camp.HOPPER))
                            {

                                graph.decryptageTaux++;

                                // When the taldalorHopperAlive option is 1 and "taldalor" is not in
                                // perdusliste, from 85 onward Camps.taldalor activates the same
                                // tower, and this repeats on every later tick.
                                if (LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).currentValue == 1)
                                    if (graph.decryptageTaux >= 85)
                                        if (!VarG.perdusliste.Contains(CharacterBase.taldalor))
                                            Camps.taldalor.ActiverTour(tourDecryptage.inUniverseID, false, TowerAttackType.NONE, null);

                            }
                            else
                            {
                                graph.decryptageTaux += 2;
                            }
                        }
                        else
                        {
                            // If the guide is missing or has switched to another action, the run
                            // is cancelled and progress returns to 0.
                            StopDecryptage();
                        }

                        graph.decryptageTaux = Mathf.Clamp(graph.decryptageTaux, 0, 100);
                    }
                    else
                    {
                        StopDecryptage();

                    }
                }
                else
                {
                    StopDecryptage();
                }
            }


            // This runs even when no tower is set. After any StopDecryptage progress is 0, so only
            // a run that actually reached 100 completes here. This method does not change
            // diaryLockState.
            if (graph.decryptageTaux >= 100)
            {

                if (ProgramsF.GetAByOS<PrgJournalTaldalor>(OSTarget.SC).IsOpen(false))
                {
                    ProgramsF.GetAByOS<PrgJournalTaldalor>(OSTarget.SC).Debloquer();
                }
                else
                {
                    ProgramsF.GetAByOS<PrgJournalTaldalor>(OSTarget.SC).Execution(false, false);
                }
                CloseWin(false);

            }

        }




        /// <summary>
        /// The null guard makes repeat calls harmless, for example from OnCloseStarted after a run
        /// has already stopped. XANA and the graph are notified before the timer stops and the
        /// energy is refunded.
        /// </summary>
        public void StopDecryptage()
        {
            if (tourDecryptage == null)
                return;
            Debug.Log("StopDecryptage");
            Camps.xana.OnDecryptageCancelled(tourDecryptage);

            graph.OnStopDecryptage();
            TDecryptage.Stop();

            energyProfile.RendreEnergie(true, true);

            // Only the diary action is cancelled, so a guide busy with something else is left
            // alone.
            if (VarG.aelita.GetGuide(true) && VarG.aelita.GetGuide(true).currentActionInterface == ActionInterface.decypherDiary)
            {
                VarG.aelita.GetGuide(true).CancelInterfaceAction(false);
            }

            graph.decryptageTaux = 0;
            tourDecryptage = null;
        }

        /// <summary>
        /// Resets every piece of shared state, including the diary lock and the clone-poly flag.
        /// The timer stop and energy refund run even when no decryption was in progress.
        /// </summary>
        public override void Raz_FromRestart()
        {
            if (TDecryptage.IsRunning())
            {
                StopDecryptage();
            }
            tourDecryptage = null;
            graph.decryptageTaux = 0;
            VarG.otherData.diaryLockState = 0;
            Camps.xana.utils.used_clonePoly_ParDecryptage = false;
            TDecryptage.Stop();
            energyProfile.RendreEnergie(true, true);
        }

        /// <summary>
        /// Closing the window always goes through StopDecryptage, so an unfinished run is cancelled
        /// and its energy refunded.
        /// </summary>
        public override void OnCloseStarted(bool direct = false)
        {



            StopDecryptage();



        }

    }
}
