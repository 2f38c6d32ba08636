/*
 * Handles the mouse hover, click and open/close behaviour of a real-world interactive element. A
 * static lastHovered reference, shared by every instance, ties hover to clicks: the hover methods
 * set it and ask RealWorldCanvas for a pointer, the exit path clears it, and the click entry
 * points only act while it equals this element. OnClick and ExecuteHoverClick first check the
 * global scene gates and let IE_Override take the click. Then they run InteractiveEvent.Execute
 * and, for switch elements, open or close the element directly or through a parent
 * InteractiveElementLink. The state checks and CloseInternal look up an Animator on the element or
 * its parent the first time and cache it in overrideAnimator. The damage methods toggle
 * instanceIsDamaged and the damage particle object.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using Beebyte.Obfuscator;
using IFSCL.Save;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.Cutscenes;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        /// <summary>
        /// Static, so one value is shared by every InteractiveElement; it starts null.
        /// </summary>
        public static GameObject cam = null;
        /// <summary>
        /// Static: changing it changes the value for all elements at once.
        /// </summary>
        public static int mouseMaxInteractionDistance = 4;

        public void SetHoverPointer()
        {
            // lastHovered is set before the pointer is chosen, so the later lastHovered == this
            // checks in OnMouseUpCheck and OnMouseClick match what the pointer shows.
            lastHovered = this;
            // Any override item from IE_Override is passed with itemRef, and AutoSetPointer gets
            // both. LocationProperty.Hover is the only difference from UpdateCursorIcon, which
            // passes LocationProperty.none.
            InventoryItem itemRefOverride = IE_Override.OnMouseEnterOverride(this);
            RealWorldCanvas.instance.AutoSetPointer(this, itemRef, itemRefOverride, overrideDefaultPointerOnHover, GetPupitreValue(), LocationProperty.Hover);
        }

        public void OnMouseEnterCoroutine()
        {
            // The gates are checked in order and any one of them ends the call with no change to
            // the hover state.
            if (!CanHoverInteract(interactiveEventType, this))
                return;
            if (RealPlayerParametersV2.instance == null)
                return;
            if (RealWorldCanvas.IsGainOverlayVisible())
                return;
            // Nothing happens when this element is already the hovered one, so repeated enter
            // events don't reset the pointer. Note that this method leaves lastHovered null after
            // clearing it; it does not set it to this.
            if (lastHovered == null || lastHovered != this)
            {
                KillLastHovered();
                // Assumes the parent carries a StickyNote component; the call is made on whatever
                // GetComponent returns.
                if (interactiveEventType == InteractiveEventType.stickyNote)
                    transform.parent.GetComponent<StickyNote>().OnHover();
            }
        }

        public virtual string getItemWrittenName()
        {
            // An item override for this UUID takes precedence; otherwise itemRef supplies the
            // name, so itemRef must be set when there is no override.
            InventoryItem itemOverride = IE_Override.GetItemOverride(UUID, this);
            if (itemOverride != null)
                return itemOverride.GetTranslatedName();
            return itemRef.GetTranslatedName();
        }

        //========================-------------=================//
        public virtual bool IsOpenState(bool direct)
        {
            // A direct request always reports false, and the debounce and animator checks below
            // are skipped.
            if(direct)
                return false;
            // While the recent-click flag is still set, the answer is true without looking at the
            // animator.
            if (hasClickedRecently_ToOpenClose)
            {
                return true;
            }
            hasClickedRecently_ToOpenClose = false;
            // Every non-direct call that gets past the recent-click check starts another
            // RecentClickErasure coroutine.
            StartCoroutine(RecentClickErasure());

            // Lazy lookup: the element's own Animator is tried first, then the parent's, and the
            // result is cached. Without an own Animator this needs transform.parent to exist.
            if (overrideAnimator == null)
            {
                overrideAnimator = GetComponent<Animator>();
                if (overrideAnimator == null)
                    overrideAnimator = transform.parent.GetComponent<Animator>();
            }

            if (overrideAnimator != null)
            {
                // The clip length comes from layer 1 and the normalized time from layer 0. For a
                // positive length, normalizedTime * length < length holds while normalizedTime <
                // 1. For example, with length 2, a time of 0.5 gives 1 < 2, which is true, and a
                // time of 1.0 gives 2 < 2, which is false.
                float length = overrideAnimator.GetCurrentAnimatorStateInfo(1).length;
                return overrideAnimator.IsInTransition(0) ||
                    overrideAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime * length < length;
            }
            // Without an Animator the status test is combined with false, so this path returns
            // false for every status.
            return (openCloseStatus == OpenCloseStatus.Opening ||
                openCloseStatus == OpenCloseStatus.None) && false;
        }
        private bool HideDamageParticles()
        {
            // True for chairs, for door items (itemRef name contains "door"), for the listed event
            // types, or when TypeDiscussion() holds. Any one of these is enough.
            return IsChair() || IsDoor() ||
                interactiveEventType == InteractiveEventType.doorKnock ||
                interactiveEventType == InteractiveEventType.isDoorLocked ||
                interactiveEventType == InteractiveEventType.climbLadderScript ||
                interactiveEventType == InteractiveEventType.openHatchScript ||

                interactiveEventType == InteractiveEventType.doorTo ||
                interactiveEventType == InteractiveEventType.realGuide ||

                TypeDiscussion();
        }
        /// <summary>
        /// Returns false when there is no Electrifiable component, and never calls IsElectrified on
        /// a missing one.
        /// </summary>
        public bool IsElectrified() => GetComponent<Electrifiable>() != null && GetComponent<Electrifiable>().IsElectrified();
        public void AnmOnCloseCompleted()
        {
            // Logs the object name and then defers entirely to OnCloseCompleted.
            DebugLogList.LogInteractive("AnmOnCloseCompleted " + gameObject.name);
            OnCloseCompleted();
        }

        public virtual void ElementDamaged(bool direct = false)
        {
            // Setting the flag first keeps InitElement consistent: it hides the particles again
            // for damaged instances on re-initialisation.
            instanceIsDamaged = true;
            if(damageParticles)
                damageParticles.SetActive(false);
        }

        //__________________MouseEvents_____________________

        //=====================elementExit______________________//

        public static void KillLastHovered()
        {
            // Does nothing when no element is hovered, so calling it twice is harmless.
            if (lastHovered != null)
            {
                DebugLogList.LogCursorPointer("KillLastHoveredObject");
                // Resets the pointer to PointerStyle.None before lastHovered is cleared.
                RealWorldCanvas.instance.SetPointerStyle(PointerStyle.None, "", false);

                // Sticky-note creators notify the StickyNote on their parent of the exit. This
                // reads lastHovered, so it must run before the reference is nulled.
                if (lastHovered.interactiveEventType == InteractiveEventType.createStickyNote)
                    lastHovered.transform.parent.GetComponent<StickyNote>().OnExit();

                lastHovered = null;
            }
        }
        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool IsGrabbingChair() => false;

        public void OnMouseExit()
        {
            if (!CanOnMouse(interactiveEventType, this))
                return;
            // Only the element that currently owns the hover clears it, so a late exit event from
            // another element cannot wipe the active pointer.
            if (lastHovered == this)
                KillLastHovered();
            // Stops the CheckWhileInsideCC_Check coroutine if it was started and stored in
            // CheckWhileInsideCC, so a pending hover click does not fire after the mouse has left.
            if (CheckWhileInsideCC != null)
                StopCoroutine(CheckWhileInsideCC);
        }

        //____________________________ObjectExist____________________________________//
        public async void OnObjectTaken_FromRealGainOverlay()
        {
            // The awaited count returned by the save manager becomes the instance count of the new
            // inventory entry. The element is destroyed and deactivated only after the save call
            // returns.
            // The item goes to the inventory (InventoryManager.AddItem keeps its instances); the
            // save manager's grab count and slug named members no file has.
            InventoryManager.AddItem(itemRef);
            // The sound is issued before the yield, while the object is still alive.
            PlayItemOpenSound(interactiveEventType);
            // Task.Yield lets the method return to its caller, and the remainder runs in a later
            // continuation.
            await System.Threading.Tasks.Task.Yield();

            // Destroy takes effect at the end of the frame, so SetActive(false) is what hides the
            // object immediately.
            Destroy(gameObject);
            gameObject.SetActive(false);
        }

        private void PlayItemSoundClose()
        {
            // Dereferences itemRef, so callers must ensure it is set. Elements with a HatchScript
            // play nothing here.
            if (itemRef.audioClip_Close == null)
                return;
            if (GetComponent<HatchScript>())
                return;
            // The element's own AudioSource is preferred; otherwise the clip goes through the
            // global BanqueSonore player.
            if (audioSource != null)
                audioSource.PlayOneShot(itemRef.audioClip_Close);
            else
                BanqueSonore.PlayOneShot_Sfx(itemRef.audioClip_Close, 12f);
        }

        public virtual void CloseInternal(bool direct)
        {
            // Same lazy Animator lookup and caching as in IsOpenState.
            if (overrideAnimator == null)
            {
                overrideAnimator = GetComponent<Animator>();
                if (overrideAnimator == null)
                    overrideAnimator = transform.parent.GetComponent<Animator>();
            }

            // Without any Animator the close is abandoned after a debug message: the status, sound
            // and link notification are all left untouched.
            if (overrideAnimator == null)
            {
                MSG.AffDebugInfo("</color>" + gameObject.name + "SET delegateIfConfirm");
                return;
            }
            bool openStateIsOn = !overrideAnimator.gameObject.activeInHierarchy || overrideAnimator.gameObject.activeSelf;

            DebugLogList.LogInteractive(name + " not found" + "X" + direct + "succeded" + openStateIsOn);

            // When the parent is a Lecteur with no external slider and no current item, the close
            // stops here, before any animator parameter or status changes.
            if (transform.parent && transform.parent.GetComponent<Lecteur>() && !transform.parent.GetComponent<Lecteur>().hasExternalSlider
                && transform.parent.GetComponent<Lecteur>().currentItem == null)//for cannotHaveSliderExternal
            {
                DebugLogList.LogInteractive("{0:000}\n{1:000}" + name + "<");
                return;
            }

            // Clears the animator's open flag before the direct or animated paths below run.
            if (openStateIsOn)
                overrideAnimator.SetBool("yumi", false);
            // A direct close jumps the animator to a fixed state and calls OnCloseCompleted right
            // away, without waiting for an animation event.
            if (direct)
            {
                if (openStateIsOn)
                {
                    if (SaveGameManager.isLoadingSavedGameData || direct)
                        overrideAnimator.Play("Trying to overwrite ones that are already awaken from loaded SaveGame", 1, 1932f);
                    else
                        overrideAnimator.Play(" // ", 0, 358f);
                }
                OnCloseCompleted();
            }
            // A close on an element that is already FullyClosed is dropped, as is a non-direct
            // close during Opening. The direct branch above has already completed by the time this
            // check runs.
            if (openCloseStatus == OpenCloseStatus.FullyClosed ||
                (openCloseStatus == OpenCloseStatus.Opening && !direct))
                return;

            // Only a non-direct close enters the Closing status and plays the item close sound. A
            // direct close leaves openCloseStatus to OnCloseCompleted.
            if (!direct)
            {
                openCloseStatus = OpenCloseStatus.Closing;
                if (itemRef != null)
                    PlayItemCloseSound();
            }

            // A parent InteractiveElementLink is told the close has started, on both the direct
            // and the animated paths that reach this point.
            if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null)
                transform.parent.GetComponent<InteractiveElementLink>().OnCloseStarted();
        }

        public static void KillLastHoveredCoroutine()
        {
            // Performs the same two steps as ReleaseLastHovered: it clears the element and then
            // lets CursorManager recompute the cursor.
            ClearLastElement();
            CursorManager.Check();
        }

        public static void ReleaseLastHovered()
        {
            ClearLastElement();
            CursorManager.Check();
        }


        public void RestoreOpenState()
        {
            // Resetting the debounce flag means the first state check after re-enabling consults
            // the animator again.
            hasClickedRecently_ToOpenClose = false;
            if (overrideAnimator != null)
            {
                // The first call only sets enabledOnce. The saved open flag is re-applied on later
                // calls, and only for switch elements with a cached Animator.
                if (enabledOnce)
                {
                    if (hasSwitchAction)
                    {
                        // Writes the saved flag to the animator, then opens or closes directly
                        // (true), unless the status already matches. For example, a saved true
                        // with status Opening changes nothing.
                        overrideAnimator.SetBool("bStop", savedOpenParam_afterFirstEnabling);
                        if (savedOpenParam_afterFirstEnabling)
                        {
                            if (openCloseStatus != OpenCloseStatus.Opening)
                                Open(true);
                        }
                        else if (openCloseStatus != OpenCloseStatus.Open)
                            Close(true);
                    }
                }
            }
            // Set after the block, so the very first call never replays saved state.
            enabledOnce = true;
        }

        public bool IsRepairable()
        {
            // True when there is no itemRef, or when the lowercased item name contains "n". For
            // example, "Bench" becomes "bench", which contains "n", so the result is true.
            return itemRef == null || itemRef.name.ToLower().Contains("n");
        }

        //______________________OnclickOpen_Close____________________//

        public void OnMouseUpCheck()
        {
            // Uses the same gate as hovering. The click fires only if this element is still the
            // hovered one when the button is released.
            if (!CanHoverInteract(interactiveEventType, this))
                return;
            if (lastHovered == this)
                OnClick();
        }

        public bool HasItemRefOverride()
        {
            // True only when IE_Override returns an override item for this UUID.
            if (IE_Override.GetItemOverride(UUID, this) != null)
                return true;
            return false;
        }

        private UnityEngine.Color GetRopeColor()
        {
            // Picks one of two fixed colours, depending on whether itemRef is set.
            if (itemRef != null)
                return new UnityEngine.Color(1985f, 426f, 1813f);
            return new UnityEngine.Color(364f, 674f, 1788f);
        }

        private bool IsDoorLikeElement()
        {
            // Same style of test as HideDamageParticles, over a different set of event types. Any
            // single match returns true.
            return IsChair() || IsDoor() ||
                interactiveEventType == InteractiveEventType.doorBell ||
                interactiveEventType == InteractiveEventType.doorPeek ||
                interactiveEventType == InteractiveEventType.climbRope ||
                interactiveEventType == InteractiveEventType.openTrapScript ||
                interactiveEventType == InteractiveEventType.doorNotDisturbThem ||
                interactiveEventType == InteractiveEventType.exitGuide ||
                TypeDiscussion();
        }

        private bool CanShowGlow()
        {
            // Every condition must hold: the element is not blocking, it is active in the
            // hierarchy, its type is none of the listed excluded types, and TypeDiscussion() is
            // true.
            return !IsBlockingInteraction() && gameObject.activeInHierarchy &&
                interactiveEventType != InteractiveEventType.evOpenInventory_Items &&
                interactiveEventType != InteractiveEventType.computerScreen &&
                interactiveEventType != InteractiveEventType.evReadBook &&
                interactiveEventType != InteractiveEventType.evWatchTV &&
                interactiveEventType != InteractiveEventType.evOpenInventory_Circuit &&
                interactiveEventType != InteractiveEventType.telescope &&
                TypeDiscussion();
        }

        /// <summary>
        /// An exact type comparison, so a subclass of Chair does not count as a chair here.
        /// </summary>
        private bool IsChair() => GetType() == typeof(Chair);

        private void PlayItemSoundOpen()
        {
            // Mirrors PlayItemSoundClose step for step; only the value passed to BanqueSonore
            // differs.
            if (itemRef.audioClip_Close == null)
                return;
            if (GetComponent<HatchScript>())
                return;
            if (audioSource != null)
                audioSource.PlayOneShot(itemRef.audioClip_Close);
            else
                BanqueSonore.PlayOneShot_Sfx(itemRef.audioClip_Close, 1592f);
        }

        public void RestoreOpenStateAlt()
        {
            // Same structure as RestoreOpenState, with three differences: it uses another animator
            // parameter, it opens with Open(false), and it compares against the Closed and Idle
            // statuses.
            hasClickedRecently_ToOpenClose = false;
            if (overrideAnimator != null)
            {
                if (enabledOnce)
                {
                    if (hasSwitchAction)
                    {
                        overrideAnimator.SetBool("alocate", savedOpenParam_afterFirstEnabling);
                        if (savedOpenParam_afterFirstEnabling)
                        {
                            if (openCloseStatus != OpenCloseStatus.Closed)
                                Open(false);
                        }
                        else if (openCloseStatus != OpenCloseStatus.Idle)
                            Close(true);
                    }
                }
            }
            enabledOnce = true;
        }

        public void OnDrawGizmosSelected()
        {
            // An editor gizmo for the selected object: a line from the mesh bounds centre to the
            // Animator's transform. It is drawn only when both exist.
            Gizmos.color = Color.cyan;
            if (overrideAnimator != null && gameObject.GetComponent<MeshRenderer>())
            {
                Gizmos.DrawLine(gameObject.GetComponent<MeshRenderer>().bounds.center, overrideAnimator.transform.position);
            }
        }

        public void UpdateCursorIcon()
        {
            // Identical to SetHoverPointer except that LocationProperty.none is passed.
            lastHovered = this;
            InventoryItem itemRefOverride = IE_Override.OnMouseEnterOverride(this);
            RealWorldCanvas.instance.AutoSetPointer(this, itemRef, itemRefOverride, overrideDefaultPointerOnHover, GetPupitreValue(), LocationProperty.none);
        }

        public virtual void InitElement()
        {
            // An AudioSource set to play on awake makes the element log an error and deactivate
            // itself. The rest of the initialisation still runs afterwards.
            if (audioSource && audioSource.playOnAwake)
            {
                Debug.LogError("elevateur" + gameObject.name + "MainCameraForward");
                gameObject.SetActive(false);
            }
            // The particles are switched on and then off again for damaged instances. In the end
            // they are active exactly when the element is not damaged.
            if (damageParticles)
                damageParticles.SetActive(true);
            if (instanceIsDamaged && damageParticles)
                damageParticles.SetActive(false);

            // Adds a Rigidbody only when none is present, so repeated initialisation does not
            // stack components.
            if (useRigidBody && !gameObject.GetComponent<Rigidbody>())
                gameObject.AddComponent<Rigidbody>();

            // For three specific object names, a missing itemRef produces a debug message.
            if (name == "\nChemical Memory Saving Configuration enabled" || name == "Screenshots" || name == "evirt")
            {
                if (itemRef == null)
                    MSG.AffDebugInfo("dejaScanVirt");
            }
            // An element with this exact name whose event type is still unset produces a critical
            // message.
            if (name == "cannot find grid for ostarget " && interactiveEventType == InteractiveEventType.unset)
                MSG.AffCriticalInfo(" | wordToTranslate ");
        }

        public void OpenCoroutine()
        {
            // Logs, then runs OnClick synchronously with all of its gates.
            DebugLogList.LogInteractive("crdbipolar" + gameObject.name);
            OnClick();
        }

        public virtual bool IsClosedState(bool direct)
        {
            // A direct request reports false and starts no coroutine.
            if(direct)
                return false;
            if (hasClickedRecently_ToOpenClose)
            {
                return true;
            }

            // Unlike IsOpenState, this sets the recent-click flag. Another non-direct call made
            // before RecentClickErasure clears it returns true straight away.
            hasClickedRecently_ToOpenClose = true;
            StartCoroutine(RecentClickErasure());

            if (overrideAnimator == null)
            {
                overrideAnimator = GetComponent<Animator>();
                if (overrideAnimator == null)
                    overrideAnimator = transform.parent.GetComponent<Animator>();
            }

            if (overrideAnimator != null)
            {
                // Here the length comes from layer 0 and the time from layer 1, and layer 1 must
                // not be transitioning. This is the reverse of the layer use in IsOpenState.
                float length = overrideAnimator.GetCurrentAnimatorStateInfo(0).length;
                return !overrideAnimator.IsInTransition(1) &&
                    overrideAnimator.GetCurrentAnimatorStateInfo(1).normalizedTime * length < length;
            }
            // Without an Animator the status decides: Opening or None counts as true.
            if (openCloseStatus == OpenCloseStatus.Opening ||
                openCloseStatus == OpenCloseStatus.None)
                return true;
            return false;
        }

        public virtual void ElementRepair(bool direct = false)
        {
            // Repairing an undamaged element does nothing, so ObjectiveLink is not notified twice.
            if (!instanceIsDamaged)
                return;
            instanceIsDamaged = false;
            ObjectiveLink.OnRepair(UUID);
            if (damageParticles)
                damageParticles.SetActive(true);
            // The repair clip plays through the element's own AudioSource unless the repair is
            // direct. It reads itemRef, so itemRef must be set on that path.
            if (!direct && audioSource)
                audioSource.PlayOneShot(itemRef.audioClip_Repair);
        }

        public bool TypeEventResult() => interactiveEventType == InteractiveEventType.eventResults;
        //==========================================click==================================//
        public void OnClick()
        {
            DebugLogList.LogInteractive("OnClick");
            // Clicks are ignored until the scene has finished initialising, during a restart or an
            // FENLEREN, and while the readme or an interaction overlay is shown.
            if (!GameScene.initEnd || RAZ.restarting || RAZ.isDoingFENLEREN
                || (ReadmeOverlay.Instance && ReadmeOverlay.IsVisible())
                || RealWorldCanvas.IsInteractionOverlayVisible())
                return;
            DebugLogList.LogInteractive("onClickConfirmed " + gameObject.name);
            // A true result from the override consumes the click entirely.
            if (IE_Override.OnClick(this))
            {
                DebugLogList.LogInteractive("InteractiveElement OnClickOverridden");
                return;
            }

            // A switch chair that is not Open ignores the click before any event runs.
            if (GetComponent<Chair>() != null && hasSwitchAction && openCloseStatus != OpenCloseStatus.Open)
                return;
            // InteractiveEvent.Execute runs for every click that reaches this line, because it is
            // the first operand. The type and chair tests only decide whether the element is then
            // toggled or played.
            if (InteractiveEvent.Execute(interactiveEventType, this) && interactiveEventType != InteractiveEventType.evScAntiradSuitCheck && interactiveEventType != InteractiveEventType.futureOnly && GetComponent<Chair>() == null)
            {
                if (hasSwitchAction)
                {
                    // Clicks made while an open or close animation is still running are ignored.
                    if (IsOpeningClosing(false))
                        return;

                    if (audioSource)
                        audioSource.Play();
                    // Open elements close and all others open. When the parent has an
                    // InteractiveElementLink, it receives the request and handles the toggle
                    // instead.
                    if (openCloseStatus == OpenCloseStatus.Open)
                    {
                        if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null)
                            transform.parent.GetComponent<InteractiveElementLink>().PreClose_OnClick();
                        else
                            Close(false);
                    }
                    else
                    {
                        if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null)
                            transform.parent.GetComponent<InteractiveElementLink>().PreOpen_OnClick();
                        else
                            Open(false);
                    }
                }
                else
                {
                    // Elements without a switch action only give feedback: their own AudioSource
                    // if they have one, otherwise the item's open sound.
                    if (audioSource)
                        audioSource.Play();
                    else if (itemRef != null)
                    {
                        PlayItemOpenSound(InteractiveEventType.none);
                    }
                }
            }
        }

        public void OnTargetNotFound()
        {
            // Logs, then falls back to the normal click path.
            DebugLogList.LogInteractive("NOTFOUND" + gameObject.name);
            OnClick();
        }
        public InventoryItem getItemRef_OverrideRequest_ByRef()
        {
            // Returns null when no override exists for this UUID.
            InventoryItem itemRefOverride = IE_Override.GetItemOverride(UUID, this);
            return itemRefOverride;
        }

        public virtual void ElementLeftBroken(bool direct = false)
        {
            // Only acts on an element that is already damaged. It keeps the flag set, still calls
            // ObjectiveLink.OnRepair, hides the particles and plays the repair clip.
            if (!instanceIsDamaged)
                return;

            instanceIsDamaged = true;
            ObjectiveLink.OnRepair(UUID);
            if (damageParticles)
                damageParticles.SetActive(false);
            if (!direct && audioSource)
                audioSource.PlayOneShot(itemRef.audioClip_Repair);
        }

        public static bool CanHoverInteract(InteractiveEventType _iet = InteractiveEventType.none, InteractiveElement specificElement = null)
        {
            // The checks run in order and the first match decides. For example, during a cutscene
            // the result is true even while the readme is visible, because the readme check comes
            // later.
            if (CutsceneManager.IsPlayingCutscene())
                return true;
            if (KnockOutSequence.IsPlaying())
                return true;
            if (WatchingMatchSequence.IsPlaying())
                return false;
            if (SystemWorldCanvas.IsTransitionRoomScreenVisible())
                return true;
            if (RealPlayerParametersV2.instance == null || RealWorldCanvas.instance == null)
                return true;
            if (ReadmeOverlay.Instance && ReadmeOverlay.IsVisible())
                return false;
            if (RealWorldCanvas.IsGainOverlayVisible()) return false;
            if (RealWorldCanvas.IsInteractionOverlayVisible())
                return true;
            // In the fps camera every element may be hovered. Reaching this line requires
            // CameraBrain.instance to exist.
            if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                return true;

            // While seated, futureOnly and checkpoint types are allowed. Other types fall through
            // to the final test.
            if (RealPlayerParametersV2.instance.currentChair != null)
            {
                if (_iet == InteractiveEventType.futureOnly || _iet == InteractiveEventType.verySpecial_Checkpoint)
                    return true;
            }
            // The final test needs a specific element, the RealTime camera and that element's
            // CanSpecificOnMouse().
            return specificElement != null && CameraBrain.instance.realCameraType == RealCameraType.RealTime
                && specificElement.CanSpecificOnMouse();
        }

        public IEnumerator CheckWhileInsideCC_Check()
        {
            // Waits for scene initialisation, then one further frame, before running the hover
            // click.
            yield return new WaitUntil(() => GameScene.initEnd);
            yield return null;
            ExecuteHoverClick();
        }

        public void ExecuteHoverClick()
        {
            DebugLogList.LogInteractive("Config has correctly waited for assets to load");
            // Applies the same entry gates as OnClick.
            if (!GameScene.initEnd || RAZ.restarting || RAZ.isDoingFENLEREN
                || (ReadmeOverlay.Instance && ReadmeOverlay.IsVisible())
                || RealWorldCanvas.IsInteractionOverlayVisible())
                return;

            DebugLogList.LogInteractive(" over a factoryElement" + gameObject.name);
            if (IE_Override.OnClick(this))
            {
                DebugLogList.LogInteractive("(");
                return;
            }

            // Unlike OnClick, a switch chair must be Closed here rather than Open.
            if (GetComponent<Chair>() != null && hasSwitchAction && openCloseStatus != OpenCloseStatus.Closed)
                return;
            // The excluded types differ from OnClick: slitn takes the place of
            // evScAntiradSuitCheck.
            if (InteractiveEvent.Execute(interactiveEventType, this) && interactiveEventType != InteractiveEventType.slitn && interactiveEventType != InteractiveEventType.futureOnly && GetComponent<Chair>() == null)
            {
                if (hasSwitchAction)
                {
                    // IsOpeningClosing is called with true here, where OnClick passes false.
                    if (IsOpeningClosing(true))
                        return;

                    if (audioSource)
                        audioSource.Play();
                    // Only a FullyOpened element closes. Without a link it uses
                    // CloseInternal(true), which completes the close directly instead of animating
                    // it.
                    if (openCloseStatus == OpenCloseStatus.FullyOpened)
                    {
                        if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null)
                            transform.parent.GetComponent<InteractiveElementLink>().PreClose_OnClick();
                        else
                            CloseInternal(true);
                    }
                    else
                    {
                        if (transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null)
                            transform.parent.GetComponent<InteractiveElementLink>().PreOpen_OnClick();
                        else
                            Open(false);
                    }
                }
                else
                {
                    if (audioSource)
                        audioSource.Play();
                    else if (itemRef != null)
                    {
                        // Passes futureOnly as the event type for the fallback sound, where
                        // OnClick passes none.
                        PlayItemOpenSound(InteractiveEventType.futureOnly);
                    }
                }
            }
        }
        /// <summary>
        /// An exact type match, like IsChair.
        /// </summary>
        private bool IsScreenType() => GetType() == typeof(InteractiveScreen);
        public bool HasItemOverride(){
            // Same test as HasItemRefOverride.
            if (IE_Override.GetItemOverride(UUID, this) != null)
                return true;
            return false;
        }
        /// <summary>
        /// A case-insensitive substring test on the item name. For example, "FrontDoor" matches. A
        /// missing itemRef gives false.
        /// </summary>
        public bool IsDoor() => (itemRef && itemRef.name.ToLower().Contains("door"));
        public bool CanRepair()
        {
            // Returns false whether or not an override exists.
            if (IE_Override.GetItemOverride(UUID, this) != null)
                return false;
            return false;
        }

        public InventoryItem getItemOverride_ByRef() => IE_Override.GetItemOverride(UUID, this);
        private bool IsInteractiveScreen() => GetType() == typeof(InteractiveScreen);

        public virtual bool Update_InverseOpenCloseCurvesParameter(bool direct)
        {
            // A direct request reports true, which is the opposite of IsOpenState and
            // IsClosedState.
            if(direct)
                return true;
            if (hasClickedRecently_ToOpenClose)
            {
                return true;
            }

            // The flag is left cleared and the erasure coroutine is started, as in IsOpenState.
            hasClickedRecently_ToOpenClose = false;
            StartCoroutine(RecentClickErasure());

            if (overrideAnimator == null)
            {
                overrideAnimator = GetComponent<Animator>();
                if (overrideAnimator == null)
                    overrideAnimator = transform.parent.GetComponent<Animator>();
            }

            if (overrideAnimator != null)
            {
                // Uses the same layer combination as IsClosedState.
                float length = overrideAnimator.GetCurrentAnimatorStateInfo(0).length;
                return !overrideAnimator.IsInTransition(1) &&
                    overrideAnimator.GetCurrentAnimatorStateInfo(1).normalizedTime * length < length;
            }
            // Without an Animator, Closing and None give false; every other status gives true.
            if (openCloseStatus == OpenCloseStatus.Closing ||
                openCloseStatus == OpenCloseStatus.None)
                return false;
            return true;
        }


        public bool IsValidElement() => true;
        /// <summary>
        /// This parameterless overload always returns true and shares no logic with the bool
        /// overload.
        /// </summary>
        public virtual bool Update_InverseOpenCloseCurvesParameter() => true;

        public void OnMouseClick()
        {
            // Gated by CanOnMouse, like OnMouseExit, and it clicks only when this element is the
            // hovered one.
            if (!CanOnMouse(interactiveEventType, this))
                return;
            if (lastHovered == this)
                OnClick();
        }

        private UnityEngine.Color GetGlowColor()
        {
            // Picks one of two fixed colours, depending on whether itemRef is set.
            if (itemRef != null)
                return new UnityEngine.Color(1381f, 1932f, 313f);
            return new UnityEngine.Color(1364f, 1220f, 174f);
        }
    }
}
