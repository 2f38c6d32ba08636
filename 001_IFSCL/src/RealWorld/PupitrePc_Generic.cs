/*
 * A desk computer that registers itself in one of four static slots by type when it wakes. It
 * boots with a text field showing a user name and a date, and lists terminal, surveillance and
 * clock programs as startup software. Shutdown either completes at once or fades an overlay to
 * black before finishing. Each status change refreshes the triggerable lights of the linked
 * location, which is the pupitre's enabling camera location.
 */
using System.Collections;
using IFSCL;
using IFSCL.Programs;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public class PupitrePc_Generic : Pupitre
    {
        public static PupitrePc_Generic instancePC_J;
        public static PupitrePc_Generic instancePC_H;
        public static PupitrePc_Generic instancePC_A;
        // The science computer room's PC (ScienceComputerRoomLocManager) (helper real).
        public static PupitrePc_Generic instancePC_R;

        
        public DesktopFolderAndFiles desktop;

        /// <summary>
        /// STATIC INIT
        /// </summary>
        public override void Awake()
        {
            // Other pupitre types leave all four slots unchanged. A later PC of the same type
            // replaces the earlier one in its slot.
            base.Awake();

            switch (infos.pType)
            {
                case PupitreType.PC_J:
                    instancePC_J = this;
                    break;
                case PupitreType.PC_H:
                    instancePC_H = this;
                    break;
                case PupitreType.PC_A:
                    instancePC_A = this;
                    break;
                case PupitreType.PC_R:
                    instancePC_R = this;
                    break;
            }
        }

        #region CoreInteractions

        public override void Shutdown(bool direct, bool manual = true)
        {
            //Not allowed
            if (manual && VarG.gameMode == GameMode.Story && manualShutdownForbidden)
            {
                // In story mode, a manual shutdown of a forbidden machine only shows a thought
                // bubble and leaves the status unchanged.
                BubbleThoughtManager.Call(BubbleT.CannotDoActionForbidden);
                return;
            }

            //Already shut down
            if (GetStatus() == BootStatus.shuttingDown)
            {
                // Requests made while already shutting down return here, so the fade and sound
                // start only once and the base shutdown is not repeated.
                return;
            }

            SetStatus(BootStatus.shuttingDown);
            
            // A direct shutdown shows the overlay fully opaque and completes immediately.
            // Otherwise the overlay starts transparent, the shutdown sound plays on this OS, and a
            // 2-second fade starts WaitShutdownEnd. That finishes 0.8 seconds later, about 2.8
            // seconds in all.
            if (direct)
            {
                shutdownOverlay.gameObject.SetActive(true);
                SetShutdownOverlayAlpha(1);
                OnShutdownCompleted();
            }
            else
            {
                // Alpha is set to 0 before the overlay is activated, so it does not show for a
                // frame at an opacity left over from an earlier shutdown.
                SetShutdownOverlayAlpha(0);
                shutdownOverlay.gameObject.SetActive(true);
                
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownInterface, infos.osTarget);
                
                shutdownOverlay.DOFade(1, 2).OnComplete(()
                    => StartCoroutine(WaitShutdownEnd()));
            }
            
            // In the non-direct case, the base shutdown runs once the fade has started, so it runs
            // before OnShutdownCompleted.
            base.Shutdown(direct, manual);
        }

        #endregion
        

        #region Accesors

        /// <summary>
        /// Location checks of this pupitre to allow updateStatus, lights
        /// </summary>
        /// <returns></returns>
        public override LocationProperty GetLinkedLocation()
        {
            return infos.enablingCamLoc;
        }

        /// <summary>
        /// MULTI-PROGRAM: List of every software contained
        /// </summary>
        public override void OnAllPrgCreated()
        {
            // Replaces the startup list with three programs looked up for this machine's OS, in
            // the order terminal, surveillance, clock.
            startupPrograms = new ProgramsF[]
            {
                ProgramsF.GetAByOS<PrgTerminal>(infos.osTarget),
                ProgramsF.GetAByOS<PrgSurveillance>(infos.osTarget),
                ProgramsF.GetAByOS<PrgHorloge>(infos.osTarget)
            };
        }

        #endregion


        #region BootUp
        

        public override void OnNewStartupState(int loaderState)
        {
            // Only loader states 2 and 6 are handled: 2 shows the boot field, and 6 finishes the
            // boot sequence non-directly. All other states are ignored.
            switch (loaderState)
            {
                case 2: //showBootField
                    bootField.SetActive(true);

                    break;

                case 6: //onPcDesactiveBeforeDisplay
                    OnBootUpSequenceFinished(false);

                    break;
            }
        }

        public void OnLocationLoaded()
        {
            // Caches the chair from the linked location's loaded manager. That location must
            // already be in the loaded list when this runs.
            linkedChair = LocManager.GetInLoadedList(GetLinkedLocation()).GetPcChair();
        }

        public override void SetStatus(BootStatus _ps)
        {
            base.SetStatus(_ps);

            // The null-conditional skips the light refresh when no loaded manager is returned for
            // the linked location.
            LocManager.GetInLoadedList(GetLinkedLocation(), true)?.UpdateTriggerableLights();
        }

        public override void ConfirmBoot(bool direct)
        {
            base.ConfirmBoot(direct);

            // The boot text is built from the start text, a dotted rule, a new-user line with the
            // name in capitals and the date as dd.MM.yyyy, another rule and the end text. For PC_R
            // no branch matches, so the name is empty and the date shows as 01.01.0001.
            if (bootField)
            {
                string name = "";
                var date = default(System.DateTime);
                if (infos.pType == PupitreType.PC_J)
                {
                    date = new System.DateTime(2002, 06, 01);
                    name = VarG.jeremie.nomTraduit.ToUpper();
                }

                if (infos.pType == PupitreType.PC_H)
                {
                    date = new System.DateTime(2001, 12, 01);
                    name = VarG.herve.nomTraduit.ToUpper();
                }

                if (infos.pType == PupitreType.PC_A)
                {
                    date = new System.DateTime(2002, 06, 01);
                    name = VarG.aelita.nomTraduit.ToUpper();
                }


                bootFieldTXT.text = $"{GetStartBootText()}" + 
                                    $"............................................................\n" +
                                    $"{MSG.GetWord("newUser").ToUpper()}{VarG.twoPoints}{name} - {date:dd.MM.yyyy}\n" +
                                    $"............................................................\n" +
                                    $"{GetEndBootText()}";
            }

            // This runs whether or not a boot field exists.
            ConfirmBootComplete_Simple(direct);
        }

        public override IEnumerator WaitShutdownEnd()
        {
            yield return new WaitForSeconds(0.8f);

            OnShutdownCompleted();
        }
        
        public override void OnBootUpSequenceFinished(bool _direct)
        {
            // Delegates to the shared PC completion routine with the same direct flag.
            OnBootUpSequenceFinished_PC_LP(_direct);
        }

        

        #endregion
    }
}
