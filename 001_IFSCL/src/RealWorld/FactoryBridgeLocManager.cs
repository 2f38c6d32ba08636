/*
 * Switches the location between a standard and a reversed camera rig, and keeps whichever of the
 * stairs or bridge view was showing. Awake stores the instance in a static field. Start applies
 * the serialized camReversed flag. The door methods act on the first entry of the stage's factory
 * door list.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
public class FactoryBridgeLocManager : LocManager
{
	public static FactoryBridgeLocManager instance;

	public GameObject camReverseGroup;

	public GameObject camStandardGroup;

	public bool camReversed;

	public GameObject stairsCam;

	public GameObject stairsCamReverse;

	public GameObject bridgeCam;

	public GameObject bridgeCamReverse;

	public override void Start()
	{
		this.EnableReverseCam(this.camReversed);
		base.Start();
	}

	public void EnableReverseCam(bool _onOff)
	{
		if (_onOff)
		{
			// This runs only when switching away from the standard group. The reverse stairs
			// camera copies the standard stairs state, and the reverse bridge camera takes the
			// opposite state, so exactly one reverse view ends up on.
			if (this.camStandardGroup.activeSelf)
			{
				this.stairsCamReverse.SetActive(this.stairsCam.gameObject.activeSelf);
				this.bridgeCamReverse.SetActive(!this.stairsCamReverse.gameObject.activeSelf);
				this.stairsCam.SetActive(false);
				this.bridgeCam.SetActive(false);
			}
		}
		else if (this.camReverseGroup.activeSelf)
		{
			this.stairsCam.SetActive(this.stairsCamReverse.gameObject.activeSelf);
			this.bridgeCam.SetActive(!this.stairsCam.gameObject.activeSelf);
			this.stairsCamReverse.SetActive(false);
			this.bridgeCamReverse.SetActive(false);
		}
		// The groups toggle last because the carry-over checks which group was active beforehand.
		this.camReverseGroup.SetActive(_onOff);
		this.camStandardGroup.SetActive(!_onOff);
		this.camReversed = _onOff;
	}

	/// <summary>
	/// Closes the factory's elevator shutter (the first factory door) at once (Ch01_Steps).
	/// </summary>
	public void FermerMontUsine()
	{
		RealWorldStage.instance.factoryDoorsList[0].TryCloseDoor(true, true);
	}

	/// <summary>
	/// Opens the factory's elevator shutter (the first factory door); direct skips the move.
	/// </summary>
	public void OuvrirMontUsine(bool direct)
	{
		RealWorldStage.instance.factoryDoorsList[0].TryOpenDoor(direct, direct);
	}

	public override void Awake()
	{
		FactoryBridgeLocManager.instance = this;
		base.Awake();
	}
}
}
