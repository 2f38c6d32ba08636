/*
 * Completes a door's open or close transition for the linked controller, and does nothing if the
 * status already matches. Dam doors set the status and clear the called flag themselves. Other
 * doors pass completion to the elevator singleton, with the shutter flag and false.
 */
using UnityEngine;
using UnityEngine.Events;
using IFSCL.RealWorld;

namespace IFSCL.RealWorld
{
	public class DoorEvent : MonoBehaviour
	{
		public FactoryDoorController dc;

		public void ConfirmCloseStatus()
		{
			if(dc.currentStatus != OpenCloseStatus.Closed)
			{
				if(dc.isDamDoor)
				{
					dc.currentStatus = OpenCloseStatus.Closed;
					dc.hasbeenCalled = false;
				}
				else
				{
					// Outside play mode the singleton is looked up by object name before it is
					// used.
					if(Application.isPlaying == false)Elevator3D.Instance = GameObject.Find("elevator3D_int").GetComponent<Elevator3D>();

					Elevator3D.Instance.OnCloseDoorEnded(dc.isShutter, false);
				}
			}
		}

		public void ConfirmOpenStatus()
		{
			if(dc.currentStatus != OpenCloseStatus.Open)
			{
				if(dc.isDamDoor)
				{
					dc.currentStatus = OpenCloseStatus.Open;
					dc.hasbeenCalled = false;
				}
				else
				{
					if(Application.isPlaying == false)Elevator3D.Instance = GameObject.Find("elevator3D_int").GetComponent<Elevator3D>();

					Elevator3D.Instance.OnOpenDoorEnded(dc.isShutter, false);
				}
			}
		}
	}
}
