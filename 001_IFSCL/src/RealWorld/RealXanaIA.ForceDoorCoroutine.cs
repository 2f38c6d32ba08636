/*
 * Pressures the elevator door once per second while the creature's action stays FORCE_DOOR,
 * stopping if the lock constant is on, a player comes in range, or the door is no longer closing
 * or closed. When door pressure reaches 100 it releases the elevator, opens the door and
 * electrifies the hatch and ladder.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using DG.Tweening;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.AI;
using Random = UnityEngine.Random;

namespace IFSCL.RealWorld
{
	public partial class RealXanaIA : MonoBehaviour
	{
		private IEnumerator ForceDoorCoroutine()
		{
			while (currentAction == CreatureAction.FORCE_DOOR)
			{
				if (StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestre).IsOn())
					yield break;

				CheckPlayerRange();

				if (hasPlayerInRange)
				{
					// A nearby player takes priority over the door.
					SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
					yield break;
				}

				if (doorBeingForced != null && (doorBeingForced.currentStatus == OpenCloseStatus.Closing
				                                || doorBeingForced.currentStatus == OpenCloseStatus.Closed))
				{
					Elevator3D.Instance.DamageDoor();

					// Checked right after each DamageDoor call, so the break-in happens as soon as
					// the threshold is crossed.
					if (Elevator3D.Instance.doorPressure >= 100)
					{
						DebugLogList.LogXanaATK($"Elevator3D.Instance.doorPressure >= 100");
						Elevator3D.Instance.SetUnderXanaPressure(false, false);
						Elevator3D.Instance.DoUnLock(true);

						doorBeingForced.TryOpenDoor(false,true);
						LabLocManager.instance.ElectrifyHatch(true);
						ScannerLocManager.Instance.ElectrifyLadder(true);
						yield break;
					}

					// Sets the damage rate to one DamageDoor call per second.
					yield return new WaitForSeconds(1);
				}
				else
				{
					// A missing, opening or open door ends the coroutine without changing
					// currentAction.
					yield break;
				}
			}
		}
	}
}
