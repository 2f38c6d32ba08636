/*
 * Runs two-second delays on a Unity component; when one ends, Departure or Landing(false) is
 * called on the PrgTransporteur program fetched for OSTarget.SC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;
using IFSCL.Programs;

namespace IFSCL
{
    public class TransporterState : MonoBehaviour
    {
        private Coroutine waitToCloseCC;
        private Coroutine waitOnFieldCC;
        private Coroutine moveDotCC;

        public TransporterStatus status;

        public void StartCoroutineWaitOnField()
        {
            // Stopping the earlier coroutine first leaves only one pending wait, so calling this
            // again restarts the two-second delay.
            if (waitOnFieldCC != null) StopCoroutine(waitOnFieldCC);
            waitOnFieldCC = StartCoroutine(WaitOnField());
        }

        public void StartCoroutineMove()
        {
            if (moveDotCC != null) StopCoroutine(moveDotCC);
            moveDotCC = StartCoroutine(MoveDot());
        }

        /// <summary>
        /// Stops both pending waits, so neither Departure nor Landing fires; the fields still hold
        /// the stopped handles.
        /// </summary>
        public void CancelAll()
        {
            if (moveDotCC != null) StopCoroutine(moveDotCC);
            if (waitOnFieldCC != null) StopCoroutine(waitOnFieldCC);
        }

        public IEnumerator WaitOnField()
        {
            yield return new WaitForSeconds(2f);

            // The program is looked up only after the delay ends, not when the wait starts.
            ProgramsF.GetAByOS<PrgTransporteur>(OSTarget.SC).Departure();
        }

        public IEnumerator MoveDot()
        {
            yield return new WaitForSeconds(2f);

            ProgramsF.GetAByOS<PrgTransporteur>(OSTarget.SC).Landing(false);
        }
    }
}
