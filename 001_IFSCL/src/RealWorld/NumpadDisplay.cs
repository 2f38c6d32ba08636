/*
 * Mirrors the elevator singleton onto a numpad each physics step: animator flags for password
 * mode, lock, motion and direction, plus one active floor indicator matching the position index.
 */
using UnityEngine;

namespace IFSCL.RealWorld {

public class NumpadDisplay : MonoBehaviour
{
	public string passwordInputted = "";
	public int lastNum = -1;
	public Animator animator;
	public GameObject[] numLevels;
	public bool passwordModeEnabled;

	public void ErasePassword()
	{
		passwordInputted = "";
		animator.SetBool("passwordMode", false);
	}
	public void OnElevatorStatusNewDestination(int a)
	{
		lastNum = a;
		int num = 0;
		foreach (GameObject obj in numLevels)
		{
			// Only the entry whose index equals a stays active; a = -1 or past the array end hides
			// all.
			obj.SetActive(num == a);
			num++;
		}
	}
	public void FixedUpdate()
	{
		if (Elevator3D.Instance == null || !base.isActiveAndEnabled)
		{
			return;
		}
		animator.SetBool("passwordMode", passwordModeEnabled);
		if (Elevator3D.Instance.locked)
		{
			animator.SetBool("locked", true);
			// While locked, moving, direction and indicators keep their last values.
			return;
		}
		animator.SetBool("locked", false);
		animator.SetBool("isMoving", Elevator3D.Instance.isMoving);
		animator.SetBool("down", Elevator3D.Instance.IsGoingDown());
		if (lastNum != Elevator3D.Instance.positionIndex)
		{
			OnElevatorStatusNewDestination(Elevator3D.Instance.positionIndex);
		}
	}
	public void Awake()
	{
		ErasePassword();
	}
}
}
