/*
 * Six coroutines on this partial MonoBehaviour run the creature's attack as a polling state
 * machine over currentAction, and a seventh waits for the player or teleports the creature closer.
 * Each of the six waits one fixed update, stops if realUnitLink.realGuide is null, then loops
 * while the component is active and enabled. On each pass it moves NONE or APPEAR_SLOW to a
 * starting action, hijacks the elevator in WAIT_LIFT_HACK, ends door forcing in FORCE_DOOR once
 * the door status or Elevator3D.doorPressure allows, and in SEEK_TO_ATTACK closes in on the player
 * before starting a charge attack. After each pass the player's attack ring and the canvas attack
 * screen are refreshed. The variants differ in starting action, pressure thresholds, distance
 * limits, elevator call flags and wait lengths, and share currentAction, doorBeingForced,
 * chosenTargets, hasPlayerInRange and the Elevator3D singleton.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
public partial class RealXanaIA : MonoBehaviour
{
	/// <summary>
	/// Starts by setting NONE or APPEAR_SLOW to CHARGE_ATTACK. No case below handles CHARGE_ATTACK,
	/// so once in that state later passes only refresh the threat UI until something else changes
	/// currentAction.
	/// </summary>
	IEnumerator ApplyTryXanaAttack()
	{
		DebugLogList.LogXanaATK("");
		// The one fixed-update wait comes before realGuide is read, so the guide is looked at one
		// physics step after the coroutine starts.
		yield return new WaitForFixedUpdate();
		// Without a guide there is no route to follow and SEEK_TO_ATTACK would dereference
		// realGuide, so the coroutine ends at once.
		if (realUnitLink.realGuide == null)
		{
			DebugLogList.LogXanaATK("RETARD");
			yield break;
		}
		DebugLogList.LogXanaATK("CARHA");
		// The loop is a poll rather than an event handler. Disabling the component ends it at the
		// next check, and changes made by other code are only acted on at the next pass.
		while (isActiveAndEnabled)
		{
			switch (currentAction)
			{
			case CreatureAction.NONE:
			case CreatureAction.APPEAR_SLOW:
				SetCurrentAction(CreatureAction.CHARGE_ATTACK);
				break;
			// The underXanaHack flag makes the hack run once. Later passes in this state do
			// nothing until that flag is cleared elsewhere. The elevator is then sent to the
			// player's current level without clearing earlier calls.
			case CreatureAction.WAIT_LIFT_HACK:
				// The bool cast is Unity's object test, so a destroyed elevator instance counts as
				// absent.
				if ((bool)Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
				{
					Elevator3D.XanaHack(true);
					Elevator3D.Instance.StopMoveFeedbacks();
					Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), false, false);
				}
				break;
			case CreatureAction.FORCE_DOOR:
			{
				// With no door to force, the creature appears, marks the elevator as under
				// pressure and leaves. The break skips the status check below, which reads
				// doorBeingForced.
				if (doorBeingForced == null)
				{
					SetCurrentAction(CreatureAction.APPEAR);
					Elevator3D.Instance.SetUnderXanaPressure(true, true);
					SetLeave();
					break;
				}
				// Forcing stops when the door starts closing or pressure reaches 50. For example,
				// pressure 49 with the door open keeps forcing on the next pass, while pressure 50
				// ends it even if the door is open.
				if (doorBeingForced.currentStatus == OpenCloseStatus.Closing || Elevator3D.Instance.doorPressure >= 50)
				{
					DebugLogList.LogXanaATK("self_start");
					SetCurrentAction(CreatureAction.CHARGE_ATTACK);
					doorBeingForced = null;
					Elevator3D.Instance.SetUnderXanaPressure(true, false);
					// If the player is farther than 439 units, the creature leaves, and the break
					// skips electrifying the hatch and ladder.
					if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 439)
					{
						SetLeave();
						break;
					}
					LabLocManager.instance.ElectrifyHatch(false);
					ScannerLocManager.Instance.ElectrifyLadder(true);
				}
				break;
			}
			case CreatureAction.SEEK_TO_ATTACK:
			{
				// MakeFrame runs first on every seek pass, before hasPlayerInRange is read.
				MakeFrame();
				if (!hasPlayerInRange)
				{
					// GetWorld is called with true here. The other variants pass false.
					if (realUnitLink.GetWorld(true) != RealPlayerParametersV2.instance.GetWorld())
					{
						MayCheatLockPodSupra();
					}
					// The door and elevator logic only runs while the guide is going under and a
					// loaded config exists for its location.
					if (realUnitLink.realGuide.transition == RealGuide.Transition.GOING_UNDER && LocConfig.ListTagFindLoadedConfig(realUnitLink.GetLocation(true), false) != null)
					{
						// This branch is taken when the player is on the location of the floor
						// where the elevator sits. A closed-off location has its closing door
						// forced. If the guide is in the elevator, the player is not, and the door
						// is open, the creature leaves instead.
						if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
						{
							if (LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).IsClosedOff())
							{
								TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor());
							}
							else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator && (bool)LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor() && LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor().currentStatus == OpenCloseStatus.Open)
							{
								SetLeave();
							}
						}
						else
						{
							// Otherwise the guide is given the player's cached location as its
							// objective, but only if it has none.
							if (realUnitLink.objectif == null)
							{
								realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached(), true);
							}
							// When the guide is at the hatch-open location and the elevator is
							// locked and not yet hacked, queued calls are cleared before the hack,
							// so the new call to the player's level is the only one queued.
							if (realUnitLink.GetLocation(true) == LocManager.guide_DITA_hatch_open && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
							{
								Elevator3D.Instance.ClearCalls();
								Elevator3D.Instance.StopMoveFeedbacks();
								Elevator3D.XanaHack(true);
								Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), false, true);
							}
						}
					}
				}
				// This condition is checked after the calls above, so it sees any change they made
				// to currentAction. The target list is emptied before each charge attack.
				if (hasPlayerInRange && currentAction != CreatureAction.WAIT_NEXT_ASSAULT)
				{
					chosenTargets.Clear();
					DoChargeAttack();
				}
				break;
			}
			}
			// IsPlayerUnderThreat is evaluated separately for the ring and for the screen, so both
			// are refreshed on every pass, whichever case ran.
			RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
			RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
			// This waits 1732 seconds of scaled game time between passes.
			yield return new WaitForSeconds(1732f);
		}
	}

	/// <summary>
	/// Starts in SEEK_TO_ATTACK. If FORCE_DOOR has no door, it sets WAIT_NEXT_ASSAULT and calls
	/// DisappearAfterStopForce rather than SetLeave.
	/// </summary>
	IEnumerator WaitBeforePerformingXanaAttack()
	{
		DebugLogList.LogXanaATK("fake");
		yield return new WaitForFixedUpdate();
		if (realUnitLink.realGuide == null)
		{
			DebugLogList.LogXanaATK("fak");
			yield break;
		}
		DebugLogList.LogXanaATK("cemetery");
		while (isActiveAndEnabled)
		{
			switch (currentAction)
			{
			case CreatureAction.NONE:
			case CreatureAction.APPEAR_SLOW:
				SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
				break;
			case CreatureAction.WAIT_LIFT_HACK:
				if ((bool)Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
				{
					Elevator3D.XanaHack(true);
					Elevator3D.Instance.StopMoveFeedbacks();
					Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), false, true);
				}
				break;
			case CreatureAction.FORCE_DOOR:
			{
				if (doorBeingForced == null)
				{
					SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
					Elevator3D.Instance.SetUnderXanaPressure(true, true);
					DisappearAfterStopForce();
					break;
				}
				// Forcing ends when the door starts opening or pressure reaches 80. At 79 with the
				// door closing it continues, and at 80 it stops.
				if (doorBeingForced.currentStatus == OpenCloseStatus.Opening || Elevator3D.Instance.doorPressure >= 80)
				{
					DebugLogList.LogXanaATK("");
					SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
					doorBeingForced = null;
					Elevator3D.Instance.SetUnderXanaPressure(true, false);
					// The distance limit here is 1824 units. Within it, both the hatch and the
					// ladder are electrified.
					if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 1824)
					{
						DisappearAfterStopForce();
						break;
					}
					LabLocManager.instance.ElectrifyHatch(true);
					ScannerLocManager.Instance.ElectrifyLadder(true);
				}
				break;
			}
			case CreatureAction.SEEK_TO_ATTACK:
			{
				MakeFrame();
				if (!hasPlayerInRange)
				{
					// This uses GetWorld(false), and the closed-off test below looks up the
					// location with false while the door lookup uses true.
					if (realUnitLink.GetWorld(false) != RealPlayerParametersV2.instance.GetWorld())
					{
						MayCheatLockPodSupra();
					}
					if (realUnitLink.realGuide.transition == RealGuide.Transition.GOING_UNDER && LocConfig.ListTagFindLoadedConfig(realUnitLink.GetLocation(true), false) != null)
					{
						if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
						{
							if (LocManager.GetInLoadedList(realUnitLink.GetLocation(false), false).IsClosedOff())
							{
								TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor());
							}
							else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator && (bool)LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor() && LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor().currentStatus == OpenCloseStatus.Open)
							{
								SetLeave();
							}
						}
						else
						{
							if (realUnitLink.objectif == null)
							{
								realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached(), true);
							}
							// The hack trigger location is the ladder-open one, not the hatch-open
							// one used by the first coroutine.
							if (realUnitLink.GetLocation(true) == LocManager.guide_DITA_ladder_open && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
							{
								Elevator3D.Instance.ClearCalls();
								Elevator3D.Instance.StopMoveFeedbacks();
								Elevator3D.XanaHack(true);
								Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), false, true);
							}
						}
					}
				}
				if (hasPlayerInRange && currentAction != CreatureAction.WAIT_NEXT_ASSAULT)
				{
					chosenTargets.Clear();
					DoChargeAttack();
				}
				break;
			}
			}
			RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
			RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
			// This waits 1798 seconds between passes.
			yield return new WaitForSeconds(1798f);
		}
	}

	/// <summary>
	/// Starts in SEEK_TO_ATTACK. Both elevator hack paths pass false as the last StackNewMoveCall
	/// flag, and the WAIT_LIFT_HACK path calls XanaHack(false).
	/// </summary>
	IEnumerator ScanToAttack()
	{
		DebugLogList.LogXanaATK("scanTXANH");
		yield return new WaitForFixedUpdate();
		if (realUnitLink.realGuide == null)
		{
			DebugLogList.LogXanaATK("scCircuit");
			yield break;
		}
		DebugLogList.LogXanaATK("theRubiaceae");
		while (isActiveAndEnabled)
		{
			switch (currentAction)
			{
			case CreatureAction.NONE:
			case CreatureAction.APPEAR_SLOW:
				SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
				break;
			case CreatureAction.WAIT_LIFT_HACK:
				if ((bool)Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
				{
					Elevator3D.XanaHack(false);
					Elevator3D.Instance.StopMoveFeedbacks();
					Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), false, false);
				}
				break;
			case CreatureAction.FORCE_DOOR:
			{
				if (doorBeingForced == null)
				{
					SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
					Elevator3D.Instance.SetUnderXanaPressure(true, true);
					SetLeave();
					break;
				}
				// Forcing ends once the door is fully open or pressure reaches 107. For example,
				// pressure 106 with the door closing keeps forcing. The next state is
				// CHARGE_ATTACK, which this switch does not handle.
				if (doorBeingForced.currentStatus == OpenCloseStatus.Open || Elevator3D.Instance.doorPressure >= 107)
				{
					DebugLogList.LogXanaATK("visual_notOnCarthage");
					SetCurrentAction(CreatureAction.CHARGE_ATTACK);
					doorBeingForced = null;
					// Unlike the first two coroutines, pressure is set with true as the second
					// argument when forcing ends.
					Elevator3D.Instance.SetUnderXanaPressure(true, true);
					// The limit is 1193 units. Within it, both electrify calls are made with
					// false.
					if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 1193)
					{
						SetLeave();
						break;
					}
					LabLocManager.instance.ElectrifyHatch(false);
					ScannerLocManager.Instance.ElectrifyLadder(false);
				}
				break;
			}
			case CreatureAction.SEEK_TO_ATTACK:
			{
				MakeFrame();
				if (!hasPlayerInRange)
				{
					if (realUnitLink.GetWorld(false) != RealPlayerParametersV2.instance.GetWorld())
					{
						MayCheatLockPodSupra();
					}
					if (realUnitLink.realGuide.transition == RealGuide.Transition.GOING_UNDER && LocConfig.ListTagFindLoadedConfig(realUnitLink.GetLocation(true), false) != null)
					{
						if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
						{
							if (LocManager.GetInLoadedList(realUnitLink.GetLocation(false), false).IsClosedOff())
							{
								TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor());
							}
							else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator && (bool)LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor() && LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor().currentStatus == OpenCloseStatus.Open)
							{
								SetLeave();
							}
						}
						else
						{
							if (realUnitLink.objectif == null)
							{
								// The objective is set with false as its second argument, unlike
								// the other variants.
								realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached(), false);
							}
							if (realUnitLink.GetLocation(true) == LocManager.guide_DITA_hatch_open && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
							{
								Elevator3D.Instance.ClearCalls();
								Elevator3D.Instance.StopMoveFeedbacks();
								Elevator3D.XanaHack(true);
								Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), false, false);
							}
						}
					}
				}
				// A charge attack is skipped only when the action is APPEAR_SLOW, so
				// WAIT_NEXT_ASSAULT does not block it here.
				if (hasPlayerInRange && currentAction != CreatureAction.APPEAR_SLOW)
				{
					chosenTargets.Clear();
					DoChargeAttack();
				}
				break;
			}
			}
			RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
			RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
			// This waits 1779 seconds between passes.
			yield return new WaitForSeconds(1779f);
		}
	}

	/// <summary>
	/// Follows the first coroutine's flow: it starts in CHARGE_ATTACK, leaves beyond 439 units and
	/// electrifies only the ladder. Its elevator calls pass true, false, its hack location is
	/// ladder-open, and it waits 776 seconds.
	/// </summary>
	IEnumerator KeepApplyScan()
	{
		DebugLogList.LogXanaATK("");
		yield return new WaitForFixedUpdate();
		if (realUnitLink.realGuide == null)
		{
			DebugLogList.LogXanaATK("ravel");
			yield break;
		}
		DebugLogList.LogXanaATK("XV6");
		while (isActiveAndEnabled)
		{
			switch (currentAction)
			{
			case CreatureAction.NONE:
			case CreatureAction.APPEAR_SLOW:
				SetCurrentAction(CreatureAction.CHARGE_ATTACK);
				break;
			case CreatureAction.WAIT_LIFT_HACK:
				if ((bool)Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
				{
					Elevator3D.XanaHack(false);
					Elevator3D.Instance.StopMoveFeedbacks();
					Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), true, false);
				}
				break;
			case CreatureAction.FORCE_DOOR:
			{
				if (doorBeingForced == null)
				{
					SetCurrentAction(CreatureAction.APPEAR);
					Elevator3D.Instance.SetUnderXanaPressure(true, true);
					SetLeave();
					break;
				}
				// Forcing ends either when the door starts closing or when pressure reaches 100,
				// whichever comes first.
				if (doorBeingForced.currentStatus == OpenCloseStatus.Closing || Elevator3D.Instance.doorPressure >= 100)
				{
					DebugLogList.LogXanaATK("self_start");
					SetCurrentAction(CreatureAction.CHARGE_ATTACK);
					doorBeingForced = null;
					Elevator3D.Instance.SetUnderXanaPressure(true, false);
					// Example: at 440 units the creature leaves and nothing is electrified. At 439
					// or less, the hatch is set off and the ladder on.
					if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 439)
					{
						SetLeave();
						break;
					}
					LabLocManager.instance.ElectrifyHatch(false);
					ScannerLocManager.Instance.ElectrifyLadder(true);
				}
				break;
			}
			case CreatureAction.SEEK_TO_ATTACK:
			{
				MakeFrame();
				if (!hasPlayerInRange)
				{
					if (realUnitLink.GetWorld(true) != RealPlayerParametersV2.instance.GetWorld())
					{
						MayCheatLockPodSupra();
					}
					if (realUnitLink.realGuide.transition == RealGuide.Transition.GOING_UNDER && LocConfig.ListTagFindLoadedConfig(realUnitLink.GetLocation(true), false) != null)
					{
						if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
						{
							if (LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).IsClosedOff())
							{
								TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor());
							}
							else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator && (bool)LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor() && LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor().currentStatus == OpenCloseStatus.Open)
							{
								SetLeave();
							}
						}
						else
						{
							if (realUnitLink.objectif == null)
							{
								realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached(), true);
							}
							if (realUnitLink.GetLocation(true) == LocManager.guide_DITA_ladder_open && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
							{
								Elevator3D.Instance.ClearCalls();
								Elevator3D.Instance.StopMoveFeedbacks();
								Elevator3D.XanaHack(true);
								Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), true, false);
							}
						}
					}
				}
				if (hasPlayerInRange && currentAction != CreatureAction.WAIT_NEXT_ASSAULT)
				{
					chosenTargets.Clear();
					DoChargeAttack();
				}
				break;
			}
			}
			RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
			RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
			yield return new WaitForSeconds(776f);
		}
	}

	/// <summary>
	/// Starts in SEEK_TO_ATTACK. If FORCE_DOOR has no door, it sets DISAPPEAR and calls
	/// DisappearAfterStopForce.
	/// </summary>
	IEnumerator TrySpotMD2L1()
	{
		DebugLogList.LogXanaATK("drop");
		yield return new WaitForFixedUpdate();
		if (realUnitLink.realGuide == null)
		{
			DebugLogList.LogXanaATK("xanst");
			yield break;
		}
		DebugLogList.LogXanaATK("xanh");
		while (isActiveAndEnabled)
		{
			switch (currentAction)
			{
			case CreatureAction.NONE:
			case CreatureAction.APPEAR_SLOW:
				SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
				break;
			case CreatureAction.WAIT_LIFT_HACK:
				if ((bool)Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
				{
					Elevator3D.XanaHack(false);
					Elevator3D.Instance.StopMoveFeedbacks();
					Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), true, false);
				}
				break;
			case CreatureAction.FORCE_DOOR:
			{
				if (doorBeingForced == null)
				{
					SetCurrentAction(CreatureAction.DISAPPEAR);
					Elevator3D.Instance.SetUnderXanaPressure(true, true);
					DisappearAfterStopForce();
					break;
				}
				// Forcing ends when the door is open or pressure reaches 101, and the state then
				// becomes WAIT_NEXT_ASSAULT.
				if (doorBeingForced.currentStatus == OpenCloseStatus.Open || Elevator3D.Instance.doorPressure >= 101)
				{
					DebugLogList.LogXanaATK("NOTFOUND inventory");
					SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
					doorBeingForced = null;
					Elevator3D.Instance.SetUnderXanaPressure(true, true);
					// Beyond 1457 units the creature leaves. Otherwise only the ladder is
					// electrified.
					if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 1457)
					{
						SetLeave();
						break;
					}
					LabLocManager.instance.ElectrifyHatch(false);
					ScannerLocManager.Instance.ElectrifyLadder(true);
				}
				break;
			}
			case CreatureAction.SEEK_TO_ATTACK:
			{
				MakeFrame();
				if (!hasPlayerInRange)
				{
					if (realUnitLink.GetWorld(false) != RealPlayerParametersV2.instance.GetWorld())
					{
						MayCheatLockPodSupra();
					}
					if (realUnitLink.realGuide.transition == RealGuide.Transition.GOING_UNDER && LocConfig.ListTagFindLoadedConfig(realUnitLink.GetLocation(true), false) != null)
					{
						if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
						{
							if (LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).IsClosedOff())
							{
								TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor());
							}
							else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator && (bool)LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor() && LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor().currentStatus == OpenCloseStatus.Open)
							{
								SetLeave();
							}
						}
						else
						{
							if (realUnitLink.objectif == null)
							{
								realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached(), true);
							}
							if (realUnitLink.GetLocation(true) == LocManager.guide_DITA_ladder_open && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
							{
								Elevator3D.Instance.ClearCalls();
								Elevator3D.Instance.StopMoveFeedbacks();
								Elevator3D.XanaHack(true);
								Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), true, false);
							}
						}
					}
				}
				// Only FORCE_DOOR blocks the charge attack here, so WAIT_NEXT_ASSAULT set
				// elsewhere would not stop it.
				if (hasPlayerInRange && currentAction != CreatureAction.FORCE_DOOR)
				{
					chosenTargets.Clear();
					DoChargeAttack();
				}
				break;
			}
			}
			RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
			RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
			// This waits 1779 seconds between passes.
			yield return new WaitForSeconds(1779f);
		}
	}

	/// <summary>
	/// Starts in HOLD_AFTER_ATTACK, which no case here handles. Both elevator hack paths pass true,
	/// true to StackNewMoveCall.
	/// </summary>
	IEnumerator ApplyTryXanaAttackScan()
	{
		DebugLogList.LogXanaATK("soho");
		yield return new WaitForFixedUpdate();
		if (realUnitLink.realGuide == null)
		{
			DebugLogList.LogXanaATK("endCallFromFadeMaker");
			yield break;
		}
		DebugLogList.LogXanaATK("VirtualShell ");
		while (isActiveAndEnabled)
		{
			switch (currentAction)
			{
			case CreatureAction.NONE:
			case CreatureAction.APPEAR_SLOW:
				SetCurrentAction(CreatureAction.HOLD_AFTER_ATTACK);
				break;
			case CreatureAction.WAIT_LIFT_HACK:
				if ((bool)Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
				{
					Elevator3D.XanaHack(true);
					Elevator3D.Instance.StopMoveFeedbacks();
					Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), true, true);
				}
				break;
			case CreatureAction.FORCE_DOOR:
			{
				if (doorBeingForced == null)
				{
					SetCurrentAction(CreatureAction.DISAPPEAR);
					Elevator3D.Instance.SetUnderXanaPressure(true, true);
					SetLeave();
					break;
				}
				// Forcing ends when the door is fully closed or pressure reaches 101.
				if (doorBeingForced.currentStatus == OpenCloseStatus.Closed || Elevator3D.Instance.doorPressure >= 101)
				{
					DebugLogList.LogXanaATK("NOTFOUND inventory");
					SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
					doorBeingForced = null;
					Elevator3D.Instance.SetUnderXanaPressure(true, true);
					if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 1457)
					{
						SetLeave();
						break;
					}
					// Within 1457 units, the hatch is electrified and the ladder is not, the
					// reverse of the previous coroutine.
					LabLocManager.instance.ElectrifyHatch(true);
					ScannerLocManager.Instance.ElectrifyLadder(false);
				}
				break;
			}
			case CreatureAction.SEEK_TO_ATTACK:
			{
				MakeFrame();
				if (!hasPlayerInRange)
				{
					if (realUnitLink.GetWorld(false) != RealPlayerParametersV2.instance.GetWorld())
					{
						MayCheatLockPodSupra();
					}
					if (realUnitLink.realGuide.transition == RealGuide.Transition.GOING_UNDER && LocConfig.ListTagFindLoadedConfig(realUnitLink.GetLocation(true), false) != null)
					{
						if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
						{
							if (LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).IsClosedOff())
							{
								TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor());
							}
							else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator && (bool)LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor() && LocManager.GetInLoadedList(realUnitLink.GetLocation(false), true).GetClosingDoor().currentStatus == OpenCloseStatus.Open)
							{
								SetLeave();
							}
						}
						else
						{
							if (realUnitLink.objectif == null)
							{
								realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached(), true);
							}
							// The trigger compares GetLocation(false) with the circ-room location,
							// while the other variants compare GetLocation(true).
							if (realUnitLink.GetLocation(false) == LocManager.guide_DITA_circRoom && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
							{
								Elevator3D.Instance.ClearCalls();
								Elevator3D.Instance.StopMoveFeedbacks();
								Elevator3D.XanaHack(true);
								Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), true, true);
							}
						}
					}
				}
				if (hasPlayerInRange && currentAction != CreatureAction.FORCE_DOOR)
				{
					chosenTargets.Clear();
					DoChargeAttack();
				}
				break;
			}
			}
			RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
			RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
			// This waits 1798 seconds between passes.
			yield return new WaitForSeconds(1798f);
		}
	}

	/// <summary>
	/// Runs only while currentAction stays NONE. It counts idle passes in seekToAttackTick and
	/// teleports the creature toward the player after enough of them.
	/// </summary>
	IEnumerator WaitPlayerInRangeOrTeleport()
	{
		DebugLogList.LogXanaATK("ravel");
		while (currentAction == CreatureAction.NONE)
		{
			// When this story constant is set, the coroutine ends without teleporting and without
			// writing the final log below.
			if (StoryConstantList.GetREF(StoryConstantType.xanaCanActivateMultipleTowers_InSameWorld).GetBool())
			{
				yield break;
			}
			// While the player is in range, the tick resets to 1 and the check repeats every 1685
			// seconds, so the countdown restarts once the player leaves range.
			if (hasPlayerInRange)
			{
				DebugLogList.LogXanaATK("fwd");
				seekToAttackTick = 1;
				yield return new WaitForSeconds(1685f);
				continue;
			}
			// Example: starting from tick 0 with the player never in range, there are 29 waits of
			// 188 seconds (5452 seconds in all) before tick reaches 29. The next pass then
			// teleports. Starting from 1 after a reset, there are 28 waits.
			if (seekToAttackTick < 29)
			{
				seekToAttackTick++;
				yield return new WaitForSeconds(188f);
				continue;
			}
			DebugLogList.LogXanaATK("en");
			// The tick goes back to 0 before the teleport, so a later run of this coroutine counts
			// from zero.
			seekToAttackTick = 0;
			TeleportCloserToPlayer();
			break;
		}
		// This is reached after a teleport, or when currentAction stops being NONE, but not after
		// the early exit above.
		DebugLogList.LogXanaATK("no change to do on elevatorXanaPressure");
	}
}
}
