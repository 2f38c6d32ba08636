/*
 * Shows an item the player can take or leave, and runs the take or leave choice. Show works only
 * from the Closed state. It stores the optional confirm and cancel callbacks, sets up the buttons,
 * notifies the other real-world screens and plays the open animation. Take or Leave works only
 * while Open, calls the matching callback, and starts Hide. OnAnimCloseEnded is the single step
 * that restores the other screens, clears both callbacks and sets the state back to Closed. Until
 * then, any new Show call is ignored.
 */
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class RealGainOverlay : UIOverlay
    {
        public delegate void CancelAction();
        public delegate void ConfirmAction();

        public RawImage RAWimgGain;

        public Animator gainInventory_Animator;

        public TextMeshProUGUI gainInventory_Title;

        public TextMeshProUGUI gainInventory_Descr;

        public TextMeshProUGUI gainInventory_Take;

        public TextMeshProUGUI gainInventory_Leave;

        public InventoryItem currentItem;

        public InteractiveElement sceneInteractiveElement;

        public GameObject leaveButton;

        public GameObject takeButton;

        /// <summary>
        /// Moves Closed, Opening, Open, Closing, then back to Closed. Take, Leave and Hide act only
        /// in Open, and Show acts only in Closed.
        /// </summary>
        public OpenCloseStatus etat = OpenCloseStatus.Closed;

        public bool canLeave = true;

        /// <summary>
        /// Stays set from Show until OnAnimCloseEnded clears it. Because Take and Leave leave the
        /// Open state at once, each callback runs at most once per showing.
        /// </summary>
        private ConfirmAction delegateIfConfirm;

        private CancelAction delegateIfCancel;

        public override void Hide(bool direct = false)
        {
            if (etat != OpenCloseStatus.Open)
            {
                return;
            }

            etat = OpenCloseStatus.Closing;

            // Passing true skips the close animation. The overlay then reaches Closed within this
            // call, instead of staying in Closing until OnAnimCloseEnded runs.
            if (direct)
            {
                OnAnimCloseEnded();
            }
            else
            {
                gainInventory_Animator.Play("close");
            }
        }


        public override void OnEscapeInput()
        {
            // Only the escape key checks canLeave. Leave itself does not, so the leave button
            // still works when it is active.
            if (canLeave)
            {
                Leave();
            }
        }


        public override void OnEnterInput()
        {
            // If the take button is hidden, Take returns without doing anything, so Enter has no
            // effect in observe-only mode.
            Take();
        }

        #region Inputs

        /// <summary>
        /// Input - Confirm and take object
        /// </summary>
        public void Take()
        {
            if (etat != OpenCloseStatus.Open)
            {
                return;
            }
            // Impossible de récupérer l'item (lecteur de barres sur un objet du décors)
            if (takeButton.activeSelf == false)
            {
                return;
            }

            // Adds the item before the confirm callback and the scene element are notified, so
            // both see it already in the inventory.
            InventoryManager.AddItem(currentItem, InventoryManager.currentSwap);

            InventoryRendering.instance.OnCloseGainOverlay();

            if (delegateIfConfirm != null)
            {
                Debug.Log("call delegateIfConfirm");
                delegateIfConfirm();
            }
            else
            {
                Debug.Log("no delegateIfConfirm to call");
            }
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.bagpackClose);

            if (sceneInteractiveElement != null)
            {
                sceneInteractiveElement.OnObjectTaken_FromRealGainOverlay();
            }
            
            // Hides with the animation, so the state stays Closing until OnAnimCloseEnded is
            // reached.
            Hide();
        }


        /// <summary>
        /// Input - Cancel and leave without taking object
        /// </summary>
        public void Leave()
        {
            if (etat != OpenCloseStatus.Open)
            {
                return;
            }

            // Runs the cancel callback before the inventory preview is closed. Unlike Take, Leave
            // adds nothing and plays no sound.
            if (delegateIfCancel != null)
            {
                delegateIfCancel();
            }

            InventoryRendering.instance.OnCloseGainOverlay();
            Hide();
        }
        #endregion


        public void Show(InventoryItem item, InteractiveElement interactiveElement = null, bool _canLeave = true, ConfirmAction _delegateIfConfirm = null, CancelAction _delegateIfCancel = null, bool canOnlyObserve = false)
        {
            Debug.Log("SET delegateIfConfirm");

            if (_delegateIfConfirm == null)
            {
                Debug.Log("delegateIfConfirm is Null");
            }

            // Si pas encore fermé ... on ne fait rien
            if (etat != OpenCloseStatus.Closed)
            {
                return;
            }

            // Si la fenêtre est déjà affichée à l'écran ... on ne fait rien
            if (gameObject.activeSelf)
            {
                return;
            }

            // The callbacks are stored after the state checks, so a Show call that returns early
            // keeps the callbacks of an overlay that is open or closing.
            delegateIfConfirm = _delegateIfConfirm;
            delegateIfCancel = _delegateIfCancel;

            base.Show();
            etat = OpenCloseStatus.Opening; // Currently not visible
            canLeave = _canLeave;
            // For example, with _canLeave false and canOnlyObserve true, Leave is shown and Take
            // is hidden. With both false, only Take is shown and escape does nothing.
            leaveButton.SetActive(canLeave || canOnlyObserve);
            takeButton.SetActive(!canOnlyObserve);
            sceneInteractiveElement = interactiveElement;
            currentItem = item;
                
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.connectLyokoBip);

            // 1 - Génération de la miniature
            InventoryRendering.instance.OnOpenGainOverlay(item);
            ProgramsF.KillAllKeyboardFocus();

            RealPlayerParametersV2.OnDisplayGainOverlay();
            RadialMenuV2.OnDisplayGainOverlay();
            HolovisSequence.OnDisplayGainOverlay();
            ShopSequence.OnDisplayGainOverlay();
            SocialSequence.OnDisplayGainOverlay();

            RealWorldCanvas.instance.quickInfoOverlay.Hide(true);

            gainInventory_Animator.Play("open");
            etat = OpenCloseStatus.Open; // Currently visible and idle

            gainInventory_Title.text = item.GetTranslatedName();
            gainInventory_Descr.text = item.GetDescriptionTraduite();

            gainInventory_Take.text = MSG.GetWord("doItem_take");
            gainInventory_Leave.text = MSG.GetWord("doItem_leave");

            InteractiveElement.ForceKillCursor();
        }


        /// <summary>
        /// Undoes what Show set up on the other screens and in the callbacks. The callbacks are
        /// cleared before the state returns to Closed, so a later Show starts with fresh ones.
        /// </summary>
        public void OnAnimCloseEnded()
        {
            RealPlayerParametersV2.OnHideGainOverlay();
            RadialMenuV2.OnHideGainOverlay();
            RealWorldCanvas.OnHideGainOverlay();

            Debug.Log("delegateIfConfirm set to null");
            delegateIfConfirm = null;
            delegateIfCancel = null;

            CameraBrain.AutoCheckMouseLook();
            // The game speed is adjusted only while the overlay object is active and the game is
            // not paused.
            if (gameObject.activeSelf && !VarG.modePause)
            {
                GameSpeedControl.AdjustSpeedFromCode(timeScaleBeforePause);
            }
            etat = OpenCloseStatus.Closed; // Currently not visible and idle

            base.Hide();
            // Delayed events are called last, after the overlay is hidden and Closed, so any of
            // them can open the overlay again.
            EventResultAction.OnGainOverlayHidden_CallDelayedEvents();
        }
    }
}
