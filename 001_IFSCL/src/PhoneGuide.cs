/*
 * Keeps a static registry of map markers, each tied to one RealUnit, and drives their placement,
 * scale, colour, visibility and selection on the global map. CreateNew instantiates the prefab,
 * registers the marker, links it to the RTS camera and calls CompleteInit, which sets init so the
 * per-tick work can run. UpdateAllTimers then calls UpdateTimer on each marker: it scales by
 * camera distance, shows the card only for the selected marker, recolours, rechecks visibility and
 * caches the location target for the unit's world. Unity's Update reads that cached target and
 * moves the marker every frame, so it stays still until the first UpdateTimer call clears
 * isMapLocTargetNull.
 */
using System;
using UnityEngine;
using LanvoVo;
using System.Collections.Generic;
using RTSCam;
using UnityEngine.SceneManagement;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using Beebyte.Obfuscator;

namespace IFSCL
{
    public class PhoneGuide : GmapObject
    {
        /// <summary>
        /// Shared by all static helpers. Entries are added only in CreateNew and removed only all
        /// at once by RazALL_phones.
        /// </summary>
        public static List<PhoneGuide> phoneGuideListe = new List<PhoneGuide>();

        public RealUnit realUnitRef;
        public PhoneGuideCard card;

        /// <summary>
        /// While true, UpdateTimer leaves localScale alone so a DOTween scale tween can run without
        /// being overwritten.
        /// </summary>
        public bool resizing = false;

        public bool init = false;

        public Animator animator;
        public _2dxFX_AL_HSV changeHue;
        public SpriteRenderer bgSprite;

        public string nom = "unnamed";

        [SkipRename]
        private bool completeInit = false;

        public GameObject selectionCircle;

        public Vector3 newMapPos;

        public GameObject container;

        public PhoneColors currentColor = PhoneColors.normal;

        public LocationProperty moveStartedFrom;

        public GlobalMapLocationTarget _mapLocTarget;

        /// <summary>
        /// Starts true, so Update does nothing before the first UpdateTimer call. It is refreshed
        /// only for non-player units, because UpdateTimer returns early for players.
        /// </summary>
        private bool isMapLocTargetNull = true;

        /// <summary>
        /// Linear search that returns the first marker whose nom matches exactly, or null when none
        /// does.
        /// </summary>
        public static PhoneGuide Get(string nomRecherche)
        {
            foreach (PhoneGuide phoneGuide in phoneGuideListe)
            {
                if (phoneGuide.nom == nomRecherche)
                {
                    return phoneGuide;
                }
            }
            return null;
        }
        /// <summary>
        /// Hides the container for lost units, units at aiguilleRoche, in limbo or off Earth, for
        /// the player, for gjeremie and gfranz, and for Lyoko warriors whose game is not available.
        /// Shows it otherwise. Many other methods return early while the container is hidden.
        /// </summary>
        public void CheckVisibility()
        {
            if (!completeInit)
            {
                CompleteInit();
            }
            if (realUnitRef.IsPerdu() || realUnitRef.GetLocation() == LocationProperty.aiguilleRoche || realUnitRef.GetWorld() == WorldType.limbo || !realUnitRef.IsOnEarth() || realUnitRef.isPlayer || realUnitRef.character == CharacterBase.gjeremie || realUnitRef.character == CharacterBase.gfranz || (LyokoGuerrier.IsLyokoGuerrier(realUnitRef.character) && !LyokoGuerrier.GetByCharacter(realUnitRef.character).IsGameAvailable()))
            {
                container.SetActive(false);
                return;
            }
            container.SetActive(true);
        }
        /// <summary>
        /// Checks in priority order: blocked, then lost, limbo or aiguilleRoche, then off Earth,
        /// else normal. Hue, card colour and the appear animation change only when the state
        /// differs from currentColor, so repeated ticks do not replay the animation. It runs before
        /// CheckVisibility in UpdateTimer, so a unit that has just become lost is greyed on the
        /// tick when the container is still active.
        /// </summary>
        private void CheckColor()
        {
            if (realUnitRef != null && container.activeSelf == true)
            {
                bool isBlockee = false;
                if (LyokoGuerrier.IsLyokoGuerrier(realUnitRef.character))
                {
                    // A warrior counts as blocked whenever its blocking profile reports any
                    // blocker.
                    isBlockee = LyokoGuerrier.GetByCharacter(realUnitRef.character).blockingProfile.GetBloqueur() != null;
                }

                if (isBlockee)
                {
                    if (currentColor != PhoneColors.blocked)
                    {
                        changeHue._HueShift = 135.0f;
                        changeHue._Saturation = 1.0f;
                        if (gameObject.activeInHierarchy == true)
                        {
                            animator.Play("phoneGuideAppear", -1, 0);
                        }
                        card.SetOrange();
                        currentColor = PhoneColors.blocked;
                    }
                    return;
                }
                else if (realUnitRef.IsPerdu() == true || realUnitRef.GetWorld() == WorldType.limbo || realUnitRef.GetLocation() == LocationProperty.aiguilleRoche)
                {
                    if (currentColor != PhoneColors.dead)
                    {
                        changeHue._HueShift = 0.0f;
                        changeHue._Saturation = 0.0f;

                        if (gameObject.activeInHierarchy == true)
                        {
                            animator.Play("phoneGuideAppear", -1, 0);
                        }
                        card.SetGrey();
                        currentColor = PhoneColors.dead;
                    }
                    return;
                }
                else if (!realUnitRef.IsOnEarth())
                {
                    if (currentColor != PhoneColors.lyoko)
                    {
                        changeHue._HueShift = 0.0f;
                        changeHue._Saturation = 1.0f;

                        if (gameObject.activeInHierarchy == true)
                        {
                            animator.Play("phoneGuideAppear", -1, 0);
                        }
                        card.SetGreen();
                        currentColor = PhoneColors.lyoko;
                    }
                    return;
                }

                if (currentColor != PhoneColors.normal)
                {
                    changeHue._HueShift = 330.0f;
                    changeHue._Saturation = 1.0f;

                    if (gameObject.activeInHierarchy == true)
                    {
                        animator.Play("phoneGuideAppear", -1, 0);
                    }
                    card.SetBlue();
                    currentColor = PhoneColors.normal;
                }
            }
        }
        /// <summary>
        /// Skipped until CompleteInit has set init, and skipped while the object is inactive.
        /// </summary>
        private void UpdateTimer()
        {
            if (realUnitRef == null || init == false || gameObject.activeSelf == false)
            {
                return;
            }

            if (resizing == false)
            {
                // Scale drops by one unit per 100 units of distance from the RTS camera. For
                // example, at 200 units it is 6 − 2 = 4 on each axis, and at 600 units it reaches
                // zero.
                gameObject.transform.localScale = new Vector3(6.0f, 6.0f, 6.0f) - Vector3.one * (Vector3.Distance(this.gameObject.transform.position, GlobalMap3D.instance.rtsCam.transform.position) / 100.0f);
            }

            if (GlobalMap3D.selectedGameObject == this)
            {
                GlobalMap3D.instance.UpdateOutlines(realUnitRef.GetWorld() == WorldType.kadic, realUnitRef.GetWorld() == WorldType.factory, realUnitRef.GetWorld() == WorldType.woods);
                card.DoUpdate();
                // Only the selected marker is raised to 51. CompleteInit sets the base order of
                // 50.
                this.bgSprite.sortingOrder = 51;
            }
            else
            {
                card.Hide();
            }

            CheckColor();
            CheckVisibility();

            // Cached for Update. It is read before the player check so player markers still record
            // their world's target.
            _mapLocTarget = GlobalMapLocationTarget.GetByWorld(realUnitRef.GetWorld());

            if (realUnitRef.isPlayer)
            {
                return;
            }
            isMapLocTargetNull = _mapLocTarget == null;

            if (container.activeSelf && isMapLocTargetNull == false)
            {
                // The moving animation is on only while the unit is in the Sea world, which is
                // also the only world where Update follows realGuide.
                animator.SetBool("isMoving", realUnitRef.GetWorld() == WorldType.Sea);
            }
        }
        /// <summary>
        /// Creates a marker with scale zero, so it stays invisible until the first UpdateTimer or
        /// ResizeUpAll sets a scale. It also resets the unit's objectifLastReached to obj_Factory.
        /// </summary>
        public static PhoneGuide CreateNew(string NOM, RealUnit _realUnit)
        {
            var phoneGuidePrefab = GameSceneData.ResourcesLoadReplacement("PhoneGuidePrefab") as GameObject;

            PhoneGuide pg = UnityEngine.Object.Instantiate(phoneGuidePrefab).GetComponent<PhoneGuide>();
            pg.nom = NOM;
            pg.name = "phoneGuide " + pg.nom;
            pg.realUnitRef = _realUnit;

            if (phoneGuideListe.Contains(pg) == false)
                phoneGuideListe.Add(pg);
            // Without these camera links, FaceCam and FollowOnClick would not track the map's RTS
            // camera. SetFacingCam can swap the camera later for every marker.
            pg.GetComponentInChildren<FaceCam>(true).CamLink = GlobalMap3D.instance.rtsCam.GetComponent<Camera>();
            pg.GetComponent<FollowOnClick>().SetRtsCamera(GlobalMap3D.instance.rtsCam);

            pg.realUnitRef.objectifLastReached = IFSCL.RealWorld.RealObjectif.GetByName("obj_Factory");
            pg.transform.SetParent(GlobalMap3D.instance.phonesContainer);

            pg.card.SetText(pg.realUnitRef.nomTraduit);
            pg.card.Hide();
            pg.CompleteInit();
            pg.selectionCircle.SetActive(false);
            pg.transform.localScale = Vector3.zero;
            pg.CheckVisibility();

            return pg;
        }

        /// <summary>
        /// Behaves like a left click, so command-driven selection follows the same path as mouse
        /// selection.
        /// </summary>
        public void SelectFromCommand()
        {
            OnMouseDownRaycast(false, false, true);
        }

        [Skip]
        public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
            if (isLeft)
            {
                SelectOrDeselect(true);
            }
        }

        /// <summary>
        /// Hidden markers cannot be selected. A second call on the selected marker deselects it. In
        /// both cases other city objects are deselected afterwards and the selection circle is
        /// refreshed.
        /// </summary>
        public void SelectOrDeselect(bool _withSound)
        {
            if (container.activeSelf == false)
            {
                return;
            }
            if (GlobalMap3D.selectedGameObject == this)
            {
                Deselect();
            }
            else
            {
                this.GetComponent<FollowOnClick>().OnMouseDown();
                ProgramsF.GetA_SC<PrgGMap>().OnObjectSelected(this, _withSound);
            }
            CityObject.DeselectAllOthers();
            SelectionFeedbackUpdate();
        }

        /// <summary>
        /// Does nothing unless this marker is the current selection, so it is safe to call on any
        /// marker.
        /// </summary>
        public void Deselect()
        {
            if (GlobalMap3D.selectedGameObject == this)
            {
                GlobalMap3D.SetSelectedObject(null);
                ProgramsF.GetA_SC<PrgGMap>().OnObjectDeselected(GlobalMapViewType.phone);
            }
        }
        /// <summary>
        /// Skipped while rtsCam is missing, because UpdateTimer measures distance to it, and while
        /// FenlerenCore.IsWhiteOn() is true.
        /// </summary>
        public static void UpdateAllTimers()
        {
            if (GlobalMap3D.instance.rtsCam == null)
            {
                return;
            }

            if (FenlerenCore.IsWhiteOn())
            {
                return;
            }
            foreach (PhoneGuide _phone in phoneGuideListe)
            {
                _phone.UpdateTimer();
            }
        }

        public static void SetFacingCam(Camera cam)
        {
            foreach (PhoneGuide _phone in phoneGuideListe)
            {
                _phone.GetComponentInChildren<FaceCam>(true).CamLink = cam;
            }
        }

        /// <summary>
        /// DOKill stops any running scale tween first. resizing is cleared only when the
        /// half-second grow tween finishes, and distance scaling resumes after that.
        /// </summary>
        public static void ResizeUpAll()
        {
            Debug.Log("PHONEGUIDE/ PhoneGuides_ResizeUpAll");
            using (List<PhoneGuide>.Enumerator enumerator = phoneGuideListe.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PhoneGuide localL = enumerator.Current;
                    localL.resizing = true;
                    localL.CheckVisibility();
                    localL.gameObject.transform.DOKill();
                    localL.gameObject.transform.DOScale(1f, 0.5f).OnComplete(delegate
                    {
                        localL.resizing = false;
                    });
                }
            }
        }
        /// <summary>
        /// resizing is never cleared here, so distance-based scaling stays suspended after the
        /// two-second shrink until ResizeUpAll runs. Visibility is rechecked only once the tween
        /// completes.
        /// </summary>
        public static void ResizeDownAll()
        {
            Debug.Log("PHONEGUIDE/ PhoneGuides_ResizeDownAll");
            using (List<PhoneGuide>.Enumerator enumerator = phoneGuideListe.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PhoneGuide localL = enumerator.Current;
                    localL.resizing = true;
                    localL.gameObject.transform.DOKill();
                    localL.gameObject.transform.DOScale(0f, 2f).OnComplete(delegate
                    {
                        localL.CheckVisibility();
                    });
                }
            }
        }
        /// <summary>
        /// A null objective only logs an error and leaves the marker and the unit unchanged.
        /// </summary>
        public void Teleport(IFSCL.RealWorld.RealObjectif robjectif)
        {
            if (robjectif == null)
            {
                Debug.LogError(realUnitRef.nomTraduit + " objectif not found");
                return;
            }
            realUnitRef.objectifLastReached = robjectif;

            // Uses the location target of the objective's world, not of the unit's current world.
            this.transform.position = GlobalMapLocationTarget.GetByWorld(robjectif.worldType).transform.position;

            Debug.Log(("PHONEGUIDE/ " + realUnitRef.nomTraduit + " endTeleport to " + robjectif.nom + " " + this.transform.position.ToString()));
        }
        /// <summary>
        /// Empties the registry only. The scene objects are left in place.
        /// </summary>
        public static void RazALL_phones()
        {
            phoneGuideListe.Clear();
        }

        /// <summary>
        /// Can run twice: from CreateNew and again lazily from CheckVisibility if completeInit is
        /// still false.
        /// </summary>
        private void CompleteInit()
        {
            completeInit = true;
            changeHue._HueShift = 330.0f;
            card.SetBlue();
            currentColor = PhoneColors.normal;
            bgSprite.sortingOrder = 50;
            init = true;
        }

        public override void SelectionFeedbackUpdate(bool forceFalse = false)
        {
            // forceFalse hides the circle even on the selected marker.
            selectionCircle.SetActive((GlobalMap3D.selectedGameObject == this) && forceFalse == false);
        }

        /// <summary>
        /// Unlike Get, an empty search string never matches, even if a marker's nom is empty.
        /// </summary>
        public static bool DoExists(string nomRecherche)
        {
            foreach (PhoneGuide _pg in phoneGuideListe)
            {
                if (_pg.nom == nomRecherche && nomRecherche != "")
                {
                    return true;
                }
            }
            return false;
        }

        public static void CancelAllMoves()
        {
            Debug.Log("PHONEGUIDE/  CancelAllMoves");
            for (int i = 0; i < phoneGuideListe.Count; ++i)
            {
                phoneGuideListe[i].DOKill();
            }
        }

        /// <summary>
        /// Position is chosen in priority order: the linked map item, then the world's location
        /// target outside the Sea, then the guide transform in the Sea. If none applies, the marker
        /// keeps its last position.
        /// </summary>
        public void Update()
        {
            if (container.activeSelf == false || isMapLocTargetNull == true)
            {
                return;
            }

            if (realUnitRef.realMapItemLink != null)
            {
                this.transform.position = realUnitRef.realMapItemLink.GetPosition();
                return;
            }
            if (realUnitRef.GetWorld() != WorldType.Sea)
            {
                this.transform.position = _mapLocTarget.transform.position;
                return;
            }
            if (realUnitRef.realGuide != null)
            {
                this.transform.position = realUnitRef.realGuide.transform.position;
            }
        }
    }
}
