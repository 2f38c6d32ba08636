/*
 * Drives a window that shows a 3D view following Aelita's virtual guide. tryToOpen and the
 * per-tick UpdateTimersFast both rely on CanOpen, which refreshes linkedGuide, writes the failure
 * reason into the unstable box and picks the visual camera's culling mask. SetVisual then turns
 * the view on or off: it reparents the shared VisuelAelita3D singleton under the guide or back to
 * the stage, and fades the mask, sound and unstable box. towerState is static, so every instance
 * of this window shares it through setTowerInterior and CanOpen.
 */
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgVisuelUHD : ProgramsF
    {
        public FVisuelUHDPrefab graph;
        /// <summary>
        /// Replaced in Initialisation by the Y scale of graph.rawImageContainer.
        /// </summary>
        public float originalYScale = 1;
        public int avancement;
        public bool appel_1_fois_par_virt;
        /// <summary>
        /// Guards SetVisual so the on and off transitions (animation, sound, reparenting) run once
        /// per change rather than every tick.
        /// </summary>
        public bool actif;
        /// <summary>
        /// Caches the territory name so the camera background colour is only reassigned when the
        /// guide changes territory; SetVisual clears it on turning off so the next turn-on
        /// reapplies the colour.
        /// </summary>
        public string lastSectorName;
        private CarteGraph cg;
        /// <summary>
        /// Starts true, so the first open tick where the guide has no com card plays the annex
        /// opening animation.
        /// </summary>
        private bool annexeClose = true;
        public static bool rotateUp;
        private static bool towerState;
        public LyokoGuide linkedGuide;

        public PrgVisuelUHD(params object[] args) : base(args)
        {
        }

        /// <summary>
        /// Checks run in a fixed order: recent system launch, then already open, then CanOpen.
        /// CanOpen still updates linkedGuide, the reason text and possibly the culling mask even
        /// when it refuses.
        /// </summary>
        public void tryToOpen()
        {
            if (StoryConstantREF.GetByEnum(StoryConstantType.systemLaunchIsRecent).IsOn())
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.systemLaunchRecent, OSTarget.SC);
                return;
            }

            if (IsOpen(false))
            {
                AffDejaInit(MSG.GetWindowTitleName("visuelAelita"), MSGcolor.blue);
                return;
            }

            if (CanOpen())
            {
                Execution(true, false);
                return;
            }

            CompositeAnomaly("visuelAelitaImpo");
        }

        /// <summary>
        /// On turning on, the one-time work is gated by actif, but the sector background check runs
        /// on every call. Turning off also shows the unstable box when it is hidden, even if the
        /// visual was already off.
        /// </summary>
        public void SetVisual(bool toON, bool direct = false, bool andClose = false)
        {
            if (toON)
            {
                if (!actif)
                {
                    actif = true;
                    VisuelAelita3D.Instance.Show(true);
                    VisuelAelita3D.Instance.transform.SetParent(linkedGuide.transform);
                    VisuelAelita3D.Instance.transform.DOLocalRotate(Vector3.zero, 0.01f, RotateMode.Fast);
                    rotateUp = false;
                    graph.scanLineJitterAnm.Play("visuelUHD_in", -1, 0f);
                    // Kills tweens on maskComplet without completing them, so an earlier fade
                    // cannot fight the new one.
                    DOTween.Kill(graph.maskComplet, false);
                    graph.maskComplet.DOFade(0f, 3f).SetDelay(0.5f);
                    ASF_PlayOneShot(BanqueSonore.instance.data.visuelStartEnd, 1f);
                    audioSourceFenetre.loop = true;
                    audioSourceFenetre.clip = BanqueSonore.instance.data.visuelIdle;
                    audioSourceFenetre.Play();
                    graph.unstableBox.SetActive(true);
                    // The box is activated first so its fade can play, and it is deactivated once
                    // the fade reaches zero.
                    graph.unstableBox.GetComponent<CanvasGroup>().DOFade(0, 0.2f).OnComplete(
                                                                                        delegate ()
                                                                                        {
                                                                                            graph.unstableBox
                                                                                                .SetActive(false);
                                                                                        });
                }

                // Example: moving from one territory to another changes GetNom, so the background
                // colour switches once and lastSectorName records the new name.
                if (lastSectorName != linkedGuide.GetTerritoire().GetNom())
                {
                    VisuelAelita3D.Instance.camVisuel.backgroundColor =
                        linkedGuide.GetTerritoire().BgVisuelColor;
                    lastSectorName = linkedGuide.GetTerritoire().GetNom();
                }
            }
            else
            {
                if (actif)
                {
                    actif = false;
                    graph.scanLineJitterAnm.Play("visuelUHD_out", -1, 0f);
                    audioSourceFenetre.loop = false;
                    audioSourceFenetre.Stop();
                    ASF_PlayOneShot(BanqueSonore.instance.data.visuelStartEnd, 1f);
                    DOTween.Kill(graph.maskComplet, false);
                    // With andClose the mask goes fully opaque before the window closes; otherwise
                    // it settles at 0.85 and the camera's culling mask becomes 0, so it renders no
                    // layers.
                    if (andClose)
                        graph.maskComplet.DOFade(1, 0.1f).OnComplete(
                            delegate ()
                            {
                                CloseWin(false);
                            });
                    else
                        graph.maskComplet.DOFade(0.85f, 0.1f).OnComplete(
                            delegate ()
                            {
                                CullingToZero();
                            });
                    // Returning the singleton to the stage stops it following the guide while
                    // hidden.
                    VisuelAelita3D.Instance.transform.SetParent(AbstractWorldStage.instance.transform);
                }

                if (!graph.unstableBox.activeSelf)
                {
                    graph.unstableBox.GetComponent<CanvasGroup>().alpha = 0;
                    graph.unstableBox.SetActive(true);
                    graph.unstableBox.GetComponent<CanvasGroup>().DOFade(1, 0.2f);
                }

                // Cleared so the next turn-on reapplies the territory background colour.
                lastSectorName = null;
            }
        }

        /// <summary>
        /// Only acts while the visual is on; otherwise camControl is left as it is.
        /// </summary>
        public override void LockCamControl(bool a)
        {
            if (actif)
                graph.camControl.enabled = !a;
        }

        /// <summary>
        /// actif is reset here directly, because the close path calls SetVisual with andClose
        /// false.
        /// </summary>
        public override void OnCloseFinished()
        {
            actif = false;
            VirtualWorld.AbstractVirtualWorld.instance.directionalLightUHD.SetActive(false);
            graph.annexe.gameObject.SetActive(false);
            VisuelAelita3D.Instance.Hide(true);
            base.OnCloseFinished();
        }

        /// <summary>
        /// The annex closes only if it is currently open. SetVisual gets andClose false because the
        /// window is already closing.
        /// </summary>
        public override void OnCloseStarted(bool direct = false)
        {
            if (!annexeClose)
            {
                annexeClose = true;
                graph.annexe.anim.Play("annexeCarteClose");
            }

            SetVisual(false, false, false);

            rotateUp = false;
        }

        /// <summary>
        /// towerState is set true just before setTowerInterior(false) so that the state differs and
        /// the branch runs, leaving towerState false. If linkedGuide is null that call returns
        /// early and towerState stays true.
        /// </summary>
        public override void OnOpenStarted()
        {
            VirtualWorld.AbstractVirtualWorld.instance.directionalLightUHD.SetActive(true);
            towerState = true;
            setTowerInterior(false);
            VisuelAelita3D.Instance.Show(true);
            // A zero-length fade sets the mask alpha at once.
            graph.maskComplet.DOFade(0.85f, 0f);
            audioSourceFenetre.loop = false;
            // Plays the empty-card state at normalized time 1, its final frame.
            graph.annexe.anim.Play("annexeCarteEmpty", 0, 1f);
        }

        public override void OnOpenFinished()
        {
            graph.annexe.gameObject.SetActive(false);
            graph.annexe.transform.localScale = new Vector3(1f, 1f, 1f);
            graph.carteanim.SetLGref(VarG.aelita);
            base.OnOpenFinished();
        }

        /// <summary>
        /// Pushes the guide's stats into cg only while the window is open. The tower state comes
        /// from the current vehicle if there is one, otherwise from the guide. With no guide it
        /// only tries to acquire one, so the tower update waits for the next call.
        /// </summary>
        public void UpdateTimerFromLG()
        {
            if (IsOpen(false) && cg && linkedGuide)
                cg.SetValues(linkedGuide.PV, linkedGuide.battleProfile.AP, linkedGuide.battleProfile.GetTorpedosCount(), linkedGuide.SEA_SHIELD, linkedGuide.HULL, linkedGuide.battleProfile.protection, 0f, 9);

            if (linkedGuide)
            {
                if (linkedGuide.vehicleProfile.current)
                {
                    setTowerInterior(linkedGuide.vehicleProfile.current.inTour);
                    return;
                }

                setTowerInterior(linkedGuide.inTour);
                return;
            }

            if (VarG.aelita.IsVirt())
                linkedGuide = VarG.aelita.GetGuide(true);
            else
                linkedGuide = null;
        }

        /// <summary>
        /// Acts when the requested state differs from towerState, or when the camera mask is
        /// neither the tower-interior nor the territory mask. It only triggers SetUp or SetDown
        /// when switching to inside; the mask itself is set by CanOpen.
        /// </summary>
        public void setTowerInterior(bool onOff)
        {
            if (!linkedGuide)
                return;

            int currentMask = VisuelAelita3D.Instance.camVisuel.cullingMask;
            if (onOff != towerState || currentMask != (int)graph.towerInteriorUHD && currentMask != (int)graph.territoireUHD)
            {
                towerState = onOff;
                if (towerState)
                {
                    // The vehicle's upTour takes precedence over the guide's when a vehicle is
                    // present.
                    bool up = linkedGuide.vehicleProfile.current ? linkedGuide.vehicleProfile.current.upTour : linkedGuide.upTour;
                    if (up)
                        TowerInterior3D.SetUp(false);
                    else
                        TowerInterior3D.SetDown(false);
                }
            }
        }

        private void CullingToZero()
        {
            VisuelAelita3D.Instance.camVisuel.cullingMask = 0;
        }

        /// <summary>
        /// Each failed condition returns false after writing its reason into unstableBoxTXT2. Only
        /// some branches also blank the camera with graph.nothing; the others leave the mask as it
        /// is.
        /// </summary>
        private bool CanOpen()
        {
            // Returning here leaves linkedGuide at its previous value.
            if (!VarG.aelita.IsVirt())
                return false;
            // Every later check depends on this refreshed guide.
            linkedGuide = VarG.aelita.GetGuide(true);

            if (VarG.aelita.IsUnconscious() || linkedGuide.IsSupersmoked())
            {
                VisuelAelita3D.Instance.camVisuel.cullingMask = (int)graph.nothing;
                graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_unstableUnconscious");
                return false;
            }

            if (linkedGuide.GetSuperc() != VarG.scLyoko)
            {
                graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_notThroughSea");
                return false;
            }

            if (linkedGuide.GetTerritoire() == VarG.carthage)
            {
                graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_notOnCarthage");
                return false;
            }

            if (linkedGuide.GetTerritoire() == VarG.montagne)
            {
                graph.unstableBoxTXT2.text = MSG.GetPopupSentence("indispoVersion");
                return false;
            }

            // Anything other than personal control, or being nested inside the object named
            // "taldalor", counts as unstable movement.
            if (VarG.aelita.controle != XanaControlStatus.None || linkedGuide.IsNested() && linkedGuide.nestedIN.nom == "taldalor")
            {
                VisuelAelita3D.Instance.camVisuel.cullingMask = (int)graph.nothing;
                graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_unstableMovement");
                return false;
            }

            if (linkedGuide.GetTerritoire().GetStatus() != VirtualBuildStatus.created)
            {
                VisuelAelita3D.Instance.camVisuel.cullingMask = (int)graph.nothing;
                graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_unstableSector");
                return false;
            }

            // Because this check already returns for tour, tourDown, tourUp, territoire and
            // enterTunnel, the next test can only reach "visual_needsAlone" through its remaining
            // conditions. These are waiting for the hopper, the transporter, an unbuilt guide, a
            // running fall timer, not being alone, or the Skidbladnir (when IsMater) on the same
            // territory.
            if (linkedGuide.lgTransition == LgTransitions.tour || linkedGuide.lgTransition == LgTransitions.tourDown || linkedGuide.lgTransition == LgTransitions.tourUp || linkedGuide.lgTransition == LgTransitions.territoire || linkedGuide.lgTransition == LgTransitions.enterTunnel)
            {
                VisuelAelita3D.Instance.camVisuel.cullingMask = (int)graph.nothing;
                graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_unstableMovement");
                return false;
            }

            if (linkedGuide.lgTransition == LgTransitions.waitInSeaForHopper || linkedGuide.lgTransition == LgTransitions.tour || linkedGuide.lgTransition == LgTransitions.tourDown || linkedGuide.lgTransition == LgTransitions.tourUp || linkedGuide.lgTransition == LgTransitions.enterTunnel || linkedGuide.lgTransition == LgTransitions.territoire || VarG.aelita.IsInTransporteur() || linkedGuide.status != VirtualBuildStatus.created || linkedGuide.T_chute.IsRunning() || (!linkedGuide.inTour && !VarG.aelita.IsAloneOnSector(false, true)) || (linkedGuide.inTour && !VarG.aelita.IsAloneInTower(false)) || Skidbladnir.instance.IsMater() && Skidbladnir.instance.linkedLGuide.GetTerritoire() == linkedGuide.GetTerritoire())
            {
                graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_needsAlone");
                return false;
            }

            // Vehicle case: on Carthage outside a tower it gives the version message without
            // touching the mask. Otherwise the mask goes to nothing and a movement reason is
            // chosen. Example: a vehicle on Carthage inside a tower with no transition or fall
            // ends with "visuelAelitaImpo".
            if (linkedGuide.vehicleProfile.current)
                if (linkedGuide.vehicleProfile.current.lgTransition == LgTransitions.tour || linkedGuide.vehicleProfile.current.lgTransition == LgTransitions.enterTunnel || linkedGuide.vehicleProfile.current.lgTransition == LgTransitions.territoire || linkedGuide.vehicleProfile.current.T_chute.IsRunning() || linkedGuide.vehicleProfile.current.GetTerritoire() == VarG.carthage)
                {
                    if (linkedGuide.vehicleProfile.current.GetTerritoire() == VarG.carthage && !linkedGuide.vehicleProfile.current.inTour)
                    {
                        graph.unstableBoxTXT2.text = MSG.GetPopupSentence("indispoVersion");
                        return false;
                    }

                    VisuelAelita3D.Instance.camVisuel.cullingMask = (int)graph.nothing;
                    if (linkedGuide.vehicleProfile.current.lgTransition == LgTransitions.tour || linkedGuide.vehicleProfile.current.lgTransition == LgTransitions.enterTunnel || linkedGuide.vehicleProfile.current.lgTransition == LgTransitions.territoire)
                    {
                        graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_unstableMovement");
                        return false;
                    }

                    if (linkedGuide.vehicleProfile.current.T_chute.IsRunning())
                    {
                        graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_unstableMovement");
                        return false;
                    }

                    graph.unstableBoxTXT2.text = MSG.GetWord("visuelAelitaImpo");
                    return false;
                }

            // On success, TowerInterior3D is pointed at the accessible tower of the vehicle, or of
            // the guide if there is no vehicle. The mask switches to tower or territory only when
            // that carrier has no pending transition; true is returned either way.
            if (towerState)
            {
                if (linkedGuide.vehicleProfile.current)
                    TowerInterior3D.SetTo(Tour.GetByUnivID(linkedGuide.vehicleProfile.current.univID_accessibleTower, null, false));
                else
                    TowerInterior3D.SetTo(Tour.GetByUnivID(linkedGuide.univID_accessibleTower, null, false));

                if (linkedGuide.vehicleProfile.current && linkedGuide.vehicleProfile.current.lgTransition == LgTransitions.none || !linkedGuide.vehicleProfile.current && linkedGuide.lgTransition == LgTransitions.none)
                    VisuelAelita3D.Instance.camVisuel.cullingMask = (int)graph.towerInteriorUHD;
            }
            else if (linkedGuide.vehicleProfile.current && linkedGuide.vehicleProfile.current.lgTransition == LgTransitions.none || !linkedGuide.vehicleProfile.current && linkedGuide.lgTransition == LgTransitions.none)
                VisuelAelita3D.Instance.camVisuel.cullingMask = (int)graph.territoireUHD;
            return true;
        }

        /// <summary>
        /// graph must be assigned before anything else uses it. scanLineJitterAnm is taken from the
        /// visual camera's Animator, so SetVisual's Play calls drive that camera.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FVisuelUHDPrefab>();
            graph.transitionFader.gameObject.SetActive(false);
            originalYScale = graph.rawImageContainer.transform.localScale.y;
            graph.af = this;
            cg = graph.AddCG();
            graph.scanLineJitterAnm = VisuelAelita3D.Instance.camVisuel.GetComponent<Animator>();
            VisuelAelita3D.Instance.Hide(true);
            graph.maskComplet.gameObject.SetActive(true);
            graph.maskComplet.DOFade(0.85f, 0);
            // actif is false here, so this only takes the off path, which can show the unstable
            // box. The next lines then hide it again and reset its alpha.
            SetVisual(false, true, false);
            graph.annexe.gameObject.SetActive(false);
            graph.unstableBox.SetActive(false);
            graph.unstableBox.GetComponent<CanvasGroup>().alpha = 0;
            graph.unstableBoxTXT.text = MSG.GetWord("connexionEchec");
            // Default reason text until CanOpen writes a specific one.
            graph.unstableBoxTXT2.text = MSG.GetAnomaly("visual_needsAlone");
            graph.unstableBoxTXT3.text = "";
        }

        /// <summary>
        /// Runs every fast tick. The visual is turned on only while the window is open and a guide
        /// is linked, and the annex card is only toggled in the fully Open state.
        /// </summary>
        public override void UpdateTimersFast()
        {
            if (CanOpen())
            {
                if (IsOpen(false) && (linkedGuide != null))
                {
                    SetVisual(true, false, false);
                    if (etat == OpenCloseStatus.Open)
                        if (linkedGuide.HasComCard())
                        {
                            if (!annexeClose)
                            {
                                annexeClose = true;
                                graph.annexe.anim.Play("annexeCarteClose");
                            }
                        }
                        else if (annexeClose)
                        {
                            annexeClose = false;
                            if (!graph.annexe.gameObject.activeSelf)
                                graph.annexe.gameObject.SetActive(true);
                            graph.annexe.anim.Play("annexeCarteOpen");
                        }

                    // Overwing and overbike place the view at height 1.4 instead of 1.5.
                    if (linkedGuide.vehicleProfile.current)
                        if (linkedGuide.vehicleProfile.current.nom == "overwing" || linkedGuide.vehicleProfile.current.nom == "overbike")
                        {
                            VisuelAelita3D.Instance.transform.localPosition = new Vector3(0, 1.4f, -0.5f);
                            return;
                        }

                    VisuelAelita3D.Instance.transform.localPosition = new Vector3(0, 1.5f, -0.5f);
                }
            }
            else
            {
                // When CanOpen fails the view goes dark but the window stays open with its reason
                // shown. It closes only once Aelita is no longer virtualized.
                SetVisual(false, false, false);
                if (!VarG.aelita.IsVirt())
                {
                    linkedGuide = null;
                    CloseWin(false);
                }
            }
        }
    }
}
