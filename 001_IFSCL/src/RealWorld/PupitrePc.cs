/*
 * Specializes the base desk console for a PC. Awake registers a static instance, and each status
 * change refreshes the bedroom's triggerable lights. Unless a manual story-mode shutdown is
 * forbidden, Shutdown either completes at once behind an opaque overlay or fades the overlay in
 * over 2 seconds with a sound, then waits 0.8 seconds before completing. ConfirmBoot writes the
 * boot text before handing off to the simple completion path.
 */
using System.Collections;
using DG.Tweening;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class PupitrePc : Pupitre
    {
        /// <summary>
        /// Set in Awake, so if several instances wake, the last one to wake is kept.
        /// </summary>
        public static PupitrePc instance;

        public DesktopFolderAndFiles desktop;

        /// <summary>
        /// Started from the fade tween's completion callback, so a non-direct shutdown takes about
        /// 2 + 0.8 = 2.8 seconds before completion.
        /// </summary>
        public override IEnumerator WaitShutdownEnd()
        {
            yield return new WaitForSeconds(0.8f);
            this.OnShutdownCompleted();
        }

        public override void SetStatus(BootStatus _ps)
        {
            base.SetStatus(_ps);
            BedroomjLocManager.instance.UpdateTriggerableLights();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Shutdown(bool direct, bool manual = true)
        {
            // A blocked manual shutdown only shows a thought bubble and leaves the status
            // unchanged.
            if (manual && VarG.gameMode == GameMode.Story && manualShutdownForbidden)
            {
                BubbleThoughtManager.Call(BubbleT.errorDefault2, "", "");
            }
            else
            {
                // Stops repeated calls from restarting the fade and sound while a shutdown is
                // already running.
                if (this.GetStatus() == BootStatus.shuttingDown)
                    return;
                this.SetStatus(BootStatus.shuttingDown);
                if (direct)
                {
                    this.shutdownOverlay.gameObject.SetActive(true);
                    this.SetShutdownOverlayAlpha(1f);
                    this.OnShutdownCompleted();
                }
                else
                {
                    // Alpha is reset before activation so the fade starts from transparent rather
                    // than from a leftover value.
                    this.SetShutdownOverlayAlpha(0.0f);
                    this.shutdownOverlay.gameObject.SetActive(true);
                    BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownInterface, this.infos.osTarget);
                    this.shutdownOverlay.DOFade(1f, 2f).OnComplete(new TweenCallback(() => this.StartCoroutine(this.WaitShutdownEnd())));
                }
                // In the direct case this runs after OnShutdownCompleted has already been called.
                base.Shutdown(direct, manual);
            }
        }

        public override void OnAllPrgCreated() => this.startupPrograms = new ProgramsF[3]
        {
            ProgramsF.GetAByOS<Programs.PrgTerminal>(this.infos.osTarget),
            ProgramsF.GetAByOS<Programs.PrgKadikeon>(this.infos.osTarget),
            ProgramsF.GetAByOS<Programs.PrgHorloge>(this.infos.osTarget)
        };

        public void OnBedroomLoaded() => this.linkedChair = BedroomjLocManager.instance.pcChair;

        /// <summary>
        /// Loader states other than 2 and 6 do nothing.
        /// </summary>
        public override void OnNewStartupState(int loaderState)
        {
            switch (loaderState)
            {
                case 2:
                    this.bootField.SetActive(true);
                    break;
                case 6:
                    this.OnBootUpSequenceFinished(false);
                    break;
                case 1:
                    break;
            }
        }

        public override void Awake()
        {
            base.Awake();
            PupitrePc.instance = this;
        }

        public override void OnBootUpSequenceFinished(bool _direct) => this.OnBootUpSequenceFinished_PC_LP(_direct);

        public override void ConfirmBoot(bool direct)
        {
            base.ConfirmBoot(direct);
            // Unity's bool conversion also treats a destroyed object as false, so the text is
            // skipped then.
            if ((bool) this.bootField)
                this.bootFieldTXT.text = this.GetStartBootText() + "............................................................\n" + MSG.GetWord("newUser").ToUpper() + VarG.twoPoints + VarG.jeremie.nomTraduit.ToUpper() + " - " + new System.DateTime(2002, 6, 1).ToString("dd.MM.yyyy") + "\n............................................................\n" + this.GetEndBootText();
            // Runs whether or not the boot field exists.
            this.ConfirmBootComplete_Simple(direct);
        }
    }
}
