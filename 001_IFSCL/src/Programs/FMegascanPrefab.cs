/*
 * Sets up a scan display that switches one video player between two clips, each with its own audio
 * and text set. On Awake it finds a child VideoPlayer, including inactive ones, stops it, and
 * routes its end-of-clip and frame-ready events to the PrgMegascan fetched for OSTarget.SC.
 * SetMonoscanClip or SetSuperscanClip then choose the clip, audio and visible texts.
 */
using IFSCL.Programs;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Video;

namespace IFSCL.Programs
{
    public class FMegascanPrefab : FContentPrefab
    {
        public GameObject containerMonoscanTexts;
        public GameObject containerSuperscanTexts;
        public List<TextMeshProUGUI> infoNumTours_monoscan;
        public List<TextMeshProUGUI> infoCrdTours_monoscan;
        public List<TextMeshProUGUI> infoNumTours_superscan;
        public List<TextMeshProUGUI> infoCrdTours_superscan;

        public VideoPlayer videoPlayer;
        public VideoClip monoscan;
        public VideoClip superscan;
        public AudioClip monoscanAudio;
        public AudioClip superscanAudio;

        void Awake()
        {
            videoPlayer = GetComponentInChildren<VideoPlayer>(true);
            videoPlayer.Stop();
            // Removing before adding leaves a single subscription even if this handler was already
            // attached to the player.
            videoPlayer.loopPointReached -= ProgramsF.GetAByOS<PrgMegascan>(OSTarget.SC).EndReachedDelegate;
            videoPlayer.loopPointReached += ProgramsF.GetAByOS<PrgMegascan>(OSTarget.SC).EndReachedDelegate;
            videoPlayer.frameReady -= ProgramsF.GetAByOS<PrgMegascan>(OSTarget.SC).OnFrameReady;
            videoPlayer.frameReady += ProgramsF.GetAByOS<PrgMegascan>(OSTarget.SC).OnFrameReady;
        }

        public void SetMonoscanClip()
        {
            videoPlayer.clip = monoscan;
            // Needs the inherited audioSources to hold at least one entry; an empty list throws
            // here.
            audioSources[0].clip = monoscanAudio;
            // Only the text container matching the chosen clip stays active.
            containerMonoscanTexts.gameObject.SetActive(true);
            containerSuperscanTexts.gameObject.SetActive(false);
        }

        public void SetSuperscanClip()
        {
            videoPlayer.clip = superscan;
            audioSources[0].clip = superscanAudio;
            containerMonoscanTexts.gameObject.SetActive(false);
            containerSuperscanTexts.gameObject.SetActive(true);
        }
    }
}
