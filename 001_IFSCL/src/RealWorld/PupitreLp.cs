/*
 * Runs the laptop console: it registers itself as the static instance, starts with its camera off
 * and takes its chair from LaptopDynamic. Once all programs exist, it picks three startup programs
 * for its OS target. Booting writes a boot-screen text with a new-user line and completes; loader
 * state 2 shows the boot field and state 6 ends the boot sequence. Shutdown either finishes at
 * once behind an opaque overlay or fades the overlay in and finishes later.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using IFSCL.Programs;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace IFSCL.RealWorld
{
    public class PupitreLp : Pupitre
	{
        public static PupitreLp instance;
		public DesktopFolderAndFiles desktop;
		public bool branchedToSc;

        public override void Awake()
        {
            base.Awake();
            // Each Awake overwrites instance, so the last laptop console to wake becomes the one
            // reached statically.
            instance = this;
			EnableCam(false);
        }

        public override void Start()
        {
            base.Start();
			// Needs LaptopDynamic.instance to be set by now; if it is null, this line throws.
			linkedChair = LaptopDynamic.instance.lpChair;
        }

		//Start app
        public override void OnAllPrgCreated()
        {
            // Each entry is looked up by infos.osTarget, so it is the program variant for this
            // console's OS.
            startupPrograms = new ProgramsF[]{ ProgramsF.GetAByOS<PrgTerminal>(infos.osTarget), ProgramsF.GetAByOS<PrgKadikeon>(infos.osTarget), ProgramsF.GetAByOS<PrgHorloge>(infos.osTarget) };
        }

		//===========================================SETTINGS=================================================
        public override void ConfirmBoot(bool direct)
        {
            base.ConfirmBoot(direct);

            // The boot text is built only when bootField exists, but boot completion below runs
            // either way.
            if (bootField)
            {
                DateTime userDate = new DateTime(2003, 2, 11);
                bootFieldTXT.text = GetStartBootText() + "............................................................\n" + MSG.GetWord("newUser").ToUpper() + VarG.twoPoints + VarG.jeremie.nomTraduit.ToUpper() + " - " + userDate.ToString("dd.MM.yyyy") + "\n............................................................\n" + GetEndBootText();
            }

            ConfirmBootComplete_Simple(direct);
        }

        public override void OnNewStartupState(int loaderState)
        {
            // Other loader states do nothing here.
            switch (loaderState)
            {
                case 2:
                    if (bootField)
                        bootField.SetActive(true);
                    return;
                case 6:
                    OnBootUpSequenceFinished(false);
                    return;
            }
        }

        public override void OnBootUpSequenceFinished(bool _direct)
        {
            OnBootUpSequenceFinished_PC_LP(_direct);
        }
	    //===========================================SHUTDOWN=================================================
        public override void Shutdown(bool direct, bool manual = true)
        {
            // In story mode a forbidden manual shutdown only shows a thought bubble and leaves the
            // status unchanged.
            if (manual && VarG.gameMode == GameMode.Story && manualShutdownForbidden)
            {
                BubbleThoughtManager.Call(BubbleT.forbiddenBoot);
                return;
            }
            // A repeat call during shutdown returns here, so the fade is not restarted.
            if (GetStatus() == BootStatus.shuttingDown)
                return;
            SetStatus(BootStatus.shuttingDown);
            if (direct)
            {
                shutdownOverlay.gameObject.SetActive(true);
                SetShutdownOverlayAlpha(1);
                OnShutdownCompleted();
            }
            else
            {
                // The overlay is made transparent before it is activated, so the fade starts from
                // clear.
                SetShutdownOverlayAlpha(0);
                shutdownOverlay.gameObject.SetActive(true);
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownInterface, infos.osTarget);
                shutdownOverlay.DOFade(1, 2f).OnComplete(() => { StartCoroutine(WaitShutdownEnd()); });
            }
            // Runs in both branches; in direct mode OnShutdownCompleted has already run.
            base.Shutdown(direct, manual);
        }
        public override IEnumerator WaitShutdownEnd()
        {
            // A non-direct shutdown therefore takes 2 s of fade plus 0.8 s, about 2.8 s.
            yield return new WaitForSeconds(0.8f);
            OnShutdownCompleted();
        }
    }
}
