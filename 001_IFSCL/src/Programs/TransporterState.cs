/*
 * Runs the two timed steps of a transporter trip as coroutines on this component.
 * StartCoroutineMove waits two seconds and then raises ProgramsBridge's landing callback, and
 * StartCoroutineWaitOnField does the same with the departure callback; unset callbacks are
 * skipped. Starting either one stops its previous run first, so repeated calls restart the
 * two-second wait instead of stacking callbacks.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    public class TransporterState : MonoBehaviour
    {
        private Coroutine waitToCloseCC, waitOnFieldCC, moveDotCC;

        public TransporterStatus status;

        public void StartCoroutineMove()
        {
            if (moveDotCC != null)
            {
                StopCoroutine(moveDotCC);
            }

            moveDotCC = StartCoroutine(MoveDot());
        }

        /// <summary>
        /// Stops both pending steps so neither callback fires; status is not changed.
        /// </summary>
        public void CancelAll()
        {
            if (moveDotCC != null)
            {
                StopCoroutine(moveDotCC);
            }
            if (waitOnFieldCC != null)
            {
                StopCoroutine(waitOnFieldCC);
            }
        }

        public void StartCoroutineWaitOnField()
        {
            if (waitOnFieldCC != null)
            {
                StopCoroutine(waitOnFieldCC);
            }

            waitOnFieldCC = StartCoroutine(WaitOnField());
        }

        public System.Collections.IEnumerator MoveDot()
        {
            yield return new WaitForSeconds(2f);
            ProgramsBridge.carthageTransporterLandingSC?.Invoke();
        }

        public System.Collections.IEnumerator WaitOnField()
        {
            yield return new WaitForSeconds(2f);
            ProgramsBridge.carthageTransporterDepartureSC?.Invoke();
        }
    }
}
