/*
 * Drives a navskid control window: it mirrors the state of the navskid held in linkedAction.link,
 * such as docking, drift, signal loss, recon data, torpedo count, pilot and sonar, onto UI images,
 * texts and animations. Awake caches the animator and hides the drift panel, Init binds the
 * program action, and Start fills the localized labels and runs a first drift refresh. After that,
 * outside code calls the On* handlers as events occur, and most of them do nothing while the
 * window is closed. OnAdriftUpdate and OnDockingStatusChange both end in UpdateRawImage and
 * UpdateSonarStatus, so the preview tint and sonar availability follow every status change.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using IFSCL;
using IFSCL.Skid;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    /// <summary>
    /// Fenetre du navskid
    /// </summary>
	public class FNavskidControlPrefab : FContentPrefab
	{
        /// <summary>
        /// Hidden from the Inspector because Awake fills it from the same GameObject.
        /// </summary>
        [HideInInspector]
		public Animator animator;
        public BtnSkidLw btnSkidLw;

        public TorpedoDisplay torpedoDisplay;
        public Image[] torpedosDisplay;
        public Image[] torpedosLoaderDisplay;

        /// <summary>
        /// Set by Init and read by nearly every method, so Init must run before any handler that
        /// touches linkedAction.link.
        /// </summary>
        public PrgNavskidControl linkedAction;

		public SonarDisplay sonarDisplay;

        public ShieldHullDisplay shieldHullDisplay;
        public TextMeshProUGUI adriftTitleTXT;
        public Countdown adrcoordoiftCountdown;
        public TextMeshProUGUI adriftDistanceTXT;
        public Image adriftGauge;
        public GameObject adriftContainer;

        public Image dockingLock;

        public RawImage rawImage;
        public TextMeshProUGUI voiceTXT;
        public Image voiceBar;
        public Image torpedoStillDisplay;

        public TextMeshProUGUI adriftTXT;
        public TextMeshProUGUI lostSignalTXT;
        public TextMeshProUGUI reconDataRequiredTXT;
        public TextMeshProUGUI reconDataAcquiredTXT;
        public GameObject[] darkenParts;

        public TextMeshProUGUI timerRandom_TXT;
        public TextMeshProUGUI navskidLetterTXT;
        /// <summary>
        /// Holds the last random value drawn in LateUpdate to build the timer text.
        /// </summary>
        public float blueSec = 0;

        public SkidPilotStateCard stateCardTranslated;
        public SkidPilotStateCard stateCardUnconscious;

        /// <summary>
        /// Marks that the drift panel's "adriftDisappear" animation has started, so a repeated
        /// update does not restart it while the panel is still active.
        /// </summary>
        private bool adriftContainerDisappearing = false;

        public void SetDock(bool _onOff)
        {
            if (_onOff)
            {
                animator.Play("navskidDockingOn");
            }
            else
            {
                animator.Play("navskidDockingOff");
            }
        }
        /// <summary>
        /// Fait office de constructeur
        /// </summary>
        public void Awake()
        {
            animator = GetComponent<Animator>();
            adriftContainer.gameObject.SetActive(false);
        }

        public bool CanBeOpened()
        {
            // The window is allowed anywhere except a core sector whose GetSuperc() reports its
            // shell as disconnected.
            return !linkedAction.link.lastRegisteredSector.isCoreSector || linkedAction.link.lastRegisteredSector.GetSuperc().IsShellConnected();
        }

        public void OnPortraitClick()
        {
            // Reads the driver from logicAction here, not from linkedAction.
            PrgNavskidControl action = logicAction as PrgNavskidControl;
            if (action.link.seaDriver != null)
            {
                // A driver translated on Replika opens the Replika factory map; any other driver
                // starts a map search on the driver's guide; with no driver the search uses the
                // navskid's own guide.
                if (action.link.seaDriver.IsTranslatedOnReplika())
                {
                    ProgramsF.GetAByOS<PrgReplikaFactoryMap>(osTarget).Execution(false, false);
                }
                else
                {
                    ProgramsF.GetAByOS<PrgVMap>(osTarget).StartResearch(CRDManager.C(action.link.seaDriver.GetGuide(true), true));
                }
            }
            else
            {
                ProgramsF.GetAByOS<PrgVMap>(osTarget).StartResearch(CRDManager.C(action.link.GetGuide(), true));
            }
        }
        public void OnDriverUpdate(LyokoGuerrier _newLG)
        {
            btnSkidLw.SetLw(_newLG);
            UpdatePilotStateCards(_newLG);
        }
        public void UpdatePilotStateCards(LyokoGuerrier driver)
        {
            // Each card is shown only when a driver exists and is in that state, so a null driver
            // hides both.
            stateCardTranslated.Display(driver != null && driver.IsTranslatedOnReplika(), driver);
            stateCardUnconscious.Display(driver != null && driver.IsUnconscious(), driver);
        }

        public void DisplayDockingLock(bool _onOff)
        {
            // Stops any fill tween still running, so a quick on-off-on sequence ends on the last
            // request.
            dockingLock.DOKill();
            if (_onOff)
            {
                // On means an empty lock (fill 0) and off a full lock (fill 1), each over one
                // second; a tween starts only when the fill is not already at its target.
                if (dockingLock.fillAmount != 0)
                {
                    dockingLock.DOFillAmount(0f, 1f);
                }
            }
            else
            {
                if (dockingLock.fillAmount != 1)
                {
                    dockingLock.DOFillAmount(1f, 1f);
                }
            }
        }

        public void OnShellDisconnected()
        {
            // A closed window is left alone, so only an open window can be force-closed when the
            // shell drops.
            if (!logicAction.IsOpen(false))
            {
                return;
            }
            if (!CanBeOpened())
            {
                logicAction.CloseWin(false);
            }
        }
        public void OnSectorChanged(Territoire t)
        {
            if (!logicAction.IsOpen(false))
            {
                return;
            }
            // The lock empties whenever the new sector is anything other than VarG.reseau.
            DisplayDockingLock(t != VarG.reseau);

            if (!CanBeOpened())
            {
                logicAction.CloseWin(false);
                return;
            }

            // Runs only when the window stays open, so the gauge colour follows the new sector
            // type.
            shieldHullDisplay.UpdateEnergyGaugeColor(linkedAction.link.dockedType, linkedAction.link.lastRegisteredSector.tType);
        }
        public void OnDockingStatusChange(SeaVehicleDockType _dockedType)
        {
            shieldHullDisplay.UpdateEnergyGaugeColor(_dockedType, linkedAction.link.lastRegisteredSector.tType);
            UpdateSonarStatus(false);

            // Propulsion animation runs only when undocked, since SeaVehicleDockType.none is the
            // undocked value.
            animator.SetBool("propulsionEnabled", _dockedType == SeaVehicleDockType.none);
            UpdateRawImage();
        }

        public void UpdateSonarStatus(bool direct)
        {
            sonarDisplay.SetBattleInProgress(linkedAction.link.GetGuide().battleProfile.inBattle, direct);
            // Sonar is usable only when the navskid is not docked and its signal is not scrambled.
            sonarDisplay.SetAvailable(!linkedAction.link.IsDocked() && linkedAction.link.adriftStatus != AdriftStatus.scrambledSignal);
        }

        public void Init(PrgNavskidControl _action)
        {
            linkedAction = _action;
            // Clearing the text also puts the voice bar at its empty-text position.
            SetVoiceTXT("");
        }

        public void SetBarColor()
        {
            // A name matching none of these four cases leaves the bar colour and letter as they
            // were.
            switch (linkedAction.link.nom)
            {
                case "navskidP":
                    voiceBar.color = new Color32(255, 0, 200, 255);
                    navskidLetterTXT.text = "P";
                    break;
                case "navskidR":
                    voiceBar.color = new Color32(255, 0, 0, 255);
                    navskidLetterTXT.text = "R";
                    break;
                case "navskidY":
                    voiceBar.color = new Color32(255, 215, 0, 255);
                    navskidLetterTXT.text = "Y";
                    break;
                case "navskidS":
                    voiceBar.color = new Color32(200, 255, 255, 255);
                    navskidLetterTXT.text = "S";
                    break;
            }
        }

        public void SetVoiceTXT(string _a)
        {
            voiceTXT.text = _a;
            // Only an exactly empty string uses the higher position; any other text, even a space,
            // lowers the bar to y 158.9.
            if (_a == "")
            {
                voiceBar.transform.localPosition = new Vector3(-113.97f, 165.64f);
            }
            else
            {
                voiceBar.transform.localPosition = new Vector3(-113.97f, 158.9f);
            }
        }

        public void UpdateRawImage()
        {
            if (logicAction.IsOpen(false) && linkedAction.link == null)
            {
                MSG.AffDebugInfo("reopening navskid window, nto assigned to a navskid, likely because we're doing a gamesave load with navskid that isn't yet coded to reload");
                // prevents debug spaming of exceptions if window should already be closed in the first place
                rawImage.texture = null;
                return;
            }

            // A closed window, or a navskid neither created nor being destroyed, gets no preview
            // image.
            if (!logicAction.IsOpen(false) || (linkedAction.link.GetStatus() != VirtualBuildStatus.created && linkedAction.link.GetStatus() != VirtualBuildStatus.inDestruction))
            {
                rawImage.texture = null;
                return;
            }

            // Destruction takes priority over docking, and docking over drift, so a docked navskid
            // shows blue whatever its drift status.
            if (linkedAction.link.GetStatus() == VirtualBuildStatus.inDestruction)
            {
                rawImage.texture = OptimizationManager.instance.rTex_navskidGrey;
                rawImage.color = new Color32(255, 0, 0, 255);
            }
            else if (linkedAction.link.IsDocked())
            {
                // on dock les navskid AVANT de calculer l'adrift (sinon c'est useless dans dock()
                rawImage.texture = OptimizationManager.instance.rTex_navskidGrey;
                rawImage.color = new Color32(80, 180, 255, 255);
            }
            else
            {
                switch (linkedAction.link.adriftStatus)
                {
                    case AdriftStatus.none:
                        rawImage.texture = OptimizationManager.instance.rTex_navskid;
                        rawImage.color = Color.white;
                        break;
                    case AdriftStatus.drifting:
                        rawImage.texture = OptimizationManager.instance.rTex_navskidGrey;
                        rawImage.color = new Color32(100, 30, 150, 255);
                        break;
                    case AdriftStatus.scrambledSignal:
                        rawImage.texture = OptimizationManager.instance.rTex_navskidGrey;
                        rawImage.color = new Color32(12, 26, 77, 255);
                        break;
                }
            }
            // Reached only when a texture was assigned; every early return skips the camera
            // update.
            Navskid3D.UpdateCams();
        }

        /// <summary>
        /// timeInSeconds defaults to -1, the value Start relies on when it calls with no argument.
        /// </summary>
        public void OnAdriftUpdate(float timeInSeconds= -1)
        {
            if (!logicAction.IsOpen(false))
            {
                return;
            }
            UpdateRawImage();

            // Once the panel is inactive the disappear flag is cleared, so a later scramble or
            // recovery can play the animation again.
            if (!adriftContainer.activeSelf)
            {
                adriftContainerDisappearing = false;
            }
            switch (linkedAction.link.adriftStatus)
            {
                case AdriftStatus.scrambledSignal:
                    // Scrambled and none both fade the panel out only if it is visible and not
                    // already fading; they differ only in whether "signal lost" shows.
                    if (adriftContainer.activeSelf && !adriftContainerDisappearing)
                    {
                        adriftContainerDisappearing = true;
                        adriftContainer.GetComponent<Animator>().Play("adriftDisappear");
                    }
                    lostSignalTXT.gameObject.SetActive(true);
                    break;
                case AdriftStatus.drifting:
                    // In this case the status is drifting, so the panel is always switched on at
                    // once, without an appear animation.
                    adriftContainer.SetActive(linkedAction.link.adriftStatus != AdriftStatus.none);
                    lostSignalTXT.gameObject.SetActive(false);
                    break;
                case AdriftStatus.none:
                    if (adriftContainer.activeSelf && !adriftContainerDisappearing)
                    {
                        adriftContainerDisappearing = true;
                        adriftContainer.GetComponent<Animator>().Play("adriftDisappear");
                    }
                    lostSignalTXT.gameObject.SetActive(false);
                    break;
            }

            UpdateReconInfo();

            // Darkened parts are visible only while the signal is scrambled.
            foreach (GameObject go in darkenParts)
            {
                go.SetActive(linkedAction.link.adriftStatus == AdriftStatus.scrambledSignal);
            }

            UpdateSonarStatus(false);
        }

        public void UpdateReconInfo()
        {
            // Recon texts appear only in the scrambled state; there they show "acquired" once
            // reconZone exists and is discovered, and "required" otherwise, including when
            // reconZone is null.
            if (linkedAction.link.adriftStatus == AdriftStatus.none || linkedAction.link.adriftStatus == AdriftStatus.drifting)
            {
                reconDataRequiredTXT.gameObject.SetActive(false);
                reconDataAcquiredTXT.gameObject.SetActive(false);
                return;
            }
            else if (linkedAction.link.reconZone != null && linkedAction.link.reconZone.locationDiscovered)
            {
                reconDataRequiredTXT.gameObject.SetActive(false);
                reconDataAcquiredTXT.gameObject.SetActive(true);
            }
            else
            {
                reconDataRequiredTXT.gameObject.SetActive(true);
                reconDataAcquiredTXT.gameObject.SetActive(false);
            }
        }
        public void OnReconZoneDiscovered()
        {
            UpdateReconInfo();
        }
        public void OnTorpedoUpdate(int _torpedos, bool direct= false)
        {
            // The still icon turns red at zero torpedoes and cyan for any other count, negatives
            // included, before the count goes to the torpedo display.
            if (_torpedos == 0)
            {
                torpedoStillDisplay.color = Color.red;
            }
            else
            {
                torpedoStillDisplay.color = Color.cyan;
            }
            torpedoDisplay.OnTorpedoUpdate(_torpedos, direct);
        }

		public void Start()
		{
            // Labels are filled here, after Awake, and the closing OnAdriftUpdate only acts if the
            // window is already open at that point.
            adriftTXT.text = MSG.GetSentence("adrift"/*"A la derive"*/);
            lostSignalTXT.text = MSG.GetSentence("signalLost"/*"SIGNAL PERDU"*/);
            reconDataRequiredTXT.text = MSG.GetSentence("reconDataRequired"/*"DONNEES DE RECONAISSANCE NECESSAIRES"*/);
            reconDataAcquiredTXT.text = MSG.GetSentence("reconDataAcquired");
            OnAdriftUpdate();
        }

        public void LateUpdate()
        {
            // Regenerates the timer text every frame while it is visible in the hierarchy.
            if (timerRandom_TXT.gameObject.activeInHierarchy)
            {
                // Random.Range with int bounds excludes the upper bound, so blueSec is between
                // 100000 and 400000 and always has six digits.
                blueSec = Random.Range(100000, 400001);
                // The text keeps digits 0-3, then a dot, then digit 5, dropping digit 4: 123456
                // becomes "1234.6".
                timerRandom_TXT.text = blueSec.ToString().Substring(0, 4) + "." + blueSec.ToString().Substring(5, 1);
            }
        }
    }
}
