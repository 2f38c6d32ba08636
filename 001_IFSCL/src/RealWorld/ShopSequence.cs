/*
 * Runs a shop browsing sequence as a timeline cutscene, loading a single instance from a Resources
 * prefab when none exists. Call fills a button list with unlocked shop files, prepares the camera
 * and player, starts the timeline, then shows the chosen file's name, description and a spawned
 * item that scales in. Picking another file from the list goes through DoShow, which shrinks the
 * old item before spawning the new one. Escape or the exit button jump the timeline to its END
 * marker, and the static hooks call EndThis, which tears down the item, hides the content,
 * notifies the canvas and raises ExitDelegate. loadedFile and isQuitting together decide whether
 * quit input is accepted.
 */
using System;
using System.Linq;
using DG.Tweening;
using IFSCL;
using IFSCL.Cutscenes;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Rendering;
using UnityEngine.Timeline;

namespace IFSCL.RealWorld
{
    public class ShopSequence : OutPupitreSequence
    {
        /// <summary>
        /// Assigned in Awake, so the newest instance replaces any earlier one; CallInstance loads
        /// the prefab only while this is null.
        /// </summary>
        public static ShopSequence instance;

        public TextMeshProUGUI contentTXT;

        public TextMeshProUGUI subjectTXT;

        public GameObject UIContent;

        public GameObject content;

        public ShopFile loadedFile;

        public TimelineAsset timelineAsset;

        public GameObject spawnerContent;

        public AudioSource typingSource;

        public ButtonLister buttonLister_files;

        public bool isQuitting;

        public GameObject spawnObj;

        public GameObject buttonA;

        public TextMeshProUGUI buttonA_TXT;

        public float previousTimeSpeed = 1f;

        public static void OnCutsceneEnded()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }

        public static void CallInstance(ShopFile _file, OutPupitreSequence.CompleteAction _delegateOnComplete = null)
        {
            if (instance == null)
            {
                instance = UnityEngine.Object.Instantiate(Resources.Load("Sequences/ShopSequence") as GameObject).GetComponent<ShopSequence>();
            }
            instance.Call(_file, _delegateOnComplete);
        }

        public void Call(ShopFile _file, OutPupitreSequence.CompleteAction _delegateOnComplete = null)
        {
            Debug.Log("Call Shop Sequence");
            // When another cutscene is playing, the shop is not shown: the manager is told to skip
            // or end that cutscene and this call returns, so the caller has to call again.
            if (CutsceneManager.IsPlayingCutscene())
            {
                MSG.AffCriticalInfo("CutsceneManager is already playing cutscene '" + CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play ShopSequence");
                CutsceneManager.SkipOrEndCurrent(false, false, true);
                return;
            }
            this.buttonLister_files.Setup(BtnListerType.unique, BtnListerObjectType.shopFiles);
            // Only files whose locked flag is false become buttons, and selecting one routes to
            // DoShow.
            this.buttonLister_files.Populate(ShopFile.liste.Where((ShopFile x) => !x.locked).ToArray<ISequenceFile>(), new ButtonListerObject.OnSelectedAction(this.DoShow), null);
            this.delegateComplete = _delegateOnComplete;
            // EndThis does nothing while this director has no playable asset, so this assignment
            // is what lets the sequence be ended later.
            this.cutsceneContainer.linkedDirector.playableAsset = this.timelineAsset;
            this.PrepareCam(true, false, false, false);
            CutsceneManager.SetAndPlayCutscene(this.timelineAsset, DirectorWrapMode.None, true, this.cutsceneContainer, false);
            RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(this.wasOnChair, this.wasInPupitre, BaseAnimPauses._actionDelayed_);
            // Bindings are assigned after SetAndPlayCutscene because they read the director and
            // timeline asset the manager now holds.
            CutsceneTrackManager.AssignBindings(CutsceneManager.cutscenePlayer.GetDirector(false), CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset(), false);
            this.Show(_file);
        }

        private void Show(ShopFile _file)
        {
            // A null file logs an error but leaves the already started cutscene running with no
            // content shown.
            if (_file == null)
            {
                Debug.LogError("cannot find ShopFile");
                return;
            }
            // Cleared so Escape and the exit button work again for the newly shown file.
            isQuitting = false;
            _file.AddToReadOnce();
            container.SetActive(true);
            CursorManager.Check();
            UnityEngine.Debug.Log("Show");
            BubbleThoughtManager.Kill();
            content.SetActive(true);
            DisplayUI(true);
            loadedFile = _file;
            SetupActionA();
            subjectTXT.text = (_file.GetNom());
            contentTXT.text = (_file.GetDescr());
            // Creates the item under spawnerContent at zero scale and grows it to 1 over 0.5 s;
            // SetUpdate(true) lets the tween run regardless of Time.timeScale, and every child
            // renderer stops casting shadows.
            Action spawnItem = delegate () { spawnObj = UnityEngine.Object.Instantiate(_file.inventoryItem.prefab, spawnerContent.transform) as GameObject; spawnObj.transform.localScale = Vector3.zero; spawnObj.transform.DOScale(1, 0.5f).SetUpdate(true); foreach (Renderer renderer in spawnObj.GetComponentsInChildren<Renderer>()) { renderer.shadowCastingMode = ShadowCastingMode.Off; } };
            // An item already on display has its tweens killed, shrinks over 0.3 s and is
            // destroyed before the new one spawns, so two items never share the spawner.
            if (spawnObj != null)
            {
                spawnObj.transform.DOKill();
                spawnObj.transform.DOScale(0, 0.3f).SetUpdate(true).OnComplete(delegate () { UnityEngine.Object.DestroyImmediate(spawnObj); spawnItem(); } );
            }
            else
            {
                spawnItem();
            }
        }

        public void DoShow(ButtonListerObject btl)
        {
            // The file is looked up by the button's shopType; a null result is caught at the start
            // of Show.
            this.Show(ShopFile.GetByEnum(btl.shopType));
            btl.UpdateReadOnce();
        }

        public void DisplayUI(bool onOff)
        {
            this.UIContent.SetActive(onOff);
        }

        public void EndThis()
        {
            if (base.cutsceneContainer.linkedDirector.playableAsset != null)
            {
                this.OnEndingSequence();
            }
        }

        public static bool IsDisplayed()
        {
            return instance != null && instance.content.activeSelf;
        }

        public override void OnEndingSequence()
        {
            // Same shrink-and-destroy as in Show, but no replacement item is spawned.
            if (spawnObj != null)
            {
                spawnObj.transform.DOKill();
                spawnObj.transform.DOScale(0, 0.3f).SetUpdate(true).OnComplete(delegate () { UnityEngine.Object.DestroyImmediate(spawnObj); });
            }
            base.OnEndingSequence();
            Debug.Log("HideShop called");
            loadedFile = null;
            UnityEngine.Debug.Log("Hide");
            content.SetActive(false);
            RealWorldCanvas.instance.OnShopSequenceCompleted();
            CursorManager.Check();
            isQuitting = false;
            // Static event, so subscribers hear about the end of whichever instance ran; the null
            // check covers having no subscribers.
            ExitDelegate?.Invoke();
        }

        public override void Awake()
        {
            UnityEngine.Debug.Log("Awake");
            // Content starts hidden so IsDisplayed and IsPlaying report false until Show runs.
            content.SetActive(false);
            instance = this;
            loadedFile = null;
            previousTimeSpeed = 1f;
            isQuitting = false;
            base.Awake();
        }

        public static void OnHolomapDeactivating()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }

        public void Update()
        {
            // GetKey is true on every frame the key is held, so isQuitting makes the jump happen
            // only once; the UI hides at once while the timeline plays on from END.
            if (loadedFile != null && !isQuitting && Input.GetKey(KeyCode.Escape))
            {
                isQuitting = true;
                DisplayUI(false);
                CutsceneManager.JumpToDestinationMarker("END");
            }
        }

        public void OnClickExit()
        {
            // Same gate as Escape in Update, so clicking after Escape, or Escape after clicking,
            // does nothing.
            if (loadedFile != null && !isQuitting)
            {
                isQuitting = true;
                DisplayUI(false);
                CutsceneManager.JumpToDestinationMarker("END");
            }
        }

        public void OnClickActionA()
        {
            if (loadedFile != null && !isQuitting)
            {
                string identifiant = loadedFile.identifiant.ToString();
            }
        }

        public void SetupActionA()
        {
            // The action button is hidden for every file shown.
            this.buttonA.gameObject.SetActive(false);
        }

        public static void OnDisplayInteractionOverlay()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }

        public static bool IsPlaying()
        {
            // The bool cast uses Unity's object test, giving the same result as the null check in
            // IsDisplayed.
            return (bool)instance && instance.content.activeSelf;
        }

        /// <summary>
        /// Each of these static hooks ends the shop if an instance exists.
        /// </summary>
        public static void OnDisplayGainOverlay()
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

        public static event ShopSequence.OnExitDelegate ExitDelegate;

        public delegate void OnExitDelegate();
    }
}
