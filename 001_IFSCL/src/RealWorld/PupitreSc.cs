/*
 * Runs the main lab console screen through shutdown, boot and reboot. Awake publishes the static
 * instance and collapses the background bars, and Start hides the reboot filters before the base
 * start runs. A shutdown can be refused. Otherwise it marks the status, notifies the lab and side
 * screens, then fades an overlay before completing. A direct boot shows everything at once in
 * ConfirmBoot. Otherwise loader states 2, 4 and 6 reveal the screen step by step and end in
 * OnBootUpSequenceFinished, which connects programs and launches the startup programs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections;
using TMPro;
using IFSCL.Programs;

namespace IFSCL.RealWorld
{
    /// <summary> Contient les fonctions associées au post occupé par KadKao </summary>
    public class PupitreSc : Pupitre
    {

        public InterfaceBoutonsHaut interfaceHaute;

        /// <summary>
        /// Set in Awake, so it refers to whichever instance woke last.
        /// </summary>
        public static PupitreSc instance;


        public GameObject barreTransfert;

        public Image filtreRebootMainScreen;
        public Image filtreRebootSideScreens;

        public Image outscreenOutline;

        


        public override void Awake()
        {
            base.Awake();
            instance = this;

            // Collapsed immediately at load so a later boot scales the bars up from a closed
            // state.
            background.ScaleDownBars(true);

            outscreenOutline.gameObject.SetActive(false);
        }




        public override void Start()
        {
            // Hidden here so IsRebootFilterOn reports false until a reboot actually starts.
            filtreRebootMainScreen.gameObject.SetActive(false);
            filtreRebootSideScreens.gameObject.SetActive(false);

            // The chair link is set before base.Start runs, so it is already in place when the
            // base start logic executes.
            linkedChair = LabLocManager.instance.armChair;
            base.Start();

        }

        /// <summary>
        /// The callback is tied only to the one-second main-screen fade; the side-screen fade runs
        /// alongside and is not awaited.
        /// </summary>
        public void OnRebootStarted(System.Action OnBlc)
        {
            filtreRebootMainScreen.gameObject.SetActive(true);
            filtreRebootSideScreens.gameObject.SetActive(true);
            filtreRebootMainScreen.color = Color.black;
            filtreRebootSideScreens.color = Color.black;
            // Assigning black resets alpha to opaque, so transparency is zeroed afterwards to make
            // the fade go from invisible to fully black.
            filtreRebootMainScreen.SetTransparency(0);
            filtreRebootSideScreens.SetTransparency(0);
            filtreRebootSideScreens.DOFade(1, 1f);
            filtreRebootMainScreen.DOFade(1, 1f).OnComplete(() => {
                OnBlc.Invoke();
            }
            );


        }




        /// <summary>
        /// The filter's active state doubles as the reboot flag; nothing in this class turns it off
        /// again.
        /// </summary>
        public bool IsRebootFilterOn()
            => filtreRebootMainScreen.gameObject.activeSelf;


        /// <summary> Called at the start, or when returning home </summary>
        public override void Shutdown(bool direct, bool manual = true)
        {
            // A forbidden manual shutdown in story mode only shows a thought bubble, and is
            // checked before the status so it is never queued.
            if (manual && VarG.gameMode == GameMode.Story && manualShutdownForbidden)
            {
                BubbleThoughtManager.Call(BubbleT.shutdownForbidden, "", "");
                return;
            }

            // A repeated request during a shutdown is ignored, so the overlay fade is not
            // restarted.
            if (GetStatus() == BootStatus.shuttingDown) return;

            // Shutdown is blocked while these are active; the error sentence and glitch animation
            // are skipped when the shutdown animation flag is already set.
            if (PrgFenleren.IsRunning() || FenlerenCore.IsWhiteOn() || VarG.scLyoko.isRebooting)
            {

                if (ScCamAnimator.Instance.playShutdownAnim == false)
                {
                    PrgAnomaly.ExecutionSentence("shutdownProcessFenlerenError", false, infos.osTarget);

                    ScCamAnimator.Instance.AnimCamGlitchShutdown();

                }

                return;
            }

            // Status is set before anything else so re-entrant calls stop at the check above.
            SetStatus(BootStatus.shuttingDown);

            background.ScaleDownBars(direct);



            LabLocManager.instance.OnShutdownSc(direct);
            PupitreSideScreens.instance.OnShutdownSc(direct);



            shutdownOverlay.gameObject.SetActive(true);

            // Direct completes at once; otherwise completion follows the 2 s fade plus the 0.8 s
            // wait, about 2.8 s in total.
            if (direct)
            {
                SetShutdownOverlayAlpha(1);
                OnShutdownCompleted();
            }
            else
            {
                SetShutdownOverlayAlpha(0);

                Debug.Log("PLAY SHUTDOWN INTERFACE SOUND - SC");
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownInterface, infos.osTarget);

                shutdownOverlay.DOFade(1, 2).OnComplete(() => {
                    StartCoroutine(WaitShutdownEnd());
                });
            }

            // Runs after OnShutdownCompleted in the direct case, but before completion when
            // fading.
            base.Shutdown(direct, manual);

        }




        public override IEnumerator WaitShutdownEnd()
        {
            yield return new WaitForSeconds(0.8f);

            OnShutdownCompleted();
        }


        public override void OnBootUpSequenceFinished(bool _direct)
        {
            Debug.Log("is RAZ.restarting "+ RAZ.restarting);
            if (RAZ.restarting == true) //C'est vrai: ya une commande dans le menu start qui arrete le boot, mais s'ils regardaient ce script ils verraint que reboot ne refais pas la sequence d'initialisation, ni la musique habituelle alors que ya un boot! Donc dans ce cas, on quitte la fonction
            {
                Debug.Log("OnBootUpSequence coupée en cours de route");
                return; 
            }




            // Boot is marked complete before the try block, so an exception below cannot undo it.
            OnBootCompleted();

            try
            {
                CursorManager.Check();
                // When a save is loading, connection and startup programs are skipped, but the lab
                // manager and upper bar still update.
                if (IFSCL.Save.SaveGameManager.isLoadingSavedGameData == false)
                {
                    // Story mode always forces a direct connection; other modes act only on the
                    // auto-connect flags.
                    if (VarG.gameMode == GameMode.Story)
                        ProgramsF.GetAByOS<PrgConnexionLyoko>(infos.osTarget).ConnexionObligatoire_et_Directe(false);
                    else
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(infos.osTarget).autoConnexion)
                            ProgramsF.GetAByOS<PrgConnexionLyoko>(infos.osTarget).TryFastConnexion();

                        if (VarG.scLyoko.shellAutoConnect)
                            PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(false);


                        ProgramsF.GetAByOS<PrgConnexionLyoko>(infos.osTarget).DisplayWarningThought_IfNoConnexion();

                    }
                    ExecuteStartupPrograms(_direct);
                }

                LabLocManager.instance.OnBootScCompleted(_direct);


                TryDisplayTransfBar_UpperButtons();

            }
            catch (System.SystemException exception)
            {
                // Any SystemException skips the rest of the block, yet the completion message
                // below is still shown.
                MSG.AffCriticalInfo("BootUpSequence error" + exception);
            }

            MSG.AffMultiple(MSG.GetWord("initCompleted"), infos.osTarget, MSGcolor.blue);

        }


 
        public override void OnAllPrgCreated()
        {
            // Built here because the per-OS lookups need every program to exist already.
            startupPrograms = new ProgramsF[] {
                ProgramsF.GetAByOS<PrgTerminal>(infos.osTarget),
                ProgramsF.GetAByOS<PrgKadikeon>(infos.osTarget),
                ProgramsF.GetAByOS<PrgHorloge>(infos.osTarget), };
        }

        public override void ConfirmBoot(bool direct)
        {
            base.ConfirmBoot(direct);

            Debug.Log("ConfirmBoot sc continuation");

            // The first new-user line is always written; the others depend on the in-game year,
            // e.g. year 1995 adds the second line and year 2001 adds both.
            if (bootField != null)
            {
                DateTime fd = new DateTime(1994, 6, 1);
                DateTime fe = new DateTime(1994, 6, 6);
                DateTime ff = new DateTime(2003, 10, 9);


                bootFieldTXT.text = GetStartBootText() + "............................................................\n" + MSG.GetWord("newUser").ToUpper() + ": SIMONE" + " - " + fd.ToString("dd.MM.yyyy") + "\n";

                // For the first year, the day of the month alone decides whether the second line
                // appears.
                if (TimeManager.ABSTRACT_TIME.dateTime.Year > 1994 || (TimeManager.ABSTRACT_TIME.dateTime.Year == 1994 && TimeManager.ABSTRACT_TIME.dateTime.Day >= 6))
                {
                    bootFieldTXT.text += MSG.GetWord("newUser").ToUpper() + ": WALDO" + " - " + fe.ToString("dd.MM.yyyy") + "\n";
                }

                if (TimeManager.ABSTRACT_TIME.dateTime.Year > 2000)
                {
                    bootFieldTXT.text += MSG.GetWord("newUser").ToUpper() + VarG.twoPoints + VarG.jeremie.nomTraduit.ToUpper() + " - " + ff.ToString("dd.MM.yyyy") + "\n";
                }

                bootFieldTXT.text += "............................................................\n" + GetEndBootText();
            }


            interfaceHaute.OnBoot();

            LabLocManager.instance.OnBootSc(direct);
            PupitreSideScreens.instance.OnBootSc(direct);

            // A direct boot reveals bars, background and upper buttons immediately; otherwise
            // OnNewStartupState does this in stages.
            if (direct)
            {
                background.ScaleUpBars(true);
                background.gameObject.SetActive(true);
                TryDisplayTransfBar_UpperButtons(true);
            }

            ConfirmBootComplete_Simple(direct);
        }

        public override void OnNewStartupState(int loaderState)
        {
            // Only states 2, 4 and 6 act; state 6 finishes the sequence as non-direct.
            switch (loaderState)
            {
                case 2:
                    background.ScaleUpBars(false);
                    bootField.SetActive(true);
                    break;
                case 4:
                    TryDisplayTransfBar_UpperButtons(false);
                    break;
                case 6:
                    OnBootUpSequenceFinished(false);
                    break;
            }
        }

        #region Barre_TransfertLvl

        public void TryDisplayTransfBar_UpperButtons(bool direct = false)
        {
            BarreTransfert.Affichage(direct);

            // Direct shows the buttons clickable at once; otherwise they become clickable only
            // after the 2 s fade, so they cannot be pressed mid-fade.
            if (direct)
            {
                interfaceHaute.canvasGroup.blocksRaycasts = true;
                interfaceHaute.canvasGroup.alpha = 1;
            }
            else
            {
                interfaceHaute.canvasGroup.DOFade(1, 2).OnComplete(EnableUpperButtonsRaycasts);
            }
        }

        private void EnableUpperButtonsRaycasts()
        {
            interfaceHaute.canvasGroup.blocksRaycasts = true;
        }
        #endregion
    }
}
