/*
 * Runs the sea map panel's 2D interface and relays pointer, hover, selection and zoom events to
 * the SMap3D singleton, which handles the 3D side. Two fields share the state: currentTarget holds
 * the selected object and currentHovered holds the hovered one, and together they decide whether
 * the free coordinate crosshair and live coordinates are shown. The ID and coordinate text comes
 * from whichever object is hovered or selected, or from the raw pointer position. Update refreshes
 * the counters and the danger bar each frame while the panel is open. The Sync methods each use
 * their injected object once and then clear it.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using TMPro;

namespace IFSCL.Programs
{
    public class FSeaMapPrefab : FContentPrefab
    {

        /// <summary>
        /// The selected object. While it is non-null, the crosshair stays hidden and OnRawHit
        /// leaves the info text alone. It can be SMap3D's crdPointer, which OnSelectObject removes
        /// before switching to another target.
        /// </summary>
        public GameObject currentTarget;
        /// <summary>
        /// Set by OnOverObject and cleared by OnExitObject. While it is set, OnRawHit does not
        /// overwrite the hovered object's info.
        /// </summary>
        public GameObject currentHovered;

        /// <summary>
        /// Used once by Sync_HyperscanInfoComplete, which then sets it to null. If it is already
        /// null at that point, an anomaly is raised instead.
        /// </summary>
        public Supercalculateur injectHyperscanInfo;
        /// <summary>
        /// Used once by Sync_SupersonarInfoComplete, and only if a Navskid with the same nom exists
        /// and has a reconZone.
        /// </summary>
        public VirtualBuild injectSupersonarInfo;

        public Animator animator;
        public CanvasGroup clampsCanvas;

        public TextMeshProUGUI scNumTXT;
        public TextMeshProUGUI hubNumTXT;

        public Text detectedReplikasList_TXT;
        public Text destroyedReplikasList_TXT;

        public Text detectedReplikasTitle_TXT;
        public Text destroyedReplikasTitle_TXT;

        public Image fill;

        public Toile toile;

        public TextMeshProUGUI idTitleTXT;
        public TextMeshProUGUI crdTitleTXT;

        public TextMeshProUGUI idTXT;
        public TextMeshProUGUI crdTXT;

        public GameObject recap;

        /// <summary>
        /// Toggled by DisplayHubsInfos. It picks which counter is visible and is passed to SMap3D's
        /// miniature calls.
        /// </summary>
        public bool displaysHubsInfo;

        public RectTransform crdPointerRT;
        public RectTransform crdPointerX;
        public RectTransform crdPointerZ;

        /// <summary>
        /// OnRawOver maps a texture coordinate to an anchored position as coord * texMultiplier -
        /// substract. For example, x 0.4 gives 179.5, which is inside the ±221 limit, while x 0.5
        /// gives 224.5 and hides the crosshair.
        /// </summary>
        public float texMultiplier = 450f;
        public float substract = .5f;

        public RawImage rawImage;
        public GameObject skidOutOfBoundsWarning;
        public GameObject zoomBtnGroup;
        public GameObject unzoomBtn;

        public DangerContentBar dangerContentBar;

        /// <summary>
        /// On a down click, SMap3D places its coordinate pointer at the ray origin and the object
        /// it returns goes through OnSelectObject's select or toggle logic. If that leaves a target
        /// or hover set, the method stops. Otherwise the continuous pointer follows the ray and its
        /// position is shown as live coordinates.
        /// </summary>
        public void OnRawHit(bool downClick, Vector3 rayOrigin)
        {
            if (downClick)
            {
                OnSelectObject(SMap3D.Instance.SetCrdPointer(rayOrigin));
            }

            if (currentTarget != null)
            {
                return;
            }
            if (currentHovered != null)
            {
                return;
            }
            SMap3D.Instance.SetContinuousPointer(rayOrigin);
            // Local x and z are scaled by 1000 before formatting. For example, 0.1234 and 0.5678
            // become 123.4 and 567.8, shown as "0123.0568".
            UpdateCurrentTargetInfo(new Vector2(SMap3D.Instance.continuousPointer.localPosition.x * 1000f, SMap3D.Instance.continuousPointer.localPosition.z * 1000));
        }

        public void OnRawOver(Vector2 textureCrd, Vector3 rayOrigin)
        {

            // Only the horizontal coordinate is range-checked. Going past ±221 on either side
            // counts as leaving the map.
            if ((textureCrd.x * texMultiplier - substract) > 221 || (textureCrd.x * texMultiplier - substract) < -221)
            {
                OnRawExit();
                return;
            }

            // The crosshair is shown only while nothing is selected.
            crdPointerRT.gameObject.SetActive(currentTarget == null);
            crdPointerX.gameObject.SetActive(currentTarget == null);
            crdPointerZ.gameObject.SetActive(currentTarget == null);

            if (currentTarget != null)
            {
                return;
            }

            crdPointerRT.anchoredPosition = new Vector2(textureCrd.x * texMultiplier - substract, textureCrd.y * texMultiplier - substract);
            // Each guide line follows the crosshair on one axis only: the X line takes the new
            // horizontal position and keeps its own y, and the Z line takes the new vertical
            // position.
            crdPointerX.anchoredPosition = new Vector2(crdPointerRT.anchoredPosition.x, crdPointerX.anchoredPosition.y);
            crdPointerZ.anchoredPosition = new Vector2(crdPointerZ.anchoredPosition.x, crdPointerRT.anchoredPosition.y);
        }

        public void OnRawExit()
        {
            crdPointerRT.gameObject.SetActive(false);
            crdPointerX.gameObject.SetActive(false);
            crdPointerZ.gameObject.SetActive(false);
        }

        public void Start()
        {
            // Localises the labels and sets the starting state: recap panels closed, the
            // supercalculateur counter shown instead of the hub counter, and the crosshair and
            // out-of-bounds warning hidden.
            detectedReplikasTitle_TXT.text = MSG.GetWord("detectedReplikas");
            destroyedReplikasTitle_TXT.text = MSG.GetWord("destroyedReplikas");
            skidOutOfBoundsWarning.GetComponent<TextMeshProUGUI>().text = "! " + MSG.GetSentence("skidOutOfBounds") + " !";
            animator.SetBool("recapPanelsVisible", false);
            recap.SetActive(false);

            idTitleTXT.text = MSG.GetWord("identifiant").ToUpper() + ":";
            crdTitleTXT.text = MSG.GetWord("crd").ToUpper() + ":";

            displaysHubsInfo = false;
            hubNumTXT.gameObject.SetActive(false);
            scNumTXT.gameObject.SetActive(true);

            crdPointerRT.gameObject.SetActive(false);
            crdPointerX.gameObject.SetActive(false);
            crdPointerZ.gameObject.SetActive(false);
            skidOutOfBoundsWarning.SetActive(false);

            dangerContentBar.Init("seaDanger");
        }

        public void Update()
        {
            // Nothing is refreshed until the scene has finished initialising and the panel is
            // open.
            if (!GameScene.initEnd) return;
            if (!logicAction.IsOpen(false)) return;
            // Hides the crosshair as soon as the pointer leaves the content area, because
            // OnRawOver only runs while the pointer is over the map.
            if (!GetContentOverCheck().isOver) OnRawExit();
            // The counts are wrapped in a TextMesh Pro mspace tag, which gives each digit the same
            // width so the counter does not jitter as values change.
            scNumTXT.text = "<mspace=.47em>" + Supercalculateur.GetTotalDiscovered_And_NotDestroyed().ToString() + "</mspace>";
            hubNumTXT.text = "<mspace=.47em>" + SupercalculateurHub.GetTotalDiscovered().ToString() + "</mspace>";
            if (!logicAction.IsOpen(false)) return;
            UpdateDangerContent();
        }

        public void OnOverObject(GameObject gb)
        {
            SMap3D.Instance.OnOverObject_FromActions(gb);
            currentHovered = gb;
            UpdateCurrentTargetInfo(gb);
        }

        /// <summary>
        /// Leaving a hovered object reverts the info to the selected target, or clears it when
        /// nothing is selected.
        /// </summary>
        public void OnExitObject(GameObject gb)
        {
            SMap3D.Instance.OnExitObject_FromActions(gb);
            currentHovered = null;
            UpdateCurrentTargetInfo(currentTarget);
        }

        public void OnSelectObject(GameObject gb)
        {
            // Selecting the object that is already selected deselects it, both in SMap3D and here.
            if (currentTarget == gb && currentTarget != null)
            {
                SMap3D.Instance.OnDeselectObject();
                OnDeselectObject();
                return;
            }

            // The coordinate pointer only exists as a target, so it is removed before any other
            // selection replaces it.
            if (currentTarget == SMap3D.Instance.crdPointer)
            {
                SMap3D.Instance.KillCrdPointer();
            }

            // If both the current target and gb are null, this still runs and plays the
            // coordinate-pointer sound, because the target ends up null.
            SetCurrentTarget(gb, true);
            SMap3D.Instance.OnSelectObject_FromActions(gb);
            UpdateCurrentTargetInfo(gb);
        }

        public void SetCurrentTarget(GameObject t, bool withSound = true)
        {
            Debug.Log("setCurrentTarget: " + t);
            currentTarget = t;

            crdPointerRT.gameObject.SetActive(currentTarget == null);
            crdPointerX.gameObject.SetActive(currentTarget == null);
            crdPointerZ.gameObject.SetActive(currentTarget == null);

            // With sound on, a null target plays the coordinate-pointer cue and any other target
            // plays the select cue. OnDeselectObject passes false so that only its own deselect
            // sound plays.
            if (withSound)
            {
                if (currentTarget == null)
                {
                    PlayOneShot(BanqueSonore.instance.data.smapSetCrdPointer);
                    return;
                }
                PlayOneShot(BanqueSonore.instance.data.smapSelect);
            }
        }

        public void OnCalculateRoute()
        {
            toile.Complete(true, false, false);
            PlayOneShot(BanqueSonore.instance.data.smapRouteCalculationStarted);
        }

        public void OnRouteCalculationSucceded()
        {
            // A successful calculation repeats the same steps as starting one: it completes the
            // toile and plays the calculation sound.
            OnCalculateRoute();
        }

        public void UpdateDangerContent()
        {
            if (!logicAction.IsOpen(false)) return;
            bool alert = false;

            // The bar shows an alert only when the Skidbladnir reports IsMater and its last
            // registered sector has type reseau. The danger level itself always comes from the
            // SMap defcon lerp.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.lastRegisteredSector != null && VarG.skidbladnir.lastRegisteredSector.tType == TerritoireType.reseau) alert = true;

            dangerContentBar.UpdateDisplay(alert, DangerLevelAlgorithm_SMap.instance.GetDefconLerp());
        }

        public void UpdateZoomBtn()
        {
            // Both zoom controls stay hidden while the camera moves. Once it stops, manualZoomId 0
            // shows the zoom group and any other value shows the unzoom button.
            if (SMap3D.Instance.isCameraMoving)
            {
                zoomBtnGroup.SetActive(false);
                unzoomBtn.SetActive(false);
            }
            else
            {
                zoomBtnGroup.SetActive(SMap3D.Instance.manualZoomId == 0);
                unzoomBtn.SetActive(SMap3D.Instance.manualZoomId != 0);
            }
        }


        public void DisplayOutOfBounds(bool onOff)
        {
            skidOutOfBoundsWarning.SetActive(onOff);
        }


        public void OnZoomStarted()
        {
            PlayOneShot(BanqueSonore.instance.data.smapZoomIn);
        }

        public void OnZoomCompleted()
        {
            Debug.Log("rmap onZoomCompleted");
            // Called with no argument, UpdateCurrentTargetInfo clears the ID and coordinate text
            // after the zoom.
            DisplayClamps();
            UpdateCurrentTargetInfo();
        }

        public void OnUnZoomStarted()
        {
            // At the start of an unzoom the clamps are animated out. When the unzoom completes,
            // HideClamps(true) deactivates their canvas.
            HideClamps(false);
            idTXT.text = "";
            crdTXT.text = "";
            PlayOneShot(BanqueSonore.instance.data.smapZoomOut);
        }

        public void OnUnZoomCompleted()
        {
            idTXT.text = "";
            crdTXT.text = "";
            HideClamps(true);
        }

        public void DisplayClamps()
        {
            // The canvas has to be active before the animator bool takes visible effect.
            clampsCanvas.gameObject.SetActive(true);
            animator.SetBool("clapsLeft", true);
        }

        public void HideClamps(bool direct)
        {
            if (direct)
            {
                clampsCanvas.gameObject.SetActive(false);
            }
            else
            {
                animator.SetBool("clapsLeft", false);
            }
        }

        //UPDATE RECAP INFOS

        public void DisplayRecapInfos()
        {

            // The animator bool holds the open or closed state. It is flipped first and then read
            // back to choose the branch.
            animator.SetBool("recapPanelsVisible", !animator.GetBool("recapPanelsVisible"));

            // Both lists are emptied on every toggle and rebuilt only when the panels open.
            detectedReplikasList_TXT.text = "";
            destroyedReplikasList_TXT.text = "";

            if (animator.GetBool("recapPanelsVisible"))
            {
                PlayOneShot(BanqueSonore.instance.data.sonPhoneDisplayList);
                foreach (Supercalculateur sc in Supercalculateur.listeSc)
                {
                    // Only discovered replikas are listed. A status of created puts one under
                    // detected, and every other status puts it under destroyed, as "COUNTRY - id"
                    // lines.
                    if (sc.IsDiscovered() && sc.IsReplika())
                    {
                        string countryName;
                        // Antarctica and space have fixed country keys. Other continents use the
                        // country enum string with an "_UN" suffix.
                        if (sc.continent == Continent.antarctica)
                        {
                            countryName = MSG.GetCountry("antarctica_UN");
                        }
                        else if (sc.continent == Continent.space)
                        {
                            countryName = MSG.GetCountry("space_UN");
                        }
                        else
                        {
                            countryName = MSG.GetCountry(sc.GetCountryEnumString() + "_UN");
                        }

                        if (sc.GetStatus() == VirtualBuildStatus.created)
                        {
                            detectedReplikasList_TXT.text += countryName.ToUpper() + " - " + sc.worldIdentifier.ToString() + "\n";
                        }
                        else
                        {
                            destroyedReplikasList_TXT.text += countryName.ToUpper() + " - " + sc.worldIdentifier.ToString() + "\n";
                        }
                    }
                }
            }
            else
            {
                PlayOneShot(BanqueSonore.instance.data.sonPhoneHideList);
            }

        }

        public void DisplayHubsInfos()
        {

            displaysHubsInfo = !displaysHubsInfo;

            // The miniature model is swapped before the counters change, so both always reflect
            // the same mode.
            SMap3D.Instance.UpdateMiniatureModel(displaysHubsInfo);

            hubNumTXT.gameObject.SetActive(displaysHubsInfo);
            scNumTXT.gameObject.SetActive(!displaysHubsInfo);

            PlayOneShot(BanqueSonore.instance.data.smapSwapInfos);
        }

        public void OnMiniatureEnter()
        {
            SMap3D.Instance.OnMiniatureEnter(displaysHubsInfo);
        }

        public void OnMiniatureExit()
        {
            SMap3D.Instance.OnMiniatureExit(displaysHubsInfo);
        }

        public void OnClickManualZoom(Button btn)
        {
            // SMap3D receives the clicked button's RectTransform.
            SMap3D.Instance.OnClickManualZoom(btn.GetComponent<RectTransform>());
            PlayOneShot(BanqueSonore.instance.data.smapZoomInSimple);
        }

        public void OnClickManualUnzoom()
        {
            SMap3D.Instance.OnClickManualUnzoom();
            PlayOneShot(BanqueSonore.instance.data.smapZoomOut);
        }

        public void UpdateCurrentTargetInfo(Vector2 v2)
        {
            // A string ignores numeric format patterns, so the ID field shows just "-" for a free
            // coordinate.
            idTXT.text = string.Format("{0:000000}", "-");
            crdTXT.text = string.Format("{0:0000}.{1:0000}", v2.x, v2.y);
        }

        /// <summary>
        /// Checks for a hub, then a world, then a coordinate pointer. A later match overwrites an
        /// earlier one. If none matches, the text is left as it was, and a null object clears it.
        /// </summary>
        public void UpdateCurrentTargetInfo(GameObject gb = null)
        {

            if (gb == null)
            {
                idTXT.text = "";
                crdTXT.text = "";
                return;
            }

            if (gb.GetComponent<SMapHub>())
            {
                // The ID is zero-padded to six digits, so an integer identifier 42 shows as
                // "000042". The coordinates are the x and z of coordinatesVmap.
                idTXT.text = string.Format("{0:000000}", gb.GetComponent<SMapHub>().sh.identifier);
                crdTXT.text = string.Format("{0:0000}.{1:0000}", gb.GetComponent<SMapHub>().sh.coordinatesVmap.x, gb.GetComponent<SMapHub>().sh.coordinatesVmap.z);
            }

            if (gb.GetComponent<SMapWorld>())
            {
                idTXT.text = string.Format("{0:000000}", gb.GetComponent<SMapWorld>().sc.worldIdentifier);
                crdTXT.text = string.Format("{0:0000}.{1:0000}", gb.GetComponent<SMapWorld>().sc.coordinatesVmap.x, gb.GetComponent<SMapWorld>().sc.coordinatesVmap.z);
            }


            if (gb.GetComponent<SmapCrdPointer>())
            {
                idTXT.text = string.Format("{0:000000}", "-");
                // Like the free pointer, the coordinate pointer's local x and z are scaled by
                // 1000.
                crdTXT.text = string.Format("{0:0000}.{1:0000}", gb.transform.localPosition.x * 1000, gb.transform.localPosition.z * 1000);
            }
        }

        public void OnDeselectObject()
        {
            PlayOneShot(BanqueSonore.instance.data.smapDeselect);
            SetCurrentTarget(null, false);
            UpdateCurrentTargetInfo();
        }

        public void OnDismissRoute(bool replacedWithNewRoute)
        {
            // When a new route replaces the old one, nothing is reset here. Otherwise the toile is
            // cleared, the dismiss sound plays and the vague target is hidden.
            if (!replacedWithNewRoute)
            {
                toile.Raz(true);
                PlayOneShot(BanqueSonore.instance.data.smapRouteDismissed);
                SMap3D.Instance.HideVagueTarget(false);
            }
        }

        public void Sync_HyperscanInfoComplete()
        {
            if (injectHyperscanInfo == null)
            {
                // When no supercalculateur was injected, an anomaly is raised on the OS currently
                // used at the pupitre instead of confirming a discovery.
                PrgAnomaly.ExecuteComposite(AnomalyString.hyperscanInfoMissing, RealWorld.Pupitre.GetCurrentlyUsedOS());
                return;
            }
            injectHyperscanInfo.ConfirmScDiscovery();
            injectHyperscanInfo = null;
        }

        public void Sync_SupersonarInfoComplete()
        {
            // Fails when there is no injected build, no Navskid found under its nom (looked up
            // with true), or the Navskid found with false has no reconZone. In any of these cases
            // the discovery is not confirmed.
            if (injectSupersonarInfo == null || Navskid.GetNavskidByName(injectSupersonarInfo.nom, true) == null || Navskid.GetNavskidByName(injectSupersonarInfo.nom, false).reconZone == null)
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.supersonarInfoMissing, RealWorld.Pupitre.GetCurrentlyUsedOS());
                return;
            }
            Navskid.GetNavskidByName(injectSupersonarInfo.nom, false).reconZone.ConfirmDiscovery();
            injectSupersonarInfo = null;
        }

    }
}
