/*
 * Shows a holoscan view through a single scene instance and animates a spawned model object with
 * DOTween. CallInstance loads the prefab from Resources if no instance exists, then Call stores a
 * completion delegate and Show opens the container and shrinks away any model that is already
 * spawned. Several static hooks close it through EndThis and OnEnding: an interaction overlay, an
 * attack alert, holomap deactivation, the end of a cutscene and a gain overlay. OnEnding resets
 * game speed, notifies other managers, hides the container and raises ExitDelegate.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public class HoloscanSystem : MonoBehaviour
    {
        public delegate void CompleteAction();

        public delegate void OnExitDelegate();

        /// <summary>
        /// Raised last in OnEnding, after the container is hidden and the cursor is rechecked.
        /// </summary>
        public static event OnExitDelegate ExitDelegate;

        public HolovisFile loadedFile;
        public GameObject container;
        public CompleteAction delegateComplete;
        /// <summary>
        /// Set in Awake, so instantiating the prefab in CallInstance also fills it. The static
        /// hooks do nothing while it is null.
        /// </summary>
        public static HoloscanSystem instance;
        public GameObject spawnObj;

        public void Awake()
        {
            Debug.Log("Awake");
            // The container starts hidden, and a null loadedFile keeps Escape and OnClickExit
            // inactive until a file is set.
            container.SetActive(value: false);
            instance = this;
            loadedFile = null;
        }

        public static bool IsDisplayed()
        {
            return (instance != null) && instance.container.activeSelf;
        }

        public static bool IsPlaying()
        {
            // Gives the same result as IsDisplayed. The bool cast uses Unity's object check, so a
            // destroyed instance counts as absent.
            return ((bool)instance) && instance.container.activeSelf;
        }

        public void EndThis()
        {
            OnEnding();
        }

        public static void CallInstance(CompleteAction _delegateOnComplete = null)
        {
            if (instance == null)
            {
                instance = (Instantiate(Resources.Load("Sequences/HoloscanSystem")) as GameObject).GetComponent<HoloscanSystem>();
            }
            instance.Call(_delegateOnComplete);
        }

        public static void OnDisplayInteractionOverlay()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }

        public static void OnDisplayAttackAlert()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }

        public static void OnHolomapDeactivating()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }

        public static void OnCutsceneEnded()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }

        private void Show()
        {
            container.SetActive(value: true);
            CursorManager.Check();
            Debug.Log("Show");
            BubbleThoughtManager.Kill();
            if (spawnObj != null)
            {
                // Killing the earlier tween without completing it keeps a pending OnComplete from
                // firing twice.
                spawnObj.transform.DOKill();
                // SetUpdate(true) runs the tween on unscaled time, so it still plays when game
                // speed is changed.
                spawnObj.transform.DOScale(0f, 0.3f).SetUpdate(true).OnComplete(ReplaceSpawn);
            }
            else
            {
                ShowSpawn();
            }
        }

        public void OnEnding()
        {
            GameSpeedControl.ResetSpeed();
            if (spawnObj != null)
            {
                spawnObj.transform.DOKill();
                spawnObj.transform.DOScale(0f, 0.3f).SetUpdate(true).OnComplete(delegate
                {
                    // The model is destroyed only after its 0.3 s shrink finishes, while the
                    // container is hidden at once below.
                    DestroyImmediate(spawnObj);
                });
            }
            LabLocManager.instance.holoManager.OnHolovisEnded();
            Debug.Log("HideHoloscan called");
            loadedFile = null;
            container.SetActive(value: false);
            IFSCL.UI.RealWorldCanvas.instance.OnHolovisSequenceCompleted();
            CursorManager.Check();
            ExitDelegate?.Invoke();
        }

        private void ShowSpawn()
        {
            if (spawnObj == null)
            {
                return;
            }
            // Grows from zero to full scale over 0.5 s, with shadows turned off on every child
            // renderer.
            spawnObj.transform.localScale = Vector3.zero;
            spawnObj.transform.DOScale(1f, 0.5f).SetUpdate(true);
            Renderer[] componentsInChildren = spawnObj.GetComponentsInChildren<Renderer>();
            foreach (Renderer renderer in componentsInChildren)
            {
                renderer.shadowCastingMode = ShadowCastingMode.Off;
            }
        }

        private void ReplaceSpawn()
        {
            DestroyImmediate(spawnObj);
            ShowSpawn();
        }

        public void Update()
        {
            // GetKey stays true on every frame the key is held, so OnClickExit can run repeatedly
            // until loadedFile is cleared.
            if (loadedFile != null && Input.GetKey(KeyCode.Escape))
            {
                OnClickExit();
            }
        }

        public void OnClickExit()
        {
            if (loadedFile != null)
            {
                GameSpeedControl.ResetSpeed();
                // Exits by jumping the cutscene to its END marker rather than calling OnEnding
                // here.
                IFSCL.Cutscenes.CutsceneManager.JumpToDestinationMarker("END");
            }
        }

        public void Call(CompleteAction _delegateOnComplete = null)
        {
            Debug.Log("Call Holoscan System");
            // Replaces any delegate stored by an earlier call.
            delegateComplete = _delegateOnComplete;
            Show();
        }

        public static void OnDisplayGainOverlay()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }
    }
}
