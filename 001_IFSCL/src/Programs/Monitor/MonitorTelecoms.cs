/*
 * Drives a monitor screen that, while shown, puts the 3D city map into telecom mode and fills a
 * bar with phone portraits of eligible characters. Showing the screen starts a coroutine that
 * filters the global character list and reveals one portrait every 0.75 seconds. Portrait objects
 * are pooled and reused, and new ones are created only when the pool runs short. Hiding the screen
 * fades the bar out, stops the coroutine and resets phone location; the bar is deactivated only
 * once that fade completes.
 */
using DG.Tweening;
using IFSCL.VirtualWorld;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Monitor
{
    public class MonitorTelecoms : MonitorScreen
    {
        public RealMapItem selectedItem;

        public Transform phoneBar;
        /// <summary>
        /// Pooled portraits, hidden rather than destroyed between searches, so index i matches
        /// locateLISTE[i] on the current pass.
        /// </summary>
        public List<PortraitPhoneLoc> instantiatedPortraits = new List<PortraitPhoneLoc>();

        /// <summary>
        /// Anchors whose local x gives the slide target for each portrait index.
        /// </summary>
        public List<GameObject> portraitPosList = new List<GameObject>();

        public int currentPortraitID;

        /// <summary>
        /// Handle to the running CallPortraits coroutine, kept so a restart or hide can stop it.
        /// </summary>
        Coroutine CCp;

        public List<LyokoGuerrier> locateLISTE = new List<LyokoGuerrier>();

        public override void OnShow()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.telecom, true);
                ResearchPhones();
            }
        }

        public override void OnHide()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.telecom, false);
            }

            // Runs even outside play mode, with a zero-length fade.
            StopPhoneResearch(true);
        }

        public void ResearchPhones()
        {
            // Stopping the previous run keeps two coroutines from advancing currentPortraitID
            // together.
            if (CCp != null)
            {
                StopCoroutine(CCp);
            }
            CCp = StartCoroutine(CallPortraits());
        }

        public IEnumerator CallPortraits()
        {
            Debug.Log("CALL PORTRAITS");
            phoneBar.gameObject.SetActive(true);
            phoneBar.gameObject.GetComponent<Image>().SetTransparency(0f);
            phoneBar.gameObject.GetComponent<Image>().DOKill();
            phoneBar.gameObject.GetComponent<Image>().DOFade(0.5f, 1f);
            locateLISTE.Clear();
            foreach (LyokoGuerrier potentialGuerrier in LyokoGuerrier.listeLG)
            {
                if (!potentialGuerrier.IsGameAvailable())
                {
                    continue;
                }
                // Aelita qualifies only when aelitaBoundToEarth is set; every candidate must also
                // be known or a temporary ally.
                if ((VarG.aelita != potentialGuerrier || LyokoGuerrierUtils.aelitaBoundToEarth) && (potentialGuerrier.isKnownFromSC || potentialGuerrier.IsTempAlly()))
                {
                    locateLISTE.Add(potentialGuerrier);
                }
            }
            prefabLink.PlayOneShot(BanqueSonore.instance.data.cityMapPhoneBarAppear);
            PhoneGuide.ResizeUpAll();
            // Starts at -1 because PhoneLoc_nextPortrait increments before indexing: with three
            // characters the loop shows ids 0, 1 and 2, then stops at Count-1; an empty list runs
            // no iterations.
            currentPortraitID = -1;
            foreach (PortraitPhoneLoc ppl in instantiatedPortraits)
            {
                ppl.gameObject.SetActive(false);
            }
            while (currentPortraitID < locateLISTE.Count - 1)
            {
                PhoneLoc_nextPortrait();
                yield return new WaitForSeconds(0.75f);
            }
            Debug.Log("maxportraits PHONE reached");
            currentPortraitID = 0;
        }

        public void PhoneLoc_nextPortrait()
        {
            currentPortraitID++;
            // The id can exceed the pool by at most one, so a single instantiation per call is
            // enough.
            if (currentPortraitID >= instantiatedPortraits.Count)
            {
                GameObject gameObject = Instantiate(GameSceneData.ResourcesLoadReplacement("PortraitPhonePrefab") as GameObject);
                gameObject.transform.SetParent(phoneBar, false);
                instantiatedPortraits.Add(gameObject.GetComponent<PortraitPhoneLoc>());
            }
            instantiatedPortraits[currentPortraitID].SetPortrait(locateLISTE[currentPortraitID], currentPortraitID);
            LyokoGuerrier.GetByCharacter(locateLISTE[currentPortraitID].character).phoneGuide.gameObject.SetActive(true);
            instantiatedPortraits[currentPortraitID].gameObject.SetActive(true);
            instantiatedPortraits[currentPortraitID].animator.enabled = true;
            PortraitPhoneLoc.SimulateClick(locateLISTE[currentPortraitID], false);
        }

        public void StopPhoneResearch(bool direct = false)
        {
            float num = 0.5f;
            if (direct)
            {
                num = 0f;
            }

            currentPortraitID = 0;
            phoneBar.gameObject.GetComponent<Image>().DOKill();
            // dky deactivates the bar only after the fade, so the fade stays visible.
            phoneBar.gameObject.GetComponent<Image>().DOFade(0f, num).OnComplete(dky);
            if (CCp != null)
            {
                StopCoroutine(CCp);
            }

            PortraitPhoneLoc.RazLocPhone();
        }

        private void dky()
        {
            phoneBar.gameObject.SetActive(false);
        }

        public void OnRazLocPhones()
        {
            foreach (PortraitPhoneLoc b in instantiatedPortraits)
            {
                b.selectionFeedback.SetActive(false);
            }
        }

        public override RealMapItem GetSelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }

        public void DoSlidePortrait(PortraitPhoneLoc _ppl, int id)
        {
            // Indices without an anchor are ignored, leaving the portrait in place and its button
            // unchanged.
            if (id >= portraitPosList.Count || portraitPosList[id] == null)
            {
                return;
            }
            // Killing running tweens first stops an earlier slide from fighting the new one.
            DOTween.Kill(_ppl.transform, false);
            _ppl.transform.DOLocalMoveX(portraitPosList[id].transform.localPosition.x, 1f);
            _ppl.GetComponent<Button>().enabled = true;
            prefabLink.PlayOneShot(BanqueSonore.instance.data.cityMapPhoneAppear);
        }
    }
}
