/*
 * Refreshes and animates a transfer window whose circles, light lines, frames (cadres) and buttons
 * show which LyokoGuerrier is tied to the Skidbladnir or to each navskid, for the SkidTransMode
 * held by the SC PrgSkidTrans instance. SetTransMode switches the animator state and rebuilds
 * circles, cadres and lines for the chosen mode. AnimerTransfert filters that mode's selection
 * into a confirmed list and starts the AnimationTransfert coroutine. The coroutine plays the
 * circle, line and cadre animations, hands the list back to PrgSkidTrans.OnAnimationComplete, then
 * refreshes the circles. Cadres and buttons are matched to vessels by substrings of their
 * GameObject names. The mode is not cached in a field here: each method reads it again from the
 * program.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using TMPro;
using DG.Tweening;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
namespace IFSCL.Programs
{
    public class FSkidTransPrefab : FContentPrefab
    {
        /// <summary>
        /// One frame per vessel; the vessel is found from a substring of the frame's GameObject
        /// name, so renaming a frame changes which vessel it follows.
        /// </summary>
        public SkTransCadre[] cadres;

        /// <summary>
        /// One circle array per mode; only the array matching the current mode is refreshed or
        /// recoloured.
        /// </summary>
        public SkTransCircle[] dbq_circles;
        public SkTransCircle[] ebq_circles;
        public SkTransCircle[] dtl_circles;
        public SkTransCircle[] tsl_circles;

        public SkTransLightLine[] lightsLines;
        public BtnSkidLw[] btnSkidLw;
        public TextMeshProUGUI currentModeTXT;

        public GameObject blockEmbarquement;
        public GameObject blockDebarquement;
        public GameObject blockTranslation;
        public GameObject blockDetranslation;

        /// <summary>
        /// Set to true when AnimerTransfert starts the coroutine and back to false as its last
        /// step, so it spans the whole transfer animation.
        /// </summary>
        public bool IsAnimating;
        /// <summary>
        /// Starting colour of the three feedback images before each fades to white.
        /// </summary>
        public Color feedback_baseColor;
        
        public Image EBQ_onSetFeedback;
        public Image DTL_onSetFeedback;
        public Image TSL_onSetFeedback;
        
        /// <summary>
        /// Searched by sprite name in GetLwCircleMiniature.
        /// </summary>
        public Sprite[] bodyCircles;
        /// <summary>
        /// Its "transMode" integer holds the current SkidTransMode cast to int; SetTransMode
        /// compares against it to detect a mode change.
        /// </summary>
        public Animator animator;

        #region  window specifics
        [Header("window specifics")]
        public Sprite ihg_AMin1;
        public Sprite ihg_BMin1;

        public Sprite ihg_AMin2;
        public Sprite ihg_BMin2;

        public Sprite ihg_AMin3;
        public Sprite ihg_BMin3;

        /// <summary>
        /// Overlay shown while no mission has started; see CheckMissionBloc.
        /// </summary>
        public GameObject bloc;
        public TextMeshProUGUI blocTXT;
        #endregion

        public void Start ()
        {
            // Ensures a fresh window does not report a transfer in progress before any animation
            // has run.
            IsAnimating = false;
            blocTXT.text = MSG.GetWord ("blocNeedsMission");
        }

        public void PrintNavskidR ()
        {
            // Debug helper that logs the navskidR sea driver's translated name, or NULL when it
            // has none.
            if (VarG.navskidR.seaDriver != null)
            {
                Debug.Log ("VarG.navskidR.LGRef = " + VarG.navskidR.seaDriver.nomTraduit);
            }
            else
            {
                Debug.Log ("VarG.navskidR.LGRef = NULL");
            }
        }

        /// <summary>
        /// Only frames whose names contain navskidP, navskidR, navskidY or navskidS are updated,
        /// each with the docked state of the navskid looked up by that name. A skidbladnir frame,
        /// or any other name, is left unchanged.
        /// </summary>
        public void UpdateCadresStatus ()
        {
            int count = cadres.Length;
            for (int i = 0; i < count; i ++)
            {
                SkTransCadre sktc = cadres [i];
                if (sktc.name.Contains ("navskidP"))
                {
                    sktc.UpdateFromNavskidStatus (Navskid.GetNavskidByName ("navskidP", false).IsDocked ());
                }
                else if (sktc.name.Contains ("navskidR"))
                {
                    sktc.UpdateFromNavskidStatus (Navskid.GetNavskidByName ("navskidR", false).IsDocked ());
                }
                else if (sktc.name.Contains ("navskidY"))
                {
                    sktc.UpdateFromNavskidStatus (Navskid.GetNavskidByName ("navskidY", false).IsDocked ());
                }
                else if (sktc.name.Contains ("navskidS"))
                {
                    sktc.UpdateFromNavskidStatus (Navskid.GetNavskidByName ("navskidS", false).IsDocked ());
                }
            }
        }
        /// <summary>
        /// Starts the translation animation on every frame, whatever vessel it shows.
        /// </summary>
        void CallCadresTranslation ()
        {
            int count = cadres.Length;
            for (int i = 0; i < count; i ++)
            {
                cadres [i].AnimTranslater ();
            }
        }

        /// <summary>
        /// Builds the confirmed member list for the current mode, then starts the animation. It
        /// returns false, with no animation, when nothing qualifies, including when the mode is
        /// nothing. For embarquement, it keeps the lgRef of each ebq circle that CanEmbark accepts.
        /// For debarquement, it keeps dbqSelection members aboard and not translated. For
        /// detranslation, it keeps dtlSelection members that are translated.
        /// </summary>
        public bool AnimerTransfert ()
        {
            // Runs before any check, so it happens even when the method returns false.
            logicAction.PushFront (false);
            DebugLogList.LogSkTrans ("AnimerTransfert " + ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode.ToString ());

            List <LyokoGuerrier> confirmedLW = new List <LyokoGuerrier> ();

            if (ProgramsF.GetA_SC <PrgSkidTrans> ().skidTransMode == SkidTransMode.embarquement)
            {
                foreach (SkTransCircle ebq in ebq_circles)
                {
                    if (ebq.lgRef != null && LyokoGuideUtilities.CanEmbark (ebq.lgRef, true))
                        confirmedLW.Add (ebq.lgRef);
                }
            }
            else if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.debarquement)
            {
                foreach (LyokoGuerrier lw in ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).dbqSelection)
                {
                    if (lw.IsInSkidbladnirOrNavskid (true) && !lw.IsTranslatedOnReplika ())
                        confirmedLW.Add (lw);
                }
            }
            else if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.translation)
            {
                // Translation is allowed only if the tower the Skidbladnir is docked at is
                // activated by Camp.JEREMIE. Otherwise the query below is raised, the list stays
                // empty and the method returns false.
                if (Tour.GetByUnivID (Skidbladnir.instance.GetDockedTower (), null, false).IsActivatedBy (Camp.JEREMIE))
                {
                    foreach (LyokoGuerrier lw in ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).tslSelection)
                    {
                        // Only members aboard the vessel or a pod and not yet translated are
                        // kept.
                        if (lw.IsInSkidbladnirOrNavskid (true) && !lw.IsTranslatedOnReplika ())
                            confirmedLW.Add (lw);
                    }
                }
                else
                {
                    ProgramsF.GetA_SC <PrgSkidTrans> ().CompositeAnomalyQueryFast ("query_replikaTowerActivation");
                }
            }
            else if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.detranslation)
            {
                foreach (LyokoGuerrier lw in ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).dtlSelection)
                {
                    if (lw.IsTranslatedOnReplika ())
                        confirmedLW.Add (lw);
                }
            }

            // An empty list leaves IsAnimating false and starts no coroutine.
            if (confirmedLW.Count <= 0) return false;

            IsAnimating = true;
            StartCoroutine (AnimationTransfert (confirmedLW));
            return true;
        }

        /// <summary>
        /// Runs in order: ebq circles for embarquement, with a 2 s wait, then light lines, then the
        /// mode's cadre animation. A 1.5 s wait follows, then OnAnimationComplete, then the dbq
        /// circles are reset and visuals refreshed. Embarquement takes 3.5 s in all; the other
        /// modes take 1.5 s. The mode is read again at each step, so a mode change during a wait
        /// changes which later branches run.
        /// </summary>
        IEnumerator AnimationTransfert (List <LyokoGuerrier> confirmedLW)
        {
            DebugLogList.LogSkTrans ("animate skidTransfer of type "+ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode.ToString());

            if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.embarquement)
            {
                foreach (SkTransCircle ebq in ebq_circles)
                {
                    // Only circles whose member made it into the confirmed list animate; the
                    // others stay still.
                    if (confirmedLW.Contains (ebq.lgRef))
                        ebq.AnimEmbarquer ();
                }

                yield return new WaitForSeconds (2f);
            }

            // Lines must be given their members for the current mode before the lgRef check below,
            // or they would still carry the previous assignment.
            SetupLines ();
            foreach (SkTransLightLine item in lightsLines)
            {
                if (confirmedLW.Contains (item.lgRef))
                    item.AnimTransfer ();
            }
            
            switch (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode)
            {
                case SkidTransMode.embarquement :
                    {
                        // Cadres are reassigned first so the fill animation runs on the current
                        // drivers.
                        SetCadres ();
                        CallCadresFill (false);
                        break;
                    }
                case SkidTransMode.debarquement :
                    {
                        CallCadresDebarquement ();
                        break;
                    }
                case SkidTransMode.translation :
                    {
                        CallCadresTranslation ();
                        break;
                    }
                case SkidTransMode.detranslation :
                    {
                        SetCadres ();
                        CallCadresFill_DTL (false);
                        break;
                    }
            }

            yield return new WaitForSeconds (1.5f);

            // The program receives the same confirmed list that was animated, after the animations
            // have had 1.5 s to play.
            ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).OnAnimationComplete (confirmedLW);

            if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.debarquement)
            {
                // Every dbq circle is reset with a null argument, not just the confirmed ones.
                foreach (SkTransCircle item in dbq_circles)
                {
                    item.AnimDebarquer (null);
                }
            }

            UpdateCircleVisuals ();

            // Cleared only when the coroutine reaches its end; if it is stopped early, the flag
            // stays true.
            IsAnimating = false;
        }

        /// <summary>
        /// Called when the mode-change animation ends; it refreshes the buttons and circles for the
        /// new mode.
        /// </summary>
        public void AnmOnSetModeComplete ()
        {
            DebugLogList.LogSkTrans ("anim on set mode Complete");
            SetupSkidBtn ();
            UpdateCircleVisuals ();
        }

        void CallCadresDebarquement ()
        {
            int count = cadres.Length;
            for (int i = 0; i < count; i ++)
            {
                cadres [i].AnimDebarquer ();
            }
        }

        /// <summary>
        /// With true, as called from SetTransMode, the flag is passed to each frame's
        /// AnimEmbarquer; after a transfer it is called with false.
        /// </summary>
        void CallCadresFill (bool onlyThoseAlreadyInsideSkid = false)
        {
            int count = cadres.Length;
            for (int i = 0; i < count; i ++)
            {
                cadres [i].AnimEmbarquer (onlyThoseAlreadyInsideSkid);
            }
        }

        /// <summary>
        /// Gives each light line its member for the current mode; the four checks are exclusive
        /// because there is only one mode. An exception is shown through MSG.AffCriticalInfo and
        /// stops the remaining lines.
        /// </summary>
        void SetupLines ()
        {
            try
            {
                if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.embarquement)
                {
                    foreach (SkTransLightLine item in lightsLines)
                    {
                        item.SetAutoLw_EBQ ();
                    }
                }

                if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.debarquement)
                {
                    foreach (SkTransLightLine item in lightsLines)
                    {
                        item.SetAutoLw_DBQ ();
                    }
                }

                if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.translation)
                {
                    foreach (SkTransLightLine item in lightsLines)
                    {
                        item.SetAutoLw_TSL ();
                    }
                }

                if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.detranslation)
                {
                    foreach (SkTransLightLine item in lightsLines)
                    {
                        item.SetAutoLw_DTL ();
                    }
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo ("SetLines: " + e);
            }
        }

        public void SetTransMode (SkidTransMode transMode)
        {
            // The logic action is pushed only when the new mode differs from the animator's stored
            // integer, so setting the same mode again skips it.
            if (animator.GetInteger ("transMode") != ((int) transMode))
            {
                logicAction.PushFront (false);
            }
            animator.SetInteger ("transMode", (int)transMode);

            // Circles, cadres and lines are all rebuilt even when the mode is unchanged.
            UpdateCircleVisuals ();
            SetCadres ();
            // True here, unlike the false passed after an animated transfer.
            CallCadresFill (true);
            SetupLines ();
            string modeTXT = "";
            switch (transMode)
            {
                case SkidTransMode.embarquement :
                    {
                        // French and Spanish use one set of abbreviations; every other language
                        // uses the second set. For example, translation with English gives TLI and
                        // with French gives TSL.
                        if (VarG.langage == "fr" || VarG.langage == "es") modeTXT = "EBQ";
                        else modeTXT = "EIN";
                        break;
                    }
                case SkidTransMode.debarquement :
                    {
                        if (VarG.langage == "fr" || VarG.langage == "es") modeTXT = "DBQ";
                        else modeTXT = "EOUT";
                        break;
                    }
                case SkidTransMode.translation :
                    {
                        if (VarG.langage == "fr" || VarG.langage == "es") modeTXT = "TSL";
                        else modeTXT = "TLI";
                        break;
                    }
                case SkidTransMode.detranslation :
                    {
                        if (VarG.langage == "fr" || VarG.langage == "es") modeTXT = "DTL";
                        else modeTXT = "TLO";
                        break;
                    }
            }
            // For mode nothing, the label is left as it was. Otherwise it shows the localized mode
            // word in upper case, followed by the abbreviation in white inside brackets.
            if (transMode != SkidTransMode.nothing) currentModeTXT.text = MSG.GetWord (transMode.ToString ()).ToUpper() + " [<color=white>" + modeTXT + "</color>]";
        }

        /// <summary>
        /// Plays a one-shot fill on the ebq feedback image: the fill goes from 0 to 1 over 0.8 s,
        /// the fade to white starts after 0.7 s, and the image is hidden when the fill completes.
        /// </summary>
        public void OnLwSetForEBQ ()
        {
            // While the image is visible, further calls return at once, so rapid calls do not
            // restart the fill.
            if (EBQ_onSetFeedback.gameObject.activeSelf) return;
            EBQ_onSetFeedback.color = feedback_baseColor;
            EBQ_onSetFeedback.fillAmount = 0f;
            EBQ_onSetFeedback.gameObject.SetActive (true);
            // Kills any tweens left on the image before new ones are added, so only one fill and
            // one fade run at a time.
            EBQ_onSetFeedback.DOKill ();
            EBQ_onSetFeedback.DOColor (Color.white, .3f).SetDelay (.7f);
            EBQ_onSetFeedback.DOFillAmount (1, .8f)
                    .OnComplete (()=>{
                EBQ_onSetFeedback.gameObject.SetActive (false);
            }); 
        }

        /// <summary>
        /// Out of any mode there is no boarding selection: a boarding feedback still showing is
        /// stopped and hidden.
        /// </summary>
        public void ClearEbqSelection ()
        {
            EBQ_onSetFeedback.DOKill ();
            EBQ_onSetFeedback.gameObject.SetActive (false);
        }

        /// <summary>
        /// Same one-shot fill as OnLwSetForEBQ, on the dtl feedback image.
        /// </summary>
        public void OnLwSetForDTL ()
        {
            if (DTL_onSetFeedback.gameObject.activeSelf) return;
            DTL_onSetFeedback.color = feedback_baseColor;
            DTL_onSetFeedback.fillAmount = 0f;
            DTL_onSetFeedback.gameObject.SetActive (true);
            DTL_onSetFeedback.DOKill ();
            DTL_onSetFeedback.DOColor (Color.white, .3f).SetDelay (.7f);
            DTL_onSetFeedback.DOFillAmount (1, .8f)
                    .OnComplete (()=>{
                DTL_onSetFeedback.gameObject.SetActive (false);
            }); 
        }

        /// <summary>
        /// Same one-shot fill as OnLwSetForEBQ, on the tsl feedback image.
        /// </summary>
        public void OnLwSetForTSL ()
        {
            if (TSL_onSetFeedback.gameObject.activeSelf) return;
            TSL_onSetFeedback.color = feedback_baseColor;
            TSL_onSetFeedback.fillAmount = 0f;
            TSL_onSetFeedback.gameObject.SetActive (true);
            TSL_onSetFeedback.DOKill ();
            TSL_onSetFeedback.DOColor (Color.white, .3f).SetDelay (.7f);
            TSL_onSetFeedback.DOFillAmount (1, .8f)
                    .OnComplete (()=>{
                TSL_onSetFeedback.gameObject.SetActive (false);
            }); 
        }

        public void CheckMissionBloc ()
        {
            // The overlay is active exactly while MissionManager.started is false.
            bloc.gameObject.SetActive (!MissionManager.started);
        }

        public void OnDriversUpdate ()
        {
            // Skipped while the window's GameObject is inactive; the buttons are rebuilt when the
            // mode animation completes.
            if (!gameObject.activeSelf) return;
            SetupSkidBtn ();
        }

        public void OnLwDevirted ()
        {
            // Ignored unless the logic action is open.
            if (!logicAction.IsOpen ()) return;
            UpdateCircleVisuals ();
            SetCadres ();
        }

        /// <summary>
        /// Unlike OnLwDevirted, this refresh does not check whether the window is open.
        /// </summary>
        public void OnPodLwTransition ()
        {
            UpdateCircleVisuals ();
            SetCadres ();
            SetupSkidBtn ();
        }

        /// <summary>
        /// Gives each button the sea driver of its vessel, matched by name. The skidbladnir is
        /// checked first and always takes its driver. Each navskid takes its driver only when its
        /// adriftStatus is none; every other case passes null. An exception is shown through
        /// MSG.AffCriticalInfo and stops the remaining buttons.
        /// </summary>
        void SetupSkidBtn ()
        {
            try
            {
                DebugLogList.LogSkTrans ("SetupSkidBtn");
                LyokoGuerrier LGRef = null;
                foreach (BtnSkidLw item in btnSkidLw)
                {
                    if (item.name.Contains ("skidbladnir"))
                    {
                        LGRef = VarG.skidbladnir.seaDriver;
                    }
                    else if (item.name.Contains ("navskidP") && VarG.navskidP.adriftStatus == AdriftStatus.none)
                    {
                        LGRef = VarG.navskidP.seaDriver;
                    }
                    else if (item.name.Contains ("navskidR") && VarG.navskidR.adriftStatus == AdriftStatus.none)
                    {
                        LGRef = VarG.navskidR.seaDriver;
                    }
                    else if (item.name.Contains ("navskidY") && VarG.navskidY.adriftStatus == AdriftStatus.none)
                    {
                        LGRef = VarG.navskidY.seaDriver;
                    }
                    else if (item.name.Contains ("navskidS") && VarG.navskidS.adriftStatus == AdriftStatus.none)
                    {
                        LGRef = VarG.navskidS.seaDriver;
                    }
                    else
                    {
                        LGRef = null;
                    }

                    // These null-driver logs are written once per button, not once per call.
                    if (VarG.skidbladnir.seaDriver == null)
                    {
                        DebugLogList.LogSkTrans ("VarG.skidbladnir.LGRef is NULL");
                    }
                    if (VarG.navskidP.seaDriver == null) 
                    {
                        DebugLogList.LogSkTrans ("VarG.navskidP.LGRef is NULL");
                    }

                    item.SetLw (LGRef);
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo ("SetSkidBtn: "+e);
            }
        }

        /// <summary>
        /// Refreshes the buttons and circles without touching cadres or lines.
        /// </summary>
        void RAZ ()
        {
            SetupSkidBtn ();
            UpdateCircleVisuals ();
        }

        /// <summary>
        /// Uses the same name and adrift mapping as SetupSkidBtn, but falls back to a member set on
        /// the vessel's pod when no driver is found. For example, a frame named cadre_navskidR
        /// whose navskid is adrift gets null first, then the member from SeaVehicle "navskidR".
        /// Unlike the other refresh methods, it has no try/catch.
        /// </summary>
        void SetCadres ()
        {
            LyokoGuerrier LGRef;
            foreach (SkTransCadre cadre in cadres)
            {
                if (cadre.name.Contains ("skidbladnir"))
                {
                    LGRef = VarG.skidbladnir.seaDriver;
                }
                else if (cadre.name.Contains ("navskidP") && VarG.navskidP.adriftStatus == AdriftStatus.none)
                {
                    LGRef = VarG.navskidP.seaDriver;
                }
                else if (cadre.name.Contains ("navskidR") && VarG.navskidR.adriftStatus == AdriftStatus.none)
                {
                    LGRef = VarG.navskidR.seaDriver;
                }
                else if (cadre.name.Contains ("navskidY") && VarG.navskidY.adriftStatus == AdriftStatus.none)
                {
                    LGRef = VarG.navskidY.seaDriver;
                }
                else if (cadre.name.Contains ("navskidS") && VarG.navskidS.adriftStatus == AdriftStatus.none)
                {
                    LGRef = VarG.navskidS.seaDriver;
                }
                else
                {
                    LGRef = null;
                }
                
                if (LGRef == null)
                    LGRef = LyokoGuerrierUtils.GetLwSetOnPod (SeaVehicle.GetByName (cadre.name.Replace ("cadre_", "")));
                
                cadre.SetLw (LGRef);
            }
        }

        /// <summary>
        /// Gives each circle of the current mode's array its member; only one branch runs. The
        /// colour update below runs even if the assignment throws, because the exception is caught
        /// first.
        /// </summary>
        public void UpdateCircleVisuals ()
        {
            try
            {
                if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.embarquement)
                {
                    foreach (SkTransCircle item in ebq_circles)
                    {
                        item.SetAutoLw_EBQ ();
                    }
                }

                else if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.debarquement)
                {
                    foreach (SkTransCircle item in dbq_circles)
                    {
                        item.SetAutoLw_DBQ ();
                    }
                }

                else if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.translation)
                {
                    foreach (SkTransCircle item in tsl_circles)
                    {
                        // Translation circles use SetAutoLw_TLS, while the matching line method is
                        // SetAutoLw_TSL.
                        item.SetAutoLw_TLS ();
                    }
                }

                else if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.detranslation)
                {
                    foreach (SkTransCircle item in dtl_circles)
                    {
                        item.SetAutoLw_DTL ();
                    }
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo ("SetCircles: " + e);
            }

            UpdateCircleColors ();
        }

        /// <summary>
        /// Recolours only the current mode's circles; the four checks cannot match more than once.
        /// An exception is shown through MSG.AffCriticalInfo.
        /// </summary>
        public void UpdateCircleColors ()
        {
            DebugLogList.LogSkTrans ("UpdateCircleColors");
            try
            {   
                if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.embarquement)
                {
                    foreach (SkTransCircle item in ebq_circles)
                    {
                        item.UpdateColor ();
                    }
                }

                if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.debarquement)
                {
                    foreach (SkTransCircle item in dbq_circles)
                    {
                        item.UpdateColor ();
                    }
                }

                if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.translation)
                {
                    foreach (SkTransCircle item in tsl_circles)
                    {
                        item.UpdateColor ();
                    }
                }

                if (ProgramsF.GetAByOS <PrgSkidTrans> (OSTarget.SC).skidTransMode == SkidTransMode.detranslation)
                {
                    foreach (SkTransCircle item in dtl_circles)
                    {
                        item.UpdateColor ();
                    }
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo ("UpdateCircleColors: "+e);
            }
        }

        /// <summary>
        /// Returns the first sprite named "skidEmbarquement_" followed by the member's character
        /// enum name, or null when none matches. _LG must not be null, since its character is read.
        /// </summary>
        public Sprite GetLwCircleMiniature (LyokoGuerrier _LG)
        {
            foreach (Sprite presetMini in bodyCircles)
            {
                if (presetMini.name == ("skidEmbarquement_") + _LG.character.ToString ())
                {
                    return presetMini;
                }
            }
            return null;
        }

        public void UpdateNavskidButtonsStatus ()
        {
            // Ignored unless the logic action is open.
            if (!logicAction.IsOpen ()) return;
            foreach (BtnSkidLw skidBtn in btnSkidLw)
            {
                if (skidBtn.name.Contains ("skidbladnir"))
                {
                     // The Skidbladnir button is always given true with AdriftStatus.none. Each
                     // navskid button gets its navskid's IsMater result and current adriftStatus.
                     skidBtn.UpdateNavskidStatus (true, AdriftStatus.none);
                }
                else if (skidBtn.name.Contains ("navskidP"))
                {
                     skidBtn.UpdateNavskidStatus (VarG.navskidP.IsMater(), VarG.navskidP.adriftStatus);
                }
                else if (skidBtn.name.Contains ("navskidR"))
                {
                     skidBtn.UpdateNavskidStatus (VarG.navskidR.IsMater(), VarG.navskidR.adriftStatus);
                }
                else if (skidBtn.name.Contains ("navskidY"))
                {
                     skidBtn.UpdateNavskidStatus (VarG.navskidY.IsMater(), VarG.navskidY.adriftStatus);
                }
                else if (skidBtn.name.Contains ("navskidS"))
                {
                     skidBtn.UpdateNavskidStatus (VarG.navskidS.IsMater(), VarG.navskidS.adriftStatus);
                }
            }
        }

        /// <summary>
        /// The detranslation counterpart of CallCadresFill; the flag is passed to each frame's
        /// AnimDetranslater.
        /// </summary>
        void CallCadresFill_DTL (bool onlyThoseAlreadyInsideSkid = false)
        {
            int count = cadres.Length;
            for (int i = 0; i < count; i ++)
            {
                cadres [i].AnimDetranslater (onlyThoseAlreadyInsideSkid);
            }
        }
    }
}
