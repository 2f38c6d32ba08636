/*
 * Handles player clicks and hovers on a real-world interactive object and drives its open/close
 * state. The three click entry points share one pipeline: ignore input while the scene is busy,
 * let IE_Override consume the click, run the element's InteractiveEvent, then either toggle a
 * switchable non-chair object through Open/Close (or hand the toggle to a parent
 * InteractiveElementLink) or just play a sound. Open and Close move openCloseStatus through
 * Opening and Closing, and OnOpenCompleted and OnCloseCompleted finish the change and keep the
 * Animator's Open bool in step. The static lastHovered field, the hover methods and CanOnMouse
 * together decide the cursor pointer and whether the mouse may interact at all. OnEnable reapplies
 * a saved open state so that a re-enabled object matches its Animator.
 */
using UnityEngine;
using DG.Tweening;
using IFSCL.RealWorld.Inventory;
using CodeStage.AntiCheat.ObscuredTypes;
using IFSCL.Cutscenes;
using IFSCL.UI;
using IFSCL.Save;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        /// <summary>
        /// Primary click handler. After the guards, IE_Override.OnClick may consume the click, and
        /// a switchable Chair that is not open ignores it. Otherwise InteractiveEvent.Execute
        /// decides whether the default follow-up runs. Toggles on this path pass direct=true, so
        /// Open and Close snap to their end state instead of animating.
        /// </summary>
        public void OnInteract()
        {
            DebugLogList.LogInteractive(" TURN FACE CACHEE");
            // Clicks are ignored silently until the scene has finished initialising, during a
            // restart or FENLEREN, and while the readme or any real-world overlay is shown. No event
            // runs and no state changes.
            if (GameScene.initEnd == false ||
                RAZ.restarting == true ||
                RAZ.isDoingFENLEREN == true ||
                (ReadmeOverlay.Instance && ReadmeOverlay.IsVisible()) ||
                RealWorldCanvas.IsAnyOverlayVisible())
            {
                return;
            }
            DebugLogList.LogInteractive("Cannot Close Door >> (direct=" + gameObject.name);
            // A true result means an override has handled this element's click, so the element's
            // own event and toggle are skipped.
            if (IE_Override.OnClick(this))
            {
                DebugLogList.LogInteractive("incorrectValue");
                return;
            }

            // A switchable chair only reacts while it is open; when it is closed, the click is
            // dropped before its event runs.
            if (GetComponent<Chair>() != null && hasSwitchAction && openCloseStatus != OpenCloseStatus.Open)
            {
                return;
            }

            // Only a true result from Execute continues to the built-in toggle or sound below; a
            // false result ends the click here.
            if (InteractiveEvent.Execute(interactiveEventType, this))
            {
                // These event types finish once Execute has run; no toggle or sound follows.
                if (interactiveEventType == InteractiveEventType.evOpenPOD)
                {
                    return;
                }
                if (interactiveEventType == InteractiveEventType.futureOnly)
                {
                    return;
                }
                // Chairs get no toggle or sound from this path; whatever they do comes from
                // Execute.
                if (GetComponent<Chair>() == null)
                {
                    if (hasSwitchAction)
                    {
                        // With true, the base IsOpeningClosing returns false at once, so neither
                        // the click throttle nor the animation check applies on this path.
                        if (IsOpeningClosing(true))
                        {
                            return;
                        }
                        if (audioSource)
                        {
                            audioSource.Play();
                        }
                        if (openCloseStatus == OpenCloseStatus.Open)
                        {
                            // When the parent has an InteractiveElementLink, the link takes over
                            // the close and this element does not call Close itself.
                            if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null) { transform.parent.GetComponent<InteractiveElementLink>().PreClose_OnClick(); return; }
                            Close(true);
                        }
                        else
                        {
                            // Same hand-off for opening: the parent link's PreOpen_OnClick
                            // replaces the direct Open call.
                            if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null) { transform.parent.GetComponent<InteractiveElementLink>().PreOpen_OnClick(); return; }
                            Open(true);
                        }
                    }
                    else
                    {
                        if (audioSource)
                        {
                            audioSource.Play();
                        }
                        else
                        {
                            if (itemRef != null)
                            {
                                // Passing futureOnly replaces the event type used to choose the
                                // sound, so the locked-door and circuit cases in
                                // PlayItemOpenSoundOverride don't match and audioClip_Open plays.
                                PlayItemOpenSoundOverride(InteractiveEventType.futureOnly);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Secondary click handler with the same pipeline as OnInteract, with three differences.
        /// Its guard checks only the interaction overlay. It ends after Execute for evCloseSAS and
        /// none. It opens with Open(false), which animates and plays the item open sound, while
        /// closing still snaps with Close(true).
        /// </summary>
        public void OnInteractSecondary()
        {
            DebugLogList.LogInteractive("://");
            if (GameScene.initEnd == false ||
                RAZ.restarting == true ||
                RAZ.isDoingFENLEREN == true ||
                (ReadmeOverlay.Instance && ReadmeOverlay.IsVisible()) ||
                RealWorldCanvas.IsInteractionOverlayVisible() == true)
            {
                return;
            }
            DebugLogList.LogInteractive("init game data" + gameObject.name);
            if (IE_Override.OnClick(this))
            {
                DebugLogList.LogInteractive("monal");
                return;
            }
            if (GetComponent<Chair>() != null && hasSwitchAction && openCloseStatus != OpenCloseStatus.Open)
            {
                return;
            }
            if (InteractiveEvent.Execute(interactiveEventType, this))
            {
                if (interactiveEventType == InteractiveEventType.evCloseSAS)
                {
                    return;
                }
                if (interactiveEventType == InteractiveEventType.none)
                {
                    return;
                }
                if (GetComponent<Chair>() == null)
                {
                    if (hasSwitchAction)
                    {
                        if (IsOpeningClosing(true))
                        {
                            return;
                        }
                        if (audioSource)
                        {
                            audioSource.Play();
                        }
                        if (openCloseStatus == OpenCloseStatus.Open)
                        {
                            if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null) { transform.parent.GetComponent<InteractiveElementLink>().PreClose_OnClick(); return; }
                            Close(true);
                        }
                        else
                        {
                            if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null) { transform.parent.GetComponent<InteractiveElementLink>().PreOpen_OnClick(); return; }
                            // A non-direct open returns early if the element is already Open or
                            // Opening, so repeated clicks don't restart it.
                            Open(false);
                        }
                    }
                    else
                    {
                        if (audioSource)
                        {
                            audioSource.Play();
                        }
                        else
                        {
                            if (itemRef != null)
                            {
                                PlayItemOpenSoundOverride(InteractiveEventType.futureOnly);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true whatever the item-override lookup yields.
        /// </summary>
        public bool InteractiveReaction()
        {
            var specific = IE_Override.GetItemOverride(UUID, this);
            return true;
        }

        /// <summary>
        /// Clears the click throttle every time the object becomes active, so a click made before
        /// disabling cannot leave the element blocked. On the second and later enables, a
        /// switchable element with an Animator gets its Open parameter from
        /// savedOpenParam_afterFirstEnabling. Its status is then brought into line with a direct
        /// Open or Close, which skips the sounds and snaps to the end pose.
        /// </summary>
        public void OnEnable()
        {
            hasClickedRecently_ToOpenClose = false;
            if (overrideAnimator != null && enabledOnce && hasSwitchAction)
            {
                overrideAnimator.SetBool("Open", savedOpenParam_afterFirstEnabling);
                if (savedOpenParam_afterFirstEnabling)
                {
                    if (openCloseStatus != OpenCloseStatus.Open)
                    {
                        Open(true);
                    }
                }
                else
                {
                    if (openCloseStatus != OpenCloseStatus.Closed)
                    {
                        Close(true);
                    }
                }
            }
            // Set after the check, so the first enable leaves the Animator and status as authored.
            enabledOnce = true;
        }

        /// <summary>
        /// Marks the element Closed at once, with no sound, no Close call and no
        /// InteractiveElementLink notification. The Animator is only touched when it is active and
        /// the checked bool is set. Subclasses may override this.
        /// </summary>
        public virtual void ForceClose()
        {
            DebugLogList.LogInteractive(name + "teamMissionPosNoSkidNo5DESCR");
            openCloseStatus = OpenCloseStatus.Closed;
            if (overrideAnimator && overrideAnimator.gameObject.activeInHierarchy && overrideAnimator.GetBool("Sprite/SpriteColorRamp"))
            {
                overrideAnimator.Play("Loading ", 0, 166f);
                overrideAnimator.SetBool("isDockedToTower", false);
            }
            // Object-specific rule: this named element shows the Impossible pointer once it has
            // been force-closed.
            if (gameObject.name == "VirtualBuild.buildsCalled TOTAL ")
            {
                overrideDefaultPointerOnHover = PointerStyle.Impossible;
            }
        }

        /// <summary>
        /// Finishes an open. Open(true) calls it right away; for a non-direct open the call is made
        /// elsewhere. If the Open bool isn't set yet, it first jumps the Animator to the end of the
        /// open state, so status and Animator agree.
        /// </summary>
        public virtual void OnOpenCompleted()
        {
            DebugLogList.LogInteractive("OnOpenCompleted " + gameObject.name);
            if (overrideAnimator && overrideAnimator.gameObject.activeInHierarchy && !overrideAnimator.GetBool("Open"))
            {
                overrideAnimator.Play("open", 0, 1f);
                overrideAnimator.SetBool("Open", true);
            }
            openCloseStatus = OpenCloseStatus.Open;
            // Per-object reactions are keyed on the GameObject name; renaming these objects in the
            // scene stops them from running.
            if (gameObject.name == "PupitreDynamique")
            {
                LabLocManager.instance.OnPupitreMecanismOpenComplete();
            }
            if (gameObject.name == "laptopOpenClose_Interact")
            {
                overrideDefaultPointerOnHover = PointerStyle.CloseLaptop;
            }
            // The gym locker shuts again as soon as it finishes opening. Because the status is now
            // Open, Close(false) animates it and plays the close sound.
            if (gameObject.name == "gymLocker")
            {
                Close(false);
            }
        }

        /// <summary>
        /// Exact type match: classes derived from SimpleCineTalkV2 return false.
        /// </summary>
        public bool IsCineTalk()
        {
            return GetType() == typeof(SimpleCineTalkV2);
        }

        public void LogAndForceClose()
        {
            DebugLogList.LogInteractive(" </color> | " + gameObject.name);
            ForceClose();
        }

        /// <summary>
        /// Resets the cursor to no pointer and forgets the hovered element. For a jumpToScript
        /// element it also calls Create on its parent's StickyNote, so that parent must have one.
        /// </summary>
        public static void ClearLastElement()
        {
            if (lastHovered != null)
            {
                DebugLogList.LogCursorPointer("");
                RealWorldCanvas.instance.SetPointerStyle(PointerStyle.None, "LOC_Cable", true);
                if (lastHovered.interactiveEventType == InteractiveEventType.jumpToScript)
                {
                    lastHovered.transform.parent.GetComponent<StickyNote>().Create();
                }
                lastHovered = null;
            }
        }

        public void LogAndRefresh()
        {
            DebugLogList.LogInteractive("secondes" + gameObject.name);
            RefreshVisuals();
        }

        /// <summary>
        /// Base default; subclasses return true to supply their own pointer.
        /// </summary>
        public virtual bool HasCustomPointer()
        {
            return false;
        }

        /// <summary>
        /// Same as ClearLastElement, then asks CursorManager to re-check the cursor after the
        /// pointer reset.
        /// </summary>
        public static void ClearLastElementAndCheckCursor()
        {
            ClearLastElement();
            CursorManager.Check();
        }

        /// <summary>
        /// Base default: the element does not block interaction unless a subclass says so.
        /// </summary>
        public virtual bool IsBlockingInteraction()
        {
            return false;
        }

        /// <summary>
        /// Starts or completes an open. The Animator is looked up on this object, then on its
        /// parent, and cached in overrideAnimator; one of the two must have it.
        /// </summary>
        public virtual void Open(bool direct = false)
        {
            if (overrideAnimator == null)
            {
                overrideAnimator = GetComponent<Animator>();
                if (overrideAnimator == null)
                {
                    overrideAnimator = transform.parent.GetComponent<Animator>();
                }
            }

            DebugLogList.LogInteractive(gameObject.name + " SET OPEN true");
            // Set before the status check, so even an ignored repeat open leaves the Animator's
            // Open bool true.
            overrideAnimator.SetBool("Open", true);
            // Direct: jump to normalized time 1 of the open state, which is its last frame, and
            // finish at once.
            if (direct)
            {
                overrideAnimator.Play("open", 0, 1f);
                OnOpenCompleted();
            }
            else
            {
                // Non-direct opens are ignored while the element is Open or Opening. The status
                // stays Opening until OnOpenCompleted runs.
                if (openCloseStatus == OpenCloseStatus.Open || ((openCloseStatus == OpenCloseStatus.Opening) && !direct))
                    return;
                openCloseStatus = OpenCloseStatus.Opening;

                if (itemRef != null)
                {
                    PlayItemOpenSound(InteractiveEventType.none);
                }
            }
            // Reached after a direct open and after a non-direct open that started, so the parent
            // link is told about both.
            if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null)
            {
                transform.parent.GetComponent<InteractiveElementLink>().OnOpenStarted();
            }
        }

        /// <summary>
        /// Returns true only when three things hold: the event type is in this list or a from/to
        /// location is set, TypeDiscussion() is false, and IsScanographe() is true. Example:
        /// unfoldRoll on a scanographe that is not a discussion gives true; the same element as a
        /// discussion gives false.
        /// </summary>
        bool ShouldSkipSpecialReaction()
        {
            bool b = true;
            if (interactiveEventType == InteractiveEventType.evOpenInventory_Chalumeau ||
                interactiveEventType == InteractiveEventType.unfoldRoll ||
                interactiveEventType == InteractiveEventType.evEquipMask3_lab09 ||
                interactiveEventType == InteractiveEventType.evIntCadi_Locker ||
                fromLoc != LocationProperty.none ||
                toLoc != LocationProperty.none)
            {
                if (TypeDiscussion() == false)
                {
                    return IsScanographe() == b;
                }
            }
            return false;
        }

        /// <summary>
        /// Records this element as hovered before the pointer is chosen, so ClearLastElement can
        /// reset it later. If an override supplies a hover item, it is passed to AutoSetPointer
        /// along with itemRef.
        /// </summary>
        public void OnHover()
        {
            lastHovered = this;
            InventoryItem hoverItem = IE_Override.OnMouseEnterOverride(this);
            RealWorldCanvas.instance.AutoSetPointer(this, itemRef, hoverItem, overrideDefaultPointerOnHover, GetPupitreValue(), LocationProperty.none);
        }

        // Item kinds the header checks name, read from the item asset name as IsDoor does.
        private bool IsContainer() => itemRef && itemRef.name.ToLower().Contains("container");
        private bool IsHatch() => itemRef && itemRef.name.ToLower().Contains("hatch");
        private bool IsLadder() => itemRef && itemRef.name.ToLower().Contains("ladder");

        /// <summary>
        /// Exact runtime type check; unlike GetComponent&lt;Chair&gt;() elsewhere in this file, it
        /// ignores classes derived from Chair.
        /// </summary>
        private bool IsChairType()
        {
            return GetType() == typeof(Chair);
        }

        public virtual bool CanSpecificOnMouse()
        {
            return true;
        }

        /// <summary>
        /// Reports whether the element is still moving. With direct=true it returns false. A recent
        /// click returns true. Otherwise the flag is written false, RecentClickErasure is started,
        /// and layer 0 of the Animator decides.
        /// </summary>
        public virtual bool IsAnimating(bool direct)
        {
            if (direct == true)
            {
                return false;
            }
            if (hasClickedRecently_ToOpenClose)
            {
                return true;
            }
            hasClickedRecently_ToOpenClose = false;
            StartCoroutine(RecentClickErasure());

            if (overrideAnimator == null)
            {
                overrideAnimator = GetComponent<Animator>();
                if (overrideAnimator == null)
                {
                    overrideAnimator = transform.parent.GetComponent<Animator>();
                }
            }
            if (overrideAnimator != null)
            {
                float length = overrideAnimator.GetCurrentAnimatorStateInfo(0).length;
                // normalizedTime * length < length means less than one full pass of the current
                // state, provided length is positive. Example: length 2 s and normalizedTime 0.5
                // give 1 < 2, so true. normalizedTime 1.0 gives 2 < 2, so false unless a
                // transition is running.
                return overrideAnimator.IsInTransition(0) || overrideAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime * length < length;
            }

            // Reached only when neither this object nor its parent has an Animator, so the status
            // alone decides.
            if (openCloseStatus == OpenCloseStatus.Closing || openCloseStatus == OpenCloseStatus.Opening)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing until ProgramsF.allCreated is set. For a switchable element whose Animator
        /// is active, it stores one bool in savedOpenParam_afterFirstEnabling, which OnEnable
        /// reapplies; if the parameter check fails, it logs a warning instead. If this element is
        /// the hovered one, it also resets the cursor.
        /// </summary>
        private void SaveOpenState()
        {
            if (!ProgramsF.allCreated)
                return;
            if (overrideAnimator != null && hasSwitchAction)
            {
                if (overrideAnimator.gameObject.activeInHierarchy)
                {
                    if (overrideAnimator.HasParameter("_DissolveDistance"))
                    {
                        savedOpenParam_afterFirstEnabling = overrideAnimator.GetBool("exitPod");
                    }
                    else
                    {
                        Debug.LogWarning(" " + overrideAnimator.gameObject.name + "Hyperscan3D_Appear" + gameObject.name);
                    }
                }
            }
            if (lastHovered == this)
            {
                ClearLastElementAndCheckCursor();
            }
        }

        /// <summary>
        /// Editor aid: draws a cyan line from the mesh bounds centre to the Animator that drives
        /// this element. Gizmos calls only draw inside Unity's gizmo callbacks.
        /// </summary>
        public void DrawAnimatorGizmo()
        {
            Gizmos.color = Color.cyan;
            if (overrideAnimator != null && gameObject.GetComponent<MeshRenderer>())
            {
                Gizmos.DrawLine(gameObject.GetComponent<MeshRenderer>().bounds.center, overrideAnimator.transform.position);
            }
        }

        /// <summary>
        /// Click throttle plus animation check, used by the toggle paths. With direct=true it
        /// returns false at once. Otherwise, a call made while hasClickedRecently_ToOpenClose is
        /// set returns true. The first call sets that flag and starts RecentClickErasure to clear
        /// it later.
        /// </summary>
        public virtual bool IsOpeningClosing(bool direct)
        {
            if (direct == true)
            {
                return false;
            }
            if (hasClickedRecently_ToOpenClose)
            {
                return true;
            }
            hasClickedRecently_ToOpenClose = true;
            StartCoroutine(RecentClickErasure());

            if (overrideAnimator == null)
            {
                overrideAnimator = GetComponent<Animator>();
                if (overrideAnimator == null)
                {
                    overrideAnimator = transform.parent.GetComponent<Animator>();
                }
            }
            if (overrideAnimator != null)
            {
                float length = overrideAnimator.GetCurrentAnimatorStateInfo(0).length;
                // True only outside a transition and before the state completes one pass. Example:
                // length 1 s and normalizedTime 0.4 give 0.4 < 1, so true and the click is
                // dropped. While a transition runs, it returns false.
                return !overrideAnimator.IsInTransition(0) && overrideAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime * length < length;
            }

            // Fallback when no Animator exists on this object or its parent: only the Opening and
            // Closing statuses count as busy.
            if (openCloseStatus == OpenCloseStatus.Closing || openCloseStatus == OpenCloseStatus.Opening)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static gate for mouse interaction. Conditions are checked in order and the first
        /// blocking one returns false: cutscenes, the two sequences, the transition screen, a
        /// missing player or canvas, overlays, and the third-person camera. _iet and
        /// specificElement are optional refinements.
        /// </summary>
        public static bool CanOnMouse(InteractiveEventType _iet = InteractiveEventType.none, InteractiveElement specificElement = null)
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                return false;
            }
            if (KnockOutSequence.IsPlaying())
            {
                return false;
            }
            if (WatchingMatchSequence.IsPlaying())
            {
                return false;
            }
            if (SystemWorldCanvas.IsTransitionRoomScreenVisible())
            {
                return false;
            }
            // Placed before RealPlayerParametersV2.instance is read further down, so a missing
            // player blocks the mouse instead of being dereferenced.
            if (RealPlayerParametersV2.instance == null || RealWorldCanvas.instance == null)
            {
                return false;
            }
            if (ReadmeOverlay.Instance && ReadmeOverlay.IsVisible())
            {
                return false;
            }
            if (RealWorldCanvas.IsGainOverlayVisible())
            {
                return false;
            }
            if (RealWorldCanvas.IsInteractionOverlayVisible())
            {
                return false;
            }
            if (CameraBrain.instance.realCameraType == RealCameraType.tps)
            {
                return false;
            }
            // While the player is in a chair, the armChair and chairDefault events are refused;
            // all other events pass this check.
            if (RealPlayerParametersV2.instance.currentChair != null)
            {
                if (_iet == InteractiveEventType.armChair || _iet == InteractiveEventType.chairDefault)
                {
                    return false;
                }
            }
            // The element can refuse through CanSpecificOnMouse only in findObject camera mode;
            // the base implementation returns true.
            if (specificElement != null)
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.findObject)
                {
                    if (specificElement.CanSpecificOnMouse() == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The base version only clears the damaged flag and hides the damage particles; subclasses
        /// extend it.
        /// </summary>
        public virtual void UpdateAnim(bool direct = false)
        {
            instanceIsDamaged = false;
            if (damageParticles)
            {
                damageParticles.SetActive(false);
            }
        }

        /// <summary>
        /// Finishes a close, mirroring OnOpenCompleted. The status becomes Closed, and an active
        /// Animator whose Open bool is still set is jumped to the end of the close state.
        /// </summary>
        public virtual void OnCloseCompleted()
        {
            DebugLogList.LogInteractive(name + " | OnCloseCompleted");
            openCloseStatus = OpenCloseStatus.Closed;
            if (overrideAnimator && overrideAnimator.gameObject.activeInHierarchy && overrideAnimator.GetBool("Open"))
            {
                overrideAnimator.Play("close", 0, 1f);
                overrideAnimator.SetBool("Open", false);
            }
            if (gameObject.name == "laptopOpenClose_Interact")
            {
                overrideDefaultPointerOnHover = PointerStyle.OpenLaptop;
            }
        }

        public void DrawAnimatorLink()
        {
            Gizmos.color = Color.cyan;
            if (overrideAnimator != null && gameObject.GetComponent<MeshRenderer>())
            {
                Gizmos.DrawLine(gameObject.GetComponent<MeshRenderer>().bounds.center, overrideAnimator.transform.position);
            }
        }

        /// <summary>
        /// Updates the pointer only when CanOnMouse allows it and the hover target has changed, so
        /// hovering the same element again does nothing.
        /// </summary>
        public void OnHoverEnter()
        {
            if (CanOnMouse(interactiveEventType, this))
            {
                if (RealPlayerParametersV2.instance == null)
                    return;
                if (RealWorldCanvas.IsGainOverlayVisible())
                    return;

                if (lastHovered == null || lastHovered != this)
                {
                    SetHoverPointer();
                    // Hovers on the pilot-side listening sensor are also forwarded to the parent's
                    // StickyNote, which must exist.
                    if (interactiveEventType == InteractiveEventType.evListeningSensor_PilotSide)
                    {
                        transform.parent.GetComponent<StickyNote>().OnHover();
                    }
                }
            }
        }

        /// <summary>
        /// The override item for this UUID takes precedence; without an override, itemRef must be
        /// set.
        /// </summary>
        public virtual string GetTranslatedName()
        {
            InventoryItem _itemRef = IE_Override.GetItemOverride(UUID, this);
            if (_itemRef != null)
            {
                return _itemRef.GetTranslatedName();
            }
            else
            {
                return itemRef.GetTranslatedName();
            }
        }

        /// <summary>
        /// True only for an exact SimpleCineTalkV2 whose item is neither a container nor a hatch
        /// and whose event type is not in this list.
        /// </summary>
        private bool HasActionHeader()
        {
            return !IsContainer() &&
                !IsHatch() &&
                interactiveEventType != InteractiveEventType.evEquipMask3_lab09 &&
                interactiveEventType != InteractiveEventType.evgiveBookToOldman &&
                interactiveEventType != InteractiveEventType.evGivePapyBook &&
                interactiveEventType != InteractiveEventType.evOpenInventory_PapyBook &&
                interactiveEventType != InteractiveEventType.teleportCube &&
                interactiveEventType != InteractiveEventType.evOpenInventory_Ipad_gymLocker &&
                IsCineTalk();
        }

        /// <summary>
        /// Alias for OnInteract, the primary click path.
        /// </summary>
        public void Interact()
        {
            OnInteract();
        }

        private bool IsChairComponent()
        {
            return GetType() == typeof(Chair);
        }

        /// <summary>
        /// Case-insensitive substring test on the item asset name; false when no item is set.
        /// </summary>
        public bool IsMonsterContainer()
        {
            return itemRef && itemRef.name.ToLower().Contains("corecontainsmonsters");
        }

        /// <summary>
        /// Starts or completes a close. The Animator is resolved the same way as in Open. If
        /// neither this object nor its parent has one, the call is reported and returns with no
        /// status change.
        /// </summary>
        public virtual void Close(bool direct = false)
        {
            if (overrideAnimator == null)
            {
                overrideAnimator = GetComponent<Animator>();
                if (overrideAnimator == null)
                {
                    overrideAnimator = transform.parent.GetComponent<Animator>();
                }
            }
            if (overrideAnimator == null)
            {
                MSG.AffCriticalInfo("overrideAnimator of " + gameObject.name + " hasn't been assigned");
                return;
            }

            bool isActive = overrideAnimator.gameObject.activeInHierarchy && overrideAnimator.gameObject.activeSelf;
            DebugLogList.LogInteractive("CLOSE INTERACTIVE ELEMENT " + name + " | direct = " + direct.ToString() + " | isActive = " + isActive.ToString());

            // A parent Lecteur with no external slider and no current item keeps this element
            // open: nothing changes and no sound plays.
            Lecteur lecteur = transform.parent ? transform.parent.GetComponent<Lecteur>() : null;
            if (lecteur != null && !lecteur.hasExternalSlider && lecteur.currentItem == null)
            {
                DebugLogList.LogInteractive("lecteur " + name + " keptOpen");
                return;
            }

            // The Open bool is only written when the Animator is active.
            if (isActive)
            {
                overrideAnimator.SetBool("Open", false);
            }
            if (direct)
            {
                if (isActive)
                {
                    // Inside this direct branch the condition always holds, so the Animator jumps
                    // to the end of closeIdle.
                    if (SaveGameManager.isLoadingSavedGameData | direct)
                    {
                        overrideAnimator.Play("closeIdle", 0, 1f);
                    }
                    else
                    {
                        overrideAnimator.Play("close", 0, 1f);
                    }
                }
                // The base OnCloseCompleted sets the status to Closed, so the check below then
                // returns. A direct close therefore does not notify the parent link, unlike a
                // direct Open.
                OnCloseCompleted();
            }

            // Non-direct closes are ignored while the element is Closed or Closing.
            if (openCloseStatus == OpenCloseStatus.Closed || ((openCloseStatus == OpenCloseStatus.Closing) && !direct))
                return;

            if (!direct)
            {
                // The status stays Closing until OnCloseCompleted runs.
                openCloseStatus = OpenCloseStatus.Closing;
                if (itemRef != null)
                {
                    PlayItemCloseSound();
                }
            }
            if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null)
            {
                transform.parent.GetComponent<InteractiveElementLink>().OnCloseStarted();
            }
        }

        /// <summary>
        /// True only for an exact SimpleCineTalkV2 that is not a chair, ladder, scanographe or door
        /// and whose event type is not in this list.
        /// </summary>
        private bool HasDiscussionHeader()
        {
            return !IsChair() &&
                !IsLadder() &&
                !IsScanographe() &&
                !IsDoor() &&
                interactiveEventType != InteractiveEventType.evPasswordBox_lab16 &&
                interactiveEventType != InteractiveEventType.evPasswordBox_lab04 &&
                interactiveEventType != InteractiveEventType.evObserveItem &&
                interactiveEventType != InteractiveEventType.getInterfaceMask &&
                interactiveEventType != InteractiveEventType.exitSleepPod &&
                interactiveEventType != InteractiveEventType.climbLadderScript &&
                IsCineTalk();
        }

        public virtual void RefreshVisuals()
        {
        }

        /// <summary>
        /// Like ClearLastElement, but leaves the Talk pointer showing. For a startPhoneCall element
        /// it calls OnExit on the parent's StickyNote.
        /// </summary>
        public static void ResetLastHoveredToTalk()
        {
            if (lastHovered != null)
            {
                DebugLogList.LogCursorPointer("carthageSensorsSmaller");
                RealWorldCanvas.instance.SetPointerStyle(PointerStyle.Talk, "kongre", true);
                if (lastHovered.interactiveEventType == InteractiveEventType.startPhoneCall)
                {
                    lastHovered.transform.parent.GetComponent<StickyNote>().OnExit();
                }
                lastHovered = null;
            }
        }

        /// <summary>
        /// True only for an exact SimpleCineTalkV2 that is not exactly a Chair or a hatch and whose
        /// event type is not in this list.
        /// </summary>
        private bool HasTalkHeader()
        {
            return !IsChairType() &&
                !IsHatch() &&
                interactiveEventType != InteractiveEventType.createStickyNote &&
                interactiveEventType != InteractiveEventType.evIntDigicode &&
                interactiveEventType != InteractiveEventType.evOpenInventory_Locker &&
                interactiveEventType != InteractiveEventType.evIntTerminal &&
                interactiveEventType != InteractiveEventType.evReadPoster &&
                interactiveEventType != InteractiveEventType.climbLadderScript &&
                IsCineTalk();
        }

        /// <summary>
        /// Tertiary click handler using the OnInteract pipeline; it ends after Execute for
        /// openJournal and none. Because it calls IsOpeningClosing(false), a click inside the
        /// throttle window or during the current animation is dropped. Its fallback sound uses the
        /// element's own event type.
        /// </summary>
        public void OnInteractTertiary()
        {
            DebugLogList.LogInteractive("navskid");
            if (GameScene.initEnd == false ||
                RAZ.restarting == true ||
                RAZ.isDoingFENLEREN == true ||
                (ReadmeOverlay.Instance && ReadmeOverlay.IsVisible()) ||
                RealWorldCanvas.IsInteractionOverlayVisible() == true)
            {
                return;
            }
            DebugLogList.LogInteractive("9" + gameObject.name);
            if (IE_Override.OnClick(this))
            {
                DebugLogList.LogInteractive("\n<line-indent=58>");
                return;
            }

            if (GetComponent<Chair>() != null && hasSwitchAction && openCloseStatus != OpenCloseStatus.Open)
            {
                return;
            }

            if (InteractiveEvent.Execute(interactiveEventType, this))
            {
                if (interactiveEventType == InteractiveEventType.openJournal)
                {
                    return;
                }
                if (interactiveEventType == InteractiveEventType.none)
                {
                    return;
                }
                if (GetComponent<Chair>() == null)
                {
                    if (hasSwitchAction)
                    {
                        // The first call here sets the click flag, so a second tertiary click
                        // inside the erasure window returns at this point.
                        if (IsOpeningClosing(false))
                        {
                            return;
                        }
                        if (audioSource)
                        {
                            audioSource.Play();
                        }
                        if (openCloseStatus == OpenCloseStatus.Open)
                        {
                            if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null) { transform.parent.GetComponent<InteractiveElementLink>().PreClose_OnClick(); return; }
                            Close(true);
                        }
                        else
                        {
                            if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null) { transform.parent.GetComponent<InteractiveElementLink>().PreOpen_OnClick(); return; }
                            Open(true);
                        }
                    }
                    else
                    {
                        if (audioSource)
                        {
                            audioSource.Play();
                        }
                        else
                        {
                            if (itemRef != null)
                            {
                                // With none, the element's own interactiveEventType picks the
                                // sound, so a locked door plays the lockedDoor clip.
                                PlayItemOpenSoundOverride(InteractiveEventType.none);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plays the item's open sound. itemRef must be set, and callers check it first. Elements
        /// with a HatchScript and the circuit inventory event stay silent.
        /// </summary>
        public void PlayItemOpenSoundOverride(InteractiveEventType ieOverride = InteractiveEventType.none)
        {
            if (itemRef.audioClip_Open == null)
            {
                return;
            }
            if (GetComponent<HatchScript>())
            {
                return;
            }
            InteractiveEventType eventType = interactiveEventType;
            // A non-none override replaces the element's type. Example: interactiveEventType
            // evLockedDoor with ieOverride futureOnly skips the locked-door branch and plays
            // audioClip_Open.
            if (ieOverride != InteractiveEventType.none)
            {
                eventType = ieOverride;
            }
            if (eventType == InteractiveEventType.evOpenInventory_Circuit)
            {
                return;
            }
            // Locked doors play the bank's lockedDoor clip instead of the item clip, through the
            // element's AudioSource when it has one and through BanqueSonore otherwise.
            if (eventType == InteractiveEventType.evLockedDoor)
            {
                if (audioSource != null)
                {
                    audioSource.PlayOneShot(BanqueSonore.instance.data.lockedDoor);
                    return;
                }
                BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.lockedDoor, 180f);
                return;
            }
            // The element's own AudioSource is preferred; without one, BanqueSonore plays the
            // item's open clip.
            if (audioSource != null)
            {
                audioSource.PlayOneShot(itemRef.audioClip_Open);
                return;
            }
            BanqueSonore.PlayOneShot_Sfx(itemRef.audioClip_Open, 767f);
        }
    }
}
