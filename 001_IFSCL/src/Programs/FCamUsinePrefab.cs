/*
 * Channel buttons forward their index to PrgCamUsine.SetChannel, and OnChannelUpdated moves the
 * highlight onto the button at CamerasUsine3D.Instance.currentID.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using Translations;

namespace IFSCL.Programs
{
public class FCamUsinePrefab : FContentPrefab
{
	public Transform[] channelButtons;
	public GameObject selectionHL;
    public GameObject numerCam;
	
	public void OnChannelUpdated()
	{
		// currentID must be a valid index into channelButtons; the local position and rotation are
		// then zeroed so the highlight sits at the button's origin.
		selectionHL.transform.SetParent(channelButtons[CamerasUsine3D.Instance.currentID], false);
		selectionHL.transform.localPosition = Vector3.zero;
		selectionHL.transform.localRotation = Quaternion.identity;
	}
	
	public void OnBtn(int _id) {
		ProgramsF.GetA_SC<PrgCamUsine>().SetChannel(_id);
	}

}
}
