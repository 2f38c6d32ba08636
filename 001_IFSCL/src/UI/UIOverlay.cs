/*
 * Base behaviour for overlay panels that show and hide by toggling their GameObject, with Escape
 * routed to Hide and Enter to an overridable hook. When freezeTime is set, Show stores the current
 * time scale and sets game speed to zero. Hide restores that scale only if no other popup is still
 * open; otherwise it hands the stored value to Popup so a later close can restore it. Both paths
 * then refresh the radial menu, cursor, mouse look and real-world canvas.
 */
using UnityEngine;
using IFSCL.RealWorld;
namespace IFSCL.UI{
public class UIOverlay : MonoBehaviour {
	public bool freezeTime = false;
		/// <summary>
		/// Keeps its previous value when Show runs while time is already at zero, so an overlay
		/// opened over a frozen game does not record zero.
		/// </summary>
		public float timeScaleBeforePause = 1;
	public bool hideOnEscapeKey = true;
	
	public virtual void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
			OnEscapeInput();
		
		if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			OnEnterInput();
	}
	
	
	public virtual void Awake()
	{
		
	}
	
	public virtual void OnEscapeInput(){
		if(hideOnEscapeKey)
			Hide();
	}

	public virtual void OnEnterInput(){


	}
	
	public virtual void Show() {
		// Only a hidden-to-shown transition freezes time, so calling Show on an overlay that is
		// already visible leaves timeScaleBeforePause unchanged.
		if (freezeTime && !gameObject.activeSelf) {
			DebugLogList.LogTime ("SHOW : "+gameObject.name+" | TIME SaveTimeScale before displayed: "+timeScaleBeforePause);
			if(Time.timeScale != 0)
				timeScaleBeforePause = Time.timeScale;
			GameSpeedControl.AdjustSpeedFromCode(0);
			if(QuickScene.instance)
				QuickScene.instance.OnPopupDisplayed();
			else 
				GameSceneTime.instance.TryFreezeGame();
		}

		// The refresh calls below follow SetActive, so they run against the overlay's new active
		// state.
		gameObject.SetActive(true);
		RadialMenuV2.Check();
		CursorManager.Check();

		IFSCL.RealWorld.CameraBrain.AutoCheckMouseLook();
		if(RealWorldCanvas.instance)
			RealWorldCanvas.instance.OnDisplayingOverlayComplete();
	}


	public virtual void Hide(bool direct = false) {
		// While the global pause mode is on, this whole block is skipped and time stays frozen.
		if (freezeTime && gameObject.activeSelf && !VarG.modePause) {

			DebugLogList.LogTime("HIDE : "+gameObject.name+" | TIME LoadTimeScale before displayed: "+timeScaleBeforePause);
			//Only unfreeze time if there's no other Popup activated
			if (!PopupManager.IsTherePopupActivated(false)) {
				GameSpeedControl.AdjustSpeedFromCode(timeScaleBeforePause);
				// If the stored scale is zero and there is no QuickScene, the game is not unfrozen
				// through GameSceneTime.
				if(QuickScene.instance)
					QuickScene.instance.OnPopupHidden();
				else if (timeScaleBeforePause > 0)
					GameSceneTime.instance.TryUnfreezeGame();
			} else
				Popup.timeScaleBeforePause = timeScaleBeforePause;
		}

		gameObject.SetActive(false);
		RadialMenuV2.Check();
		CursorManager.Check();


		IFSCL.RealWorld.CameraBrain.AutoCheckMouseLook();
		if(RealWorldCanvas.instance)
			RealWorldCanvas.instance.OnHidingOverlayComplete();
	}
	
	public virtual void SwitchDisplay(){
		if(!gameObject.activeSelf)
			Show();
		else
			Hide();
		
	}

	public bool IsDisplayed(){
		return gameObject.activeSelf;
	}

	public void BtnCancel(){
		Hide();
	}

	public void OnEnter_OutOfBounds(){
	}

	public void OnExit_OutOfBounds(){
	}

}
}
