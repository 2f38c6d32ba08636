/*
 * Drives the virtual map panel that a PrgVMap program displays. Initialisation must run first: it
 * stores that program in linkedAction, finds the scene's TargetCRD marker and its parts, and loads
 * the territory layer mask. After that, FixedUpdate runs every physics tick. It plays a looping
 * sound while the displayed territory is being created or destroyed, and shows the button strip
 * only for the network territory. It also moves the target marker onto the ground under the camera
 * target, colouring it blue when a raycast hits and red when it misses. The remaining methods are
 * button and event handlers that toggle flags, swap sprites and show shell-access messages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine.Serialization;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
    public class FVMapPrefab : FContentPrefab
    {
        /// <summary>
        /// Locator view: OnChipChange refreshes its chip states and SetText writes into its
        /// targetNameTXT label.
        /// </summary>
        [SerializeField]
        public RawLocator rawLocator;

        /// <summary>
        /// Called by ChipCode.OnAnyChange when a chip is added, removed or calibrated with the
        /// reconnection effect: the locator brings its chip states up to date.
        /// </summary>
        public void OnChipChange()
        {
            rawLocator.UpdateChipStates();
        }

        [SerializeField]
        public Animator filtreAnimator;

        [SerializeField]
        public RawImage rawImageVmap;

        [SerializeField]
        public RawImage rawImageLocator;

        [SerializeField]
        public GameObject shellAccess;

        [SerializeField]
        public TextMeshProUGUI shellAccessTXT;

        [SerializeField]
        public TextMeshProUGUI shellAccessResultTXT;

        /// <summary>
        /// Program this panel serves. Initialisation sets it, and FixedUpdate and the button
        /// handlers read it, so it must be set before they run.
        /// </summary>
        [HideInInspector]
        public PrgVMap linkedAction;

        /// <summary>
        /// Renderer found under targetCrd; its material colour is set back to white whenever the
        /// marker switches between the hit and miss colours.
        /// </summary>
        MeshRenderer targetCrdRenderer;

        /// <summary>
        /// Stays false until FixedUpdate has coloured the marker once. Together with
        /// targetCrd_isRed, it lets FixedUpdate skip recolouring while the hit or miss result is
        /// unchanged.
        /// </summary>
        bool targetCrdInit = false;

        /// <summary>
        /// True when the last downward raycast missed and the mini card shows the red guide colour.
        /// </summary>
        bool targetCrd_isRed = false;

        /// <summary>
        /// cible du raycast a afficher
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("cibleAffciherRayCast")]
        public GameObject targetCrd;

        /// <summary>
        /// Mini card under targetCrd whose background and line colours signal whether the ground
        /// was hit.
        /// </summary>
        MiniCarteCrd targetCrdMCard;

        /// <summary>
        /// Static, so it is shared by every instance, and each Initialisation overwrites it. It
        /// limits the FixedUpdate raycast to territory layers.
        /// </summary>
        public static LayerMask mask = new LayerMask();

        /// <summary>
        /// Bouton d'affichage des gui devant la caméra.
        /// </summary>
        [SerializeField]
        public GameObject behindLockButton;

        /// <summary>
        /// Image représentative du verrou.
        /// </summary>
        [SerializeField]
        public Image blImage;

        /// <summary>
        /// Sprite du verrou.
        /// </summary>
        [SerializeField]
        public Sprite blSprite_On;

        /// <summary>
        /// Sprite Vide.
        /// </summary>
        [SerializeField]
        public Sprite blSprite_Off;

        /// <summary>
        /// Bouton d'affichage de la roue de navigation.
        /// </summary>
        [SerializeField]
        public GameObject navWheelButton;

        /// <summary>
        /// Image représentative de la roue de navigation.
        /// </summary>
        [SerializeField]
        public Image nwImage;

        /// <summary>
        /// Sprite Roue de navigation Vue.
        /// </summary>
        [SerializeField]
        public Sprite nwSprite_On;

        /// <summary>
        /// Sprite Roue de navigation Invisible.
        /// </summary>
        [SerializeField]
        public Sprite nwSprite_Off;

        /// <summary>
        /// Encart contenant les boutons.
        /// </summary>
        [SerializeField]
        public GameObject buttonsZone;

        /// <summary>
        /// Image représentative du menu d'affichage.
        /// </summary>
        [SerializeField]
        public Image locMenuImage;

        /// <summary>
        /// Sprite Menu d'affichage Vue.
        /// </summary>
        [SerializeField]
        public Sprite locMenuSprite_On;

        /// <summary>
        /// Sprite Menu d'affichage Invisible.
        /// </summary>
        [SerializeField]
        public Sprite locMenuSprite_Off;

        /// <summary>
        /// Menu d'affichage.
        /// </summary>
        [SerializeField]
        public GameObject locMenu;

        /// <summary>
        /// menu d'affichage autorisé.
        /// </summary>
        public bool displayLocMenuAuthorized = false;

        /// <summary>
        /// son de demolition cyclique
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("audioSource_destruction")]
        public AudioSource audioSource_DestructionLoop;

        /// <summary>
        /// Copied from GameScene.Instance.vmapDbgTarget during Initialisation.
        /// </summary>
        public GameObject vmapDbgTarget_Cache;

        /// <summary>
        /// Writes linkedAction's transition and locate state to the Unity console.
        /// </summary>
        public void PrintInfo()
        {
            Debug.Log("IsTransitioningTO_Raw = " + linkedAction.IsTransitioningTO_Raw);
            Debug.Log("IsTransitioningFROM_Raw = " + linkedAction.IsTransitioningFROM_Raw);
            Debug.Log("locateMode = " + linkedAction.locateMode);
            Debug.Log("isLocating = " + linkedAction.isLocating);
            Debug.Log("displayedTerritoire = " + linkedAction.displayedTerritoire);
        }

        /// <summary>
        /// Flips the marker's visibility. The mini card is a child of the marker, so switching it
        /// on here only makes it visible while the marker itself is active.
        /// </summary>
        public void DisplayCRD()
        {
            targetCrd.SetActive(targetCrd.activeSelf == true ? false : true);
            targetCrdMCard.gameObject.SetActive(true);
        }

        /// <summary>
        /// The lock and nav-wheel buttons exist only for the network territory (VarG.reseau). Each
        /// sprite then mirrors one flag: behindLockCam on the PrgVMap returned by ProgramsF, the
        /// static nav-wheel flag, and displayLocMenuAuthorized.
        /// </summary>
        public void UpdateUpperBtn()
        {
            behindLockButton.SetActive(linkedAction.displayedTerritoire == VarG.reseau);
            navWheelButton.SetActive(linkedAction.displayedTerritoire == VarG.reseau);
            if (ProgramsF.GetA_SC<PrgVMap>().behindLockCam)
            {
                blImage.sprite = blSprite_On;
            }
            else
            {
                blImage.sprite = blSprite_Off;
            }
            if (SkidbladnirVmap.displayWheelAuthorized)
            {
                nwImage.sprite = nwSprite_On;
            }
            else
            {
                nwImage.sprite = nwSprite_Off;
            }
            if (displayLocMenuAuthorized)
            {
                locMenuImage.sprite = locMenuSprite_On;
            }
            else
            {
                locMenuImage.sprite = locMenuSprite_Off;
            }
        }

        public void Initialisation(PrgVMap _pcv)
        {
            linkedAction = _pcv;


            // Clearing both flags makes the next FixedUpdate apply a colour whatever the raycast
            // returns.
            targetCrd_isRed = false;
            targetCrdInit = false;
            // GameObject.Find only returns active objects, so TargetCRD must be active when this
            // runs; it is deactivated a few lines below.
            targetCrd = GameObject.Find("TargetCRD");
            // Passing true also searches inactive children, which keeps the lookups working on
            // later calls after the marker has been hidden.
            targetCrdRenderer = targetCrd.GetComponentInChildren<MeshRenderer>(true);
            targetCrdMCard = targetCrd.GetComponentInChildren<MiniCarteCrd>(true);
            targetCrd.SetActive(false);

            mask = LayerMaskParameterList.GetVmapTerritoireMask();

            buttonsZone.SetActive(false);
            locMenu.SetActive(false);

            vmapDbgTarget_Cache = GameScene.Instance.vmapDbgTarget;
        }

        /// <summary>
        /// Shows the shell-access panel with the localized "denied" result; ShowShellAccessGranted
        /// is the same with "granted".
        /// </summary>
        public void ShowShellAccessRefused()
        {
            shellAccessTXT.text = MSG.GetSentence("virtualShellAccess");
            shellAccessResultTXT.text = MSG.GetWord("denied");
            shellAccess.SetActive(true);
        }

        /// <summary>
        /// Prints the camera target's local x and z rounded down. For example, a local position of
        /// (12.7, 3, -4.2) gives "crd 12 -5", because the floor of -4.2 is -5. It then moves the
        /// marker to the camera target's world position and plays the target effect there.
        /// </summary>
        public void PrintCRD()
        {
            linkedAction.AffMultiple($"{MSG.GetWord("crd")} "+
                                $"{Mathf.FloorToInt(VmapCam.instance.rtsCam.CameraTarget.localPosition.x)}" +
                                $" " +
                                $"{Mathf.FloorToInt(VmapCam.instance.rtsCam.CameraTarget.localPosition.z)}", MSGcolor.blue);
            targetCrd.transform.position = VmapCam.instance.rtsCam.CameraTarget.position;
            AbstractVirtualWorld.instance.fxTarget.FX_at(targetCrd.GetComponent<LyokoElement>());
        }

        public void HideShellAccess()
        {
            shellAccess.SetActive(false);
        }

        /// <summary>
        /// Runs every physics tick, so each state change below is guarded to avoid restarting audio
        /// or reapplying colours on every tick.
        /// </summary>
        public void FixedUpdate()
        {
            if (linkedAction.IsOpen(false) && linkedAction.displayedTerritoire != null)
            {
                // The loop plays for both creation and destruction. The isPlaying checks keep Play
                // and Stop from being called again on each tick.
                if (linkedAction.displayedTerritoire.GetStatus() == VirtualBuildStatus.inCreation || linkedAction.displayedTerritoire.GetStatus() == VirtualBuildStatus.inDestruction)
                {
                    if (!audioSource_DestructionLoop.isPlaying)
                    {
                        audioSource_DestructionLoop.Play();
                    }
                }
                else
                {
                    if (audioSource_DestructionLoop.isPlaying)
                    {
                        audioSource_DestructionLoop.Stop();
                    }
                }

                // The button strip is only shown while the network territory is displayed,
                // matching UpdateUpperBtn.
                if (linkedAction.displayedTerritoire == VarG.reseau)
                {
                    buttonsZone.SetActive(true);
                }
                else
                {
                    buttonsZone.SetActive(false);
                }
            }
            else
            {
                // When the program is closed or no territory is shown, the sound stops and the
                // buttons hide.
                if (audioSource_DestructionLoop.isPlaying)
                {
                    audioSource_DestructionLoop.Stop();
                }
                buttonsZone.SetActive(false);
            }

            // Nothing below runs unless logicAction reports open.
            if (!logicAction.IsOpen(false))
            {
                return;
            }

            // The marker is only repositioned while it is active, so hiding it with DisplayCRD
            // also stops the raycasts.
            if (targetCrd.activeSelf) // cible visible uniquement si content
            {
                // Casts from 500 units above the camera target straight down, for up to 2000
                // units, against territory layers only. Ground lying more than 1500 units below
                // the target counts as a miss.
                if (Physics.Raycast(VmapCam.instance.rtsCam.CameraTarget.transform.position + Vector3.up * 500f, Vector3.down, out RaycastHit hit, 2000f, mask))
                {
                    if (Application.isEditor)
                    {
                        Debug.DrawLine(VmapCam.instance.rtsCam.CameraTarget.transform.position + Vector3.up * 500f + Vector3.down, hit.point, Color.grey);
                    }
                    // The origin minus hit.distance lands exactly at the hit height. For example,
                    // with the target at y 10 and ground at y 3: the origin is at y 510, the
                    // distance is 507, so the marker sits at y 3.
                    targetCrd.transform.position = VmapCam.instance.rtsCam.CameraTarget.transform.position + Vector3.down * hit.distance + Vector3.up * 500f;
                    // Already initialised and blue, so there is nothing to recolour.
                    if (!targetCrd_isRed && targetCrdInit)
                    {
                        return;
                    }
                    else
                    {
                        targetCrdRenderer.material.color = Color.white;
                        targetCrdMCard.SetBgColor(ColorParameterList.instance.LGuideColorBlue);
                        targetCrdMCard.SetLineColor(ColorParameterList.instance.LGuideColorBlue);
                        targetCrd_isRed = false;
                        targetCrdInit = true;
                        return;
                    }
                }
                else
                {
                    // On a miss, the marker is parked 200 units below the camera target and turned
                    // red once.
                    targetCrd.transform.position = VmapCam.instance.rtsCam.CameraTarget.transform.position + Vector3.down * 200f;
                    if (targetCrd_isRed && targetCrdInit)
                    {
                        return;
                    }
                    else
                    {
                        targetCrdRenderer.material.color = Color.white;
                        targetCrdMCard.SetBgColor(ColorParameterList.instance.LGuideColorRed);
                        targetCrdMCard.SetLineColor(ColorParameterList.instance.LGuideColorRed);
                        targetCrd_isRed = true;
                        targetCrdInit = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Flips the menu flag and shows or hides the menu to match. The sprite follows the flag on
        /// the next UpdateUpperBtn call.
        /// </summary>
        public void OnLocMenuBtnClick()
        {
            displayLocMenuAuthorized = !displayLocMenuAuthorized;
            locMenu.SetActive(displayLocMenuAuthorized);
        }

        /// <summary>
        /// Swaps the program's behind-lock camera and plays the panel click sound.
        /// </summary>
        public void OnBehindLockClick()
        {
            linkedAction.SwapBehindLockCam();
            linkedAction.PlayOneShot(BanqueSonore.instance.data.skidPanelClickDown);
        }

        public void ShowShellAccessGranted()
        {
            shellAccessTXT.text = MSG.GetSentence("virtualShellAccess");
            shellAccessResultTXT.text = MSG.GetWord("granted");
            shellAccess.SetActive(true);
        }

        /// <summary>
        /// After a sector change, the upper buttons are re-evaluated for the new territory and the
        /// display menu is closed.
        /// </summary>
        public void OnSectorChange()
        {
            UpdateUpperBtn();
            locMenu.gameObject.SetActive(false);
        }

        /// <summary>
        /// Flips the static nav-wheel flag before UpdateUpperBtn, so the sprite shows the new
        /// state.
        /// </summary>
        public void OnNavWheelClick()
        {
            SkidbladnirVmap.SwapDisplayNavWheel();
            UpdateUpperBtn();
            linkedAction.PlayOneShot(BanqueSonore.instance.data.skidPanelClickDown);
        }

        /// <summary>
        /// Shows the given render texture in the map image.
        /// </summary>
        public override void SetRawImageTexture(RenderTexture _rt)
        {
            rawImageVmap.texture = _rt;
        }

        /// <summary>
        /// Waits 0.1 s of scaled time, then checks whether the pointer with id -1, Unity's left
        /// mouse pointer, is over UI. If it is, and that pointer last entered the map image, the
        /// content is marked as hovered and its enter handler is called. A null pointer event is
        /// logged and then skipped.
        /// </summary>
        public IEnumerator AfterFramePointerCheck()
        {
            yield return new WaitForSeconds(0.1f);

            if (EventSystem.current.currentInputModule.IsPointerOverGameObject(-1))
            {
                if (StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1) == null)
                {
                    MSG.AffDebugInfo("weird issue, VMAP's StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1) shouldn't return null");
                }
                if (StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1) != null && StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1).pointerEnter == rawImageVmap.gameObject)
                {
                    GetContentOverCheck().isOver = true;
                    GetContentOverCheck().OnPointerEnter();
                }
            }
        }

        /// <summary>
        /// Writes the locator's target name label and logs the text.
        /// </summary>
        public void SetText(string _texte)
        {
            rawLocator.targetNameTXT.text = _texte;
            DebugLogList.LogCarteVirtuelle("SET TEXT " + _texte);
        }
    }
}
