/*
 * Implements the hover, damage, repair and sound behaviour of a clickable object in the real-world
 * scene. While the pointer is over the collider, OnMouseOver checks the distance to the camera
 * each frame and calls OnMouseEnter or OnMouseExit. The static lastHovered is the one hovered
 * element shared by every instance, and ForceKillCursor and OnDisable release it. Damage and
 * repair flip instanceIsDamaged and keep damageParticles in step with it. The sound helpers play
 * through the local audioSource when one is set and otherwise through BanqueSonore, and the
 * delayed overloads wrap them in a coroutine.
 */
using System;
using System.Collections;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        #region SETUP UNITAIRE
        public OpenCloseStatus openCloseStatus = OpenCloseStatus.Closed;
        public InventoryItem itemRef;

        /// <summary>
        /// Passed to ObjectiveLink.OnRepair when RepairInstance clears the damage.
        /// </summary>
        public string UUID = "";
        /// <summary>
        /// Read in Awake to show or hide damageParticles; RepairInstance does nothing while it is
        /// false.
        /// </summary>
        public bool instanceIsDamaged;
        public bool instanceIsStudied;
        /// <summary>
        /// When set, item sounds play through this source; when null they go to BanqueSonore. If it
        /// has playOnAwake enabled, Awake deactivates the whole GameObject.
        /// </summary>
        public AudioSource audioSource;
        #region INTERACTIVE

        [SerializeField, Header("Autre")]
        public InteractiveEventType interactiveEventType;

        public Transform lookAtTarget;

        /// <summary>
        /// Any value other than none for fromLoc or toLoc makes DisplayLoc true, unless the element
        /// is a discussion or a scanographe.
        /// </summary>
        public LocationProperty fromLoc;
        public LocationProperty toLoc;
        public bool futureOnly;
        public bool hasSwitchAction;

        public Animator overrideAnimator;

        /// <summary>
        /// Awake adds a Rigidbody when this is true and none is attached yet.
        /// </summary>
        public bool useRigidBody;
        public PointerStyle overrideDefaultPointerOnHover;
        #endregion
        #endregion

        #region Vars

        public GameObject damageParticles;

        /// <summary>
        /// Static, so it holds at most one element across all instances at a time.
        /// </summary>
        public static InteractiveElement lastHovered;

        /// <summary>
        /// Raised for one second by RecentClickErasure.
        /// </summary>
        [SerializeField] private bool hasClickedRecently_ToOpenClose = false;
        public Transform faceTarget;

        private bool enabledOnce = false;
        /// <summary>
        /// Written in OnDisable from the override animator's "Open" bool.
        /// </summary>
        [SerializeField] public bool savedOpenParam_afterFirstEnabling = false;
        /// <summary>
        /// Keeps the running check coroutine so OnMouseOver can stop it before starting a new one.
        /// </summary>
        private Coroutine CheckWhileInsideCC;
        #endregion

        #region CLICKY CLICKY OPEN CLOSE
        /// <summary>
        /// Overlapping runs each clear the flag one second after their own start, so the earliest
        /// run ends the window.
        /// </summary>
        public IEnumerator RecentClickErasure()
        {
            hasClickedRecently_ToOpenClose = true;
            yield return new WaitForSeconds(1f);
            hasClickedRecently_ToOpenClose = false;
        }
        #endregion

        #region BOUTTON MOUSE

        /// <summary>
        /// Unity calls this every frame while the pointer is over the collider, so the distance
        /// gate below is re-checked continuously.
        /// </summary>
        public void OnMouseOver()
        {
            if (!CanOnMouse(interactiveEventType, this))
                return;
            if (RealWorldCanvas.IsGainOverlayVisible())
                return;

            // The centre of each attached collider type is added, so several colliders sum their
            // offsets. Example: position (0,0,0) with a BoxCollider centre (0,1,0) gives the point
            // (0,1,0).
            Vector3 fov = transform.position;

            //rajoute le centre du collider pour quil regarde bien la target
            if (gameObject.GetComponent<BoxCollider>() != null)
                fov += GetComponent<BoxCollider>().center;
            if (gameObject.GetComponent<SphereCollider>() != null)
                fov += GetComponent<SphereCollider>().center;
            if (gameObject.GetComponent<CapsuleCollider>() != null)
                fov += GetComponent<CapsuleCollider>().center;
            // Beyond the limit, only the element that is currently hovered exits. Within it, an
            // element that is not hovered enters.
            if (Vector3.Distance(cam.transform.position, fov) > mouseMaxInteractionDistance)//force le mouseExit a sortir si il est trop loin
            {
                if (lastHovered == this)
                    OnMouseExit();
            }
            else if (lastHovered != this)
                OnMouseEnter();

            // Debug.DrawLine only shows in the editor Scene view.
            if (lastHovered != null)
                Debug.DrawLine(cam.transform.position, lastHovered.transform.position, Color.cyan);

            // Restarted every frame, so at most one IEDoCheckWhileInside runs per element.
            if (CheckWhileInsideCC != null)
                StopCoroutine(CheckWhileInsideCC);
            CheckWhileInsideCC = StartCoroutine(IEDoCheckWhileInside());
        }

        public void OnMouseEnter()
        {
            if (!CanOnMouse(interactiveEventType, this))
                return;

            if (RealPlayerParametersV2.instance == null)
                return;

            if (RealWorldCanvas.IsGainOverlayVisible())
                return;

            // Skips the cursor update when this element is already the hovered one, so the
            // per-frame calls from OnMouseOver don't repeat it.
            if ((lastHovered == null) || (lastHovered != this))
            {
                UpdateCursorIcon();

                //gerer le tour de vite de raycast en 1 fois pour les stickyNote
                if (interactiveEventType == InteractiveEventType.createStickyNote)
                {
                    // Needs a StickyNote component on the parent transform.
                    transform.parent.GetComponent<StickyNote>().OnHover();
                }
            }
        }

        /// <summary>
        /// a cause du menu d'interraction sur les panels on peut etre content de reset le curseur de force.
        /// </summary>
        public static void ForceKillCursor()
        {
            // Clears the hovered element first, so the cursor check then runs with nothing
            // hovered.
            KillLastHovered();
            CursorManager.Check();
        }

        private Color GetGUIColor()
        {
            // Channels above 1.0 are allowed here; an element with an item gets the green tint and
            // any other gets neutral grey.
            if (itemRef != null)
                return new Color(1.1f, 1.7f, 0.9f);     //vert trop clair
            return new Color(0.8f, 0.8f, 0.8f);    //pas de couleur
        }
        #endregion

        private bool HideRigidBodyUse()
        {
            // True for chairs, screens, scanographes, doors, discussions and the listed door,
            // ladder, hatch and guide event types.
            return IsChair() ||
               IsScreen() ||
               IsScanographe() ||
               IsDoor() ||
               interactiveEventType == InteractiveEventType.doorKnock ||
               interactiveEventType == InteractiveEventType.isDoorLocked ||
               interactiveEventType == InteractiveEventType.climbLadderScript ||
               interactiveEventType == InteractiveEventType.openHatchScript ||
               interactiveEventType == InteractiveEventType.doorTo ||
               interactiveEventType == InteractiveEventType.realGuide ||
               TypeDiscussion();
        }

        #region ONLY SPECIFIC TEXT INFORMATION COULEUR E

        private bool DisplayLoc()
        {
            // True for door, ladder and hatch events or any set location, but never for
            // discussions or scanographes.
            return (interactiveEventType == InteractiveEventType.doorKnock ||
                     interactiveEventType == InteractiveEventType.doorTo ||
                     interactiveEventType == InteractiveEventType.climbLadderScript ||
                     interactiveEventType == InteractiveEventType.openHatchScript ||
                     fromLoc != LocationProperty.none ||
                     toLoc != LocationProperty.none)
                     && !TypeDiscussion() && !IsScanographe();
        }
        #endregion

        #region ANIMS USE PANEL
        public virtual PupitreType GetPupitreValue()
        {
            // The base class has no panel; subclasses override this.
            return PupitreType.NONE;
        }
        #endregion

        public virtual void Awake()
        {
            if (audioSource && audioSource.playOnAwake)
            {
                Debug.LogError("DISABLE " + gameObject.name + " BECAUSE PLAY ON AWAKE ACTIVATED");
                gameObject.SetActive(false);//il faut d√©sactiver le playOnAwake car une fois un enable sifflement
            }
            // The particles are switched off first and on again only when the instance starts
            // damaged.
            if (damageParticles)
            {
                damageParticles.SetActive(false);
                if (instanceIsDamaged)
                    damageParticles.SetActive(true);
            }

            if (useRigidBody)
            {
                if (!gameObject.GetComponent<Rigidbody>())
                {
                    gameObject.AddComponent<Rigidbody>();
                }
            }

            // Logs a critical message when these named objects have lost their itemRef.
            if (name == "elevatorPasswordBox" || name == "panneauCircuitBtnInteract" || name == "elevatorPasswordBox")
            {
                if (itemRef == null)
                    MSG.AffCriticalInfo("les components de panneauCircuit ont sauter, probablement ceux des digipad de labo aussi. origine inconnue");
            }
            // A zoneRef element whose event type is none also triggers the critical message.
            if (name == "zoneRef" && interactiveEventType == InteractiveEventType.none)
            {
                MSG.AffCriticalInfo("les components des laptop zoneRef sauter, probablement ceux des digipad de labo et laptop aussi. origine inconnue");
            }
        }

        public virtual void Start()
        {

        }

        public void OnThirdPersonClick()
        {
            OnClick();
        }

        #region REPARATION
        /// <summary>
        /// Does nothing unless the instance is damaged. Passing direct skips the repair sound,
        /// which otherwise reads itemRef.audioClip_Repair when an audioSource exists.
        /// </summary>
        public virtual void RepairInstance(bool direct = false)
        {
            if (!instanceIsDamaged)
                return;

            instanceIsDamaged = false;
            ObjectiveLink.OnRepair(UUID);
            if (damageParticles)
                damageParticles.SetActive(false);

            if (!direct && audioSource)
                audioSource.PlayOneShot(itemRef.audioClip_Repair);
        }

        public virtual void DamageInstance(bool direct = false)
        {
            // Only sets the flag and the particles, with no sound.
            instanceIsDamaged = true;
            if (damageParticles)
                damageParticles.SetActive(true);
        }

        public void TryRepair()
        {
            // Shows the "cannot be repaired" thought bubble only when CanRepair returns false.
            if (!CanRepair())
                BubbleThoughtManager.Call(BubbleT.cannotBeRepaired, "", "");
        }
        #endregion

        #region ANIMATION OPEN UTILS

        private void OnDisable()
        {
            // Does nothing until ProgramsF.allCreated is set.
            if (!ProgramsF.allCreated)
                return;
            // The Open state is recorded only when the animator's object is still active in the
            // hierarchy.
            if (overrideAnimator != null && hasSwitchAction && overrideAnimator.gameObject.activeInHierarchy)
            {
                if (overrideAnimator.HasParameter("Open"))
                {
                    savedOpenParam_afterFirstEnabling = overrideAnimator.GetBool("Open");
                }
                else
                {
                    Debug.LogWarning("couldn't find parameter 'Open' in " + overrideAnimator.gameObject.name + " | " + gameObject.name);
                }
            }

            // An element that is disabled or destroyed while hovered would otherwise leave the
            // cursor in its hover state.
            if (lastHovered == this)
            {//le KillLastHovered pour les elements à détruire pendants le jeu ou changement d'écran
                ForceKillCursor();
            }
        }

        #region Event globaux
        public void AnmOnOpenCompleted()
        {
            // Logs, then forwards to OnOpenCompleted.
            DebugLogList.LogInteractive("AnmOnOpenCompleted " + gameObject.name);
            OnOpenCompleted();
        }
        #endregion

        #endregion

        private bool IsScreen()
        {
            // Exact type match, so a subclass of InteractiveScreen returns false.
            return GetType() == typeof(InteractiveScreen);
        }

        public bool IsUUIDValidated()
        {
            if (itemRef != null)
                return true;
            return true;
        }

        #region scanographe

        public bool IsScanographe()
        {
            // Case-insensitive substring match on the item's name; a missing itemRef gives false.
            return itemRef && itemRef.name.ToLower().Contains("scanograph");
        }

        #endregion

        #region LEVEL ACCESS

        public bool TypeRealGuide()
        {
            // Exact type match, as in IsScreen.
            return GetType() == typeof(RealGuide_Tps);
        }
        #endregion

        #region GESTION DES ANIMATIONS

        public void PlayItemOpenSound(InteractiveEventType ieOverride = InteractiveEventType.none)
        {
            // This check comes first, so a locked door stays silent when the item has no open
            // clip. Example: isDoorLocked with a null audioClip_Open plays nothing.
            if (itemRef.audioClip_Open == null)
                return;

            if (GetComponent<HatchScript>())
                return;

            InteractiveEventType evt = interactiveEventType;
            // The override changes only which sound is chosen and leaves interactiveEventType as
            // it is.
            if (ieOverride != InteractiveEventType.none)
                evt = ieOverride;

            if (evt == InteractiveEventType.doorKnock)
                return;

            if (evt == InteractiveEventType.isDoorLocked)
            {
                // The locked-door clip comes from the shared sound bank, not from the item.
                if (audioSource != null)
                    audioSource.PlayOneShot(BanqueSonore.instance.data.lockedDoor);
                else
                    BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.lockedDoor, 0);
                return;
            }

            if (audioSource != null)
                audioSource.PlayOneShot(itemRef.audioClip_Open);
            else
                BanqueSonore.PlayOneShot_Sfx(itemRef.audioClip_Open, 0);
        }

        private void PlayItemCloseSound()
        {
            // Uses the same order as the open sound: no clip, then hatch, then source or bank
            // fallback.
            if (itemRef.audioClip_Close == null)
                return;

            if (GetComponent<HatchScript>())
                return;

            if (audioSource != null)
                audioSource.PlayOneShot(itemRef.audioClip_Close);
            else
                BanqueSonore.PlayOneShot_Sfx(itemRef.audioClip_Close, 0);
        }

        /// <summary>The open sound, played delay seconds from now (RemovablePanel times it with its fade).</summary>
        public void PlayItemOpenSound(InteractiveEventType ieOverride, float delay)
        {
            // The lambda captures ieOverride, so the override still applies when the delay ends.
            StartCoroutine(PlayItemSoundAfter(delay, () => PlayItemOpenSound(ieOverride)));
        }

        /// <summary>The close sound, played delay seconds from now.</summary>
        public void PlayItemCloseSound(float delay)
        {
            StartCoroutine(PlayItemSoundAfter(delay, PlayItemCloseSound));
        }

        IEnumerator PlayItemSoundAfter(float delay, Action play)
        {
            // With a delay of zero or less, play runs at once inside the StartCoroutine call.
            // Deactivating the object during a delay cancels the sound, because Unity stops the
            // coroutine.
            if (delay > 0f)
                yield return new WaitForSeconds(delay);
            play();
        }
        #endregion
    }
}
