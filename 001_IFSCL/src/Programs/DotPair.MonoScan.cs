/*
 * Runs as a Unity coroutine that plays a timed blink sequence on two dots, with colours taken from
 * the shared ColorParameterList instance. It marks the pair as scanned first. It flashes only when
 * dot_1 starts grey, and it always ends with both dots dark green.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class DotPair : MonoBehaviour
    {
        IEnumerator MonoScan()
        {
            // This is set before the first yield, so it is already true on the frame the coroutine
            // starts.
            latelyScanned = true;
            // The check uses dot_1's current colour, so a pair that is not grey skips the
            // animation and goes straight to the final state.
            if (dot_1.color == ColorParameterList.instance.monoscanDot_Grey)
            {
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_Grey;
                yield return new WaitForSeconds(Random.Range(1.0f, 1.6f));
                dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
                yield return new WaitForSeconds(1.5f);
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_Grey;
                yield return new WaitForSeconds(0.9f);
                // The loop runs five rounds of four steps. Each round lasts from 0.3+0.7+0.4+1.2 =
                // 2.6 seconds up to 1.1+1.3+0.4+1.2 = 4.0 seconds.
                for (int i = 0; i < 5; i++)
                {
                    dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                    dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
                    yield return new WaitForSeconds(Random.Range(0.3f, 1.1f));
                    dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                    dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                    yield return new WaitForSeconds(Random.Range(0.7f, 1.3f));
                    dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                    dot_1.color = ColorParameterList.instance.monoscanDot_Grey;
                    yield return new WaitForSeconds(0.4f);
                    dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                    dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                    yield return new WaitForSeconds(1.2f);
                }

                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                yield return new WaitForSeconds(1.0f);
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            }
            // This runs after both branches, so every pair ends dark green.
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
        }
    }
}
