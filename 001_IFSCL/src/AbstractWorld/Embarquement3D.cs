/*
 * Keeps a static handle to this view, and on Show toggles the garage skid model from the
 * Skidbladnir's state.
 */
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL.AbstractWorld
{
public class Embarquement3D : Camera3D_Manager {

	public static Embarquement3D Instance;

	public GameObject garageSkidModel;

	public override void Awake() {
		// Show works through Instance, so Awake must run before any call to Show.
		Instance = this;
		Hide(false);
	}

	public override void Show(bool direct) {
		Instance.gameObject.SetActive(true);
		// The model is shown only when the status is nonzero and the Carthage position is the
		// garage; otherwise it is switched off below.
		if(VarG.skidbladnir.GetStatus() != 0 && VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.garageSkid) {
			Instance.garageSkidModel.SetActive(true);
			return;
		}
		Instance.garageSkidModel.SetActive(false);
	}

}
}
