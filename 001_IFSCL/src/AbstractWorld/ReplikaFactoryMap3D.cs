/*
 * Controls the factory map camera: a single static instance keeps the RTS camera on the group
 * leader and shifts it sideways by 260 units per factory level. When the group changes, it shows
 * and scales a selection marker, which Update keeps on the leader each frame. It also makes the
 * camera follow the leader with smoothing off and turns smoothing back on after the frame ends. A
 * static selected object is set, toggled or cleared by SetSelectedObject, and cleared when the
 * camera stops following it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
	public class ReplikaFactoryMap3D : Camera3D_Manager
	{
        public static ReplikaFactoryMap3D instance;
        public static GameObject selectedGameObject;

        public ReplikaPathDrawer pathDrawer;

        public IFSCL.Programs.RkHoverFeedback rkFeedback;
        public Camera prevSnapshotCam;
        public GameObject selectionTarget;

        public SetCamBounds camBoundsSetter;

        private int previousLevel;

        public override void Awake()
        {
            instance = this;
            this.rtsCamMouse.enabled = false;
            prevSnapshotCam.gameObject.SetActive(false);

            base.Awake();

            selectedGameObject = null;

            EnableRtsCamera(false);
            // When the camera stops following a transform, EndCenter clears that selection and
            // deselects the object.
            instance.rtsCam.OnEndFollow = delegate (Transform t) { EndCenter(t); };
            rkFeedback.Init(rtCam); 
            pathDrawer.SetupSorting(20);
            selectionTarget.gameObject.SetActive(false);

        }

        public void OnLevelChanged()
        {
            // Smoothing is off so the jump to the new level is instant. It comes back after the
            // frame ends, or is deferred when this object is inactive, since a coroutine can't
            // start then.
            rtsCam.Smoothing = false;
            // With no group leader the camera goes back to level 0.
            int currentLevel = 0;
            if (ReplikaGuide.groupLeader != null)
            {
                currentLevel = ReplikaGuide.groupLeader.factoryLevel;
            }
            // Removes the previous level's offset to find level 0's x. For example, LookAt.x 780
            // with previousLevel 2 gives 780 - 3*260 = 0, and level 4 then puts the camera at
            // 5*260 + 0 = 1300.
            float xOrigin = rtsCam.LookAt.x - (previousLevel+1) * 260;
            UnityEngine.Debug.Log("xOrigin = " + xOrigin);
            Vector3 nextLevelPos = new Vector3((currentLevel+1) * 260 + xOrigin, rtsCam.LookAt.y, rtsCam.LookAt.z);
            camBoundsSetter.Set(currentLevel);
            previousLevel = currentLevel;
            rtsCam.LookAt = nextLevelPos;

            if (gameObject.activeSelf) StartCoroutine(DelayedSmoothingReenable());
            else rtsCam.DeferredSmoothingReenable();
        }

        IEnumerator DelayedLaunch()
        {
            yield return new WaitForEndOfFrame();
            rtsCam.DeferredSmoothingReenable();
        }

        IEnumerator DelayedSmoothingReenable()
        {
			yield return new WaitForEndOfFrame();
			rtsCam.DeferredSmoothingReenable();
		}

        public void OnGroupLeaderLevelChanged()
        {
            OnLevelChanged();
        }

        public void Update(){
            //On update
            if (selectionTarget.gameObject.activeSelf && ReplikaGuide.groupLeader != null)
            {
                selectionTarget.transform.position = ReplikaGuide.groupLeader.transform.position;
            }
        }
        public void OnGroupCompositionChanged()
        {

            DangerLevelAlgorithm_TMap.instance.OnGroupCompositionChanged();
            if (ReplikaGuide.groupLeader != null)
            {
                OnGroupLeaderLevelChanged();
				// The marker is set up only when it was hidden, so later calls with a leader keep
				// its scale and don't restart its animation.
				if(!selectionTarget.activeSelf){
					selectionTarget.gameObject.SetActive(true);
					// Counts the leader plus every other ReplikaGuide under it, inactive ones
					// included; a group of more than one gets a larger marker.
					int groupCount = 1;
                    foreach (var child in ReplikaGuide.groupLeader.GetComponentsInChildren<ReplikaGuide>(true)){
						if(child!=ReplikaGuide.groupLeader){
							++groupCount;
						}
					}
					if(groupCount>1)
						selectionTarget.transform.localScale = Vector3.one*2.5f;
					else
						selectionTarget.transform.localScale = Vector3.one*2f;

                    UnityEngine.Debug.Log("OnGroupLeaderChanged");
					selectionTarget.GetComponentInChildren<Animator>().gameObject.SetActive(true);
                    // The animation is played only when the marker is active in the hierarchy.
                    if(selectionTarget.activeInHierarchy)
					    selectionTarget.GetComponentInChildren<Animator>().Play("fx_SelectionRmap", -1, 0.0f);
				}
                rtsCam.Smoothing = false;
                instance.rtsCam.Follow(ReplikaGuide.groupLeader.gameObject, true);
                if (this.gameObject.activeSelf) StartCoroutine(DelayedLaunch());
                else rtsCam.DeferredSmoothingReenable();
            }
            else {
                selectionTarget.gameObject.SetActive(false);
            }
        }

		public static void Generate(IFSCL.VirtualWorld.Territoire _t){
			ReplikaFactoryAsset.instance.Init();
			ReplikaFactoryAsset.instance.SetTerritoireAndFactoryLevel(_t);
		}
		
		public void EndCenter(Transform followTransform)
		{

			if (selectedGameObject != null && selectedGameObject.transform == followTransform)
			{
				SetSelectedObject(null);
			}



			if (followTransform.gameObject.GetComponent<CityObject>() != null)
			{
				followTransform.gameObject.GetComponent<CityObject>().OnDeselect();
			}

			if (followTransform.gameObject.GetComponent<PhoneGuide>() != null)
			{
				followTransform.gameObject.GetComponent<PhoneGuide>().Deselect();
			}
		}

		public static void SetSelectedObject(GameObject _gb)
		{

			// Passing the object that is already selected toggles the selection off; any other
			// non-null object replaces it.
			if (_gb == null)
			{
				selectedGameObject = null;
			}
			else if (selectedGameObject != null && selectedGameObject == _gb)
			{
				selectedGameObject = null;
			}
			else
			{
				selectedGameObject = _gb;
			}

			if (Application.isEditor)
				Debug.Log("NEW selectedObject: " + selectedGameObject);
		}

        public void CapturePrevFloorSnapshot()
        {
            // The camera is enabled only long enough to render one frame, so it doesn't keep
            // rendering every frame.
            this.prevSnapshotCam.gameObject.SetActive(true);
            this.prevSnapshotCam.Render();
            this.prevSnapshotCam.gameObject.SetActive(false);
        }
    }
}
