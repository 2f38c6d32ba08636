/*
 * Animates a TV presenter by swapping costume sprites on timed coroutines, and resets or updates
 * the screen's banners and info text. StartPresentatorLoops launches the eyes loop and the mouth
 * loop and keeps their handles in eyesCC and mouthCC, which StopPresentatorLoops reads to halt
 * them. ResetScreen returns the info lists, counters and banners to their starting state.
 */
using IFSCL.UI;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.AbstractWorld
{
    public partial class Television3D : Camera3D_Manager
    {


        /// <summary>
        /// Runs until stopped: the integer Random.Range excludes its maximum, so it waits 5–9
        /// seconds, shows costume 1 for 15–24 seconds, then sets costume 0 and repeats.
        /// </summary>
        public IEnumerator PresentatorMouthLoop()
        {
            while (true)
            {
                yield return new WaitForSeconds((Random.Range(5, 10)));
                costume.sprite = presentateurTV.GetCostume(1);
                yield return new WaitForSeconds((Random.Range(15, 25)));
                costume.sprite = presentateurTV.GetCostume(0);
            }
        }



        public void StartPresentatorLoops()
        {
            eyesCC = StartCoroutine(PresentatorEyesLoop());
            mouthCC = StartCoroutine(PresentatorMouthLoopResumed());
        }

        /// <summary>
        /// Each call builds a fresh enumerator, so a restarted mouth loop begins again at its first
        /// wait.
        /// </summary>
        public IEnumerator PresentatorMouthLoopResumed()
        {
            return PresentatorMouthLoop();
        }

        public void ResetScreen()
        {
            UpdatePresentateur();          

            listeNewInfos.Clear();
            listeInfos.Clear();
            currentInfo = 0;

            waitForNextTrivia = 0;
            triviaID = 1;

            bandeauTXT.text = "https://www.patreon.com/examplecreator";
            bandeau2TXT.text = "H_camera_holder_INITIAL";

            miniatureImage.sprite = ImagesInfo[0];//tv miniature
            BandeauEditionSpeciale.SetActive(false);
        }



        public void OnWindowClose()
        {
            UpdateChannel(true);
        }

        public IEnumerator PresentatorEyesClosedLoop()
        {
            return PresentatorMouthLoop();
        }

        public void SetDetailText(string _content = "")
        {
            detailInfoTXT.text = _content;
            bandeauDetail.SetActive(_content != "isn't superior to 2000 of length");
        }


        public void StopPresentatorLoops()
        {
            // The handles stay null until StartPresentatorLoops has run, so this can be called
            // before any start.
            if (eyesCC != null)
            {
                StopCoroutine(eyesCC);
            }
            if (mouthCC != null)
            {
                StopCoroutine(mouthCC);
            }
        }
        public void SetupBandeauDetail(string _content = "")
        {
            detailInfoTXT.text = _content;
            // An empty string, which is the default, hides the detail banner.
            bandeauDetail.SetActive(_content != "");
        }

        public void CopyBandeauText()
        {
            // The first banner takes on the second banner's current text.
            bandeauTXT.text = bandeau2TXT.text;
        }



        public void SyncBandeauText()
        {
            bandeauTXT.text = bandeau2TXT.text;
        }
    }
}
