/*
 * Waits the given number of seconds, then restarts the superscan and ultrascan programs, each only
 * when it is installed and not already open.
 */
using System.Collections;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL {
	public partial class GameSceneTime : MonoBehaviour {
		/// <summary>
		/// The iterator does nothing until a Unity coroutine drives it.
		/// </summary>
		private static IEnumerator RelaunchScansAfterDelay(float _delay) {
			yield return new WaitForSeconds(_delay);
			if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgSuperscan>().Execution(true, false);
			}
			// Checked separately from the superscan, so one call can relaunch both.
			if (ProgramsF.GetA_SC<PrgUltrascan>().installed && !ProgramsF.GetA_SC<PrgUltrascan>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgUltrascan>().Execution(true, false);
			}
		}
	}
}
