/*
 * Coroutine that waits three seconds of scaled game time, then calls GetOut_scanographeEnd once;
 * it runs only when iterated, for example through StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using Beebyte.Obfuscator;
using Pathfinding;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

namespace IFSCL.RealWorld
{
    public partial class RealGuide : MonoBehaviour
    {
        private IEnumerator GetOutScanographeDelayed()
        {
            // With Time.timeScale at zero this wait never ends, so the call below never happens.
            yield return new WaitForSeconds(3f);
            this.GetOut_scanographeEnd();
            yield break;
        }
    }
}
