/*
 * Coroutine that waits the given seconds, then invokes the delegate unless RAZ.restarting is set.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL
{
  public partial class GameSceneTime : MonoBehaviour
  {
    public IEnumerator RaiseDelegateOnDelay(float _secondsDelay, OnDelayActionDelegate _delegate)
    {
      yield return new WaitForSeconds(_secondsDelay);
      // Checked after the wait, so a restart begun during the delay cancels the call; a null
      // delegate is skipped.
      if(RAZ.restarting == false) _delegate?.Invoke();
    }
  }
}
