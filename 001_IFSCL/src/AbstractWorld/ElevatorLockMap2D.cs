/*
 * Drives a 2D map of the elevator and its doors: door animators mirror real-world door status and
 * the elevator lock, a mini box follows the 3D elevator's height, and a camera rig zooms between
 * an overview and that box. Awake registers the static instance that the static lock and unlock
 * handlers use, so those handlers rely on Awake having run. Show and InitFromWindow set door
 * states by snapping clips to their final frame (normalized time 1). Camera moves use DOTween and
 * kill running camera tweens before starting new ones.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.RealWorld;
using DG.Tweening;

namespace IFSCL.AbstractWorld {
	public class ElevatorLockMap2D : Camera3D_Manager {
		public static ElevatorLockMap2D instance;
		public Camera cam;
		public GameObject camRotater;
		public GameObject camHolder;
		public GameObject miniBox;
		public Animator miniBoxAnimator;
		public List<Animator> doors2D = new List<Animator>();
		public GameObject elevatorLines;
		public GameObject underXanaPressure;
		/// <summary>
		/// Snaps the mini box and the first door to end states on separate layers, so the map opens
		/// on a closed, unlocked shutter; camRotater starts under camHolder, the overview position.
		/// </summary>
		public override void Awake() { instance = this; miniBoxAnimator.Play("elevator2D_unlocking", -1, 1f); camRotater.transform.SetParent(camHolder.transform); doors2D[0].enabled = true; doors2D[0].Play("2D_doorShutterClose", doors2D[0].GetLayerIndex("Base Layer"), 1f); doors2D[0].Play("2D_doorShutterUnlock", doors2D[0].GetLayerIndex("Locking Layer"), 1f); underXanaPressure.SetActive(false); base.Awake(); elevatorLines.SetActive(true); }
		/// <summary>
		/// Shutters are told apart by an object name containing "shutter".
		/// keepAnimatorStateOnDisable is set on every animator, inactive ones included, so states
		/// survive the map being hidden.
		/// </summary>
		public void InitFromWindow() { foreach (Animator item in doors2D) { if (item.gameObject.activeInHierarchy) { if (item.gameObject.name.ToLower().Contains("shutter")) { item.Play("2D_doorShutterClose", item.GetLayerIndex("Base Layer"), 1f); } else { item.SetBool("unlock", false); item.SetBool("open", false); } } item.keepAnimatorStateOnDisable = true; } }
		public void RazFromResp() { cam.transform.position = camHolder.transform.position; }
		/// <summary>
		/// num tracks the doors2D index and counts inactive doors too, so each non-shutter door
		/// reads the factory door at its own index, while a shutter always reads entry 0. A default
		/// status counts as open. Example: an active non-shutter doors2D[2] reads
		/// factoryDoorsList[2].
		/// </summary>
		public override void Show(bool direct = false) { gameObject.SetActive(true); int num = 0; foreach (Animator item in doors2D) { if (item.gameObject.activeInHierarchy) { if (item.gameObject.name.ToLower().Contains("shutter")) { if ((RealWorldStage.instance.factoryDoorsList[0].currentStatus == default(OpenCloseStatus)) || RealWorldStage.instance.factoryDoorsList[0].currentStatus == OpenCloseStatus.Open) { item.SetBool("open", true); item.Play("2D_doorShutterOpen", item.GetLayerIndex("Base Layer"), 1f); } else { item.SetBool("open", false); item.Play("2D_doorShutterClose", item.GetLayerIndex("Base Layer"), 1f); } item.SetBool("locked", Elevator3D.Instance.locked); if (Elevator3D.Instance.locked) { item.Play("2D_doorShutterLock", -1, 1f); } else { item.Play("2D_doorShutterUnlock", -1, 1f); } } else { if ((RealWorldStage.instance.factoryDoorsList[num].currentStatus == default(OpenCloseStatus)) || RealWorldStage.instance.factoryDoorsList[num].currentStatus == OpenCloseStatus.Open) { item.SetBool("open", true); item.Play("_doorOpenIdle", item.GetLayerIndex("Base Layer"), 1f); } else { item.SetBool("open", false); item.Play("_doorCloseIdle", item.GetLayerIndex("Base Layer"), 1f); } item.SetBool("unlock", !Elevator3D.Instance.locked); if (Elevator3D.Instance.locked) { item.Play("2D_doorLockIdle", -1, 1f); } else { item.Play("2D_doorUnlockIdle", -1, 1f); } } } else { Debug.LogWarning(item.gameObject.name + " not active in hierarchy"); } item.keepAnimatorStateOnDisable = true; num++; } }
		/// <summary>
		/// Copies only the y of the 3D elevator's exterior box, so the mini box slides vertically
		/// while x and z stay as placed.
		/// </summary>
		private void FixedUpdate() { if (Elevator3D.Instance != null) { miniBox.transform.position = new Vector3(miniBox.transform.position.x, Elevator3D.Instance.elevatorExtBox.transform.position.y, miniBox.transform.position.z); } }
		/// <summary>
		/// Parenting to miniBox makes the zoomed view follow the box as FixedUpdate moves it. With
		/// direct the end values are set at once; otherwise the same values are tweened over one
		/// second.
		/// </summary>
		public void FocusCam(bool direct = false) { camRotater.transform.SetParent(miniBox.transform); cam.DOKill(false); if (direct) { camRotater.transform.localPosition = Vector3.zero; cam.orthographicSize = 50f; cam.transform.localPosition = new Vector3(0f, 0f, -94f); return; } camRotater.transform.DOLocalMove(Vector3.zero, 1f); cam.DOOrthoSize(50f, 1f); cam.transform.DOLocalMove(new Vector3(0f, 0f, -94f), 1f); }
		/// <summary>
		/// Resets straight to the overview rig without tweening; size 90 matches the end value of
		/// UnfocusCam.
		/// </summary>
		public void RazFromRestartFenleren() { camRotater.transform.SetParent(camHolder.transform); camRotater.transform.localPosition = Vector3.zero; cam.DOKill(false); cam.orthographicSize = 90f; cam.transform.position = camHolder.transform.position; }
		/// <summary>
		/// The first animator in doors2D is handled as the shutter through its locked parameter,
		/// the rest through unlock. With direct false only parameters change, so transitions play;
		/// with direct true each is snapped to its final frame.
		/// </summary>
		public static void OnUnlockDoor_From3DElement(bool direct) { int num = 0; if (direct) { num = 1; } bool flag = true; foreach (Animator item in instance.doors2D) { if (flag) { item.SetBool("locked", false); if (direct) { item.Play("2D_doorShutterUnlock", -1, num); } flag = false; } else { item.SetBool("unlock", true); if (direct) { item.Play("2D_doorUnlock", -1, 1f); } } } }
		public void UpdateXanaStatus(bool onOff) { underXanaPressure.SetActive(onOff); }
		/// <summary>
		/// Toggles projection and tilts the rig to (-25, 5, 0) over one second for perspective, or
		/// levels it over half a second when returning to orthographic.
		/// </summary>
		public void Switch_2D_3D() { if (cam.orthographic) { cam.orthographic = false; camRotater.transform.DOKill(false); camRotater.transform.DORotate(new Vector3(-25f, 5f, 0f), 1f); } else { cam.orthographic = true; camRotater.transform.DOKill(false); camRotater.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f); } }
		/// <summary>
		/// Mirrors OnUnlockDoor_From3DElement with inverted parameter values and lock clips.
		/// </summary>
		public static void OnLockDoor_From3DElement(bool direct) { int num = 0; if (direct) { num = 1; } bool flag = true; foreach (Animator item in instance.doors2D) { if (flag) { item.SetBool("locked", true); if (direct) { item.Play("2D_doorShutterLock", -1, num); } flag = false; } else { item.SetBool("unlock", false); if (direct) { item.Play("2D_doorLock", -1, 1f); } } } }
		/// <summary>
		/// Unlike FocusCam, also kills tweens on the camera's transform before moving it back to
		/// camHolder's world position at orthographic size 90.
		/// </summary>
		public void UnfocusCam(bool direct = false) { camRotater.transform.SetParent(camHolder.transform); cam.DOKill(false); cam.transform.DOKill(false); if (direct) { camRotater.transform.localPosition = new Vector3(15f, -32f, 87f); cam.orthographicSize = 90f; cam.transform.position = camHolder.transform.position; return; } camRotater.transform.DOLocalMove(new Vector3(15f, -32f, 87f), 1f); cam.DOOrthoSize(90f, 1f); cam.transform.DOMove(camHolder.transform.position, 1f); }
	}
}
