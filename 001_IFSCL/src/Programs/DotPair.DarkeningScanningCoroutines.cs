/*
 * Drives two timed blink patterns on a pair of dots, dot_0 and dot_1, by stepping their colors
 * through the dark green, light green and grey entries of the shared ColorParameterList palette.
 * Each pattern is an IEnumerator coroutine for Unity to run: it waits with WaitForSeconds (some
 * waits fixed, some random), then one extra frame, then sets both colors together.
 * _ScanningCoroutine sets latelyScanned to true and _DarkeningCoroutine sets it to false, so the
 * flag tells which one started last. Both first read dot_1's current color to decide whether to
 * add a random start delay, and both finish with both dots dark green.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using TMPro;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class DotPair : MonoBehaviour
    {
        /// <summary>
        /// Plays the shorter, slower pattern: a few light flashes, two long dark holds and
        /// alternating single-dot flashes, ending with both dots dark green. Its total length
        /// varies with the random waits; the two hold loops alone take about 17.5 to 21.4 seconds
        /// and 5.2 to 9.2 seconds.
        /// </summary>
        private IEnumerator _DarkeningCoroutine()
        {
            // Cleared before any yield, so the flag changes on the same frame the coroutine is
            // started, not after the first wait.
            latelyScanned = false;
            // A grey dot_1 is the only case that gets a random start delay, here 0.01 to 1.97
            // seconds; otherwise the pattern begins after a single frame.
            if (dot_1.color == ColorParameterList.instance.monoscanDot_Grey)
            {
                yield return null;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.01f, 1.97f));
                yield return null;
                // dot_1 is already grey here, but dot_0 is set too, so the pair enters the pattern
                // as dark green and grey whatever dot_0 held before.
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_Grey;
            }
            else
            {
                yield return null;
            }

            // From here each step has the same shape: a timed wait, one more frame, then both
            // colors set together, so every color change lands at the start of a frame.
            // WaitForSeconds runs on scaled time, so Time.timeScale stretches or pauses the whole
            // pattern.
            yield return new WaitForSeconds(0.312f);
            yield return null;
            // First flash: both dots light green for 0.674 seconds plus a frame.
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.674f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_Grey;

            yield return new WaitForSeconds(1.767f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(0.738f);
            yield return null;
            // This is the last grey state for dot_1 in this coroutine; every later step uses only
            // the two greens.
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_Grey;

            yield return new WaitForSeconds(0.655f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(0.691f);
            yield return null;

            // Both dots already hold these colors, and the next step changes dot_1 after a single
            // frame, so this dark state is visible for one frame only.
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            // dot_1 stays light green well past this wait: the next step sets the same colors, so
            // the light phase runs 1.4 to 2.0 seconds plus 0.22 plus the loop's first 1.986, about
            // 3.6 to 4.2 seconds in all.
            yield return new WaitForSeconds(UnityEngine.Random.Range(1.4f, 2.0f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.22f);
            yield return null;

            // Eight passes, each waiting 1.986 seconds then 0.2 to 0.691 seconds. Both dots are
            // set dark green on every pass, so only the first pass changes anything visible; the
            // loop acts as a dark hold of about 17.5 (8 × 2.186) to 21.4 (8 × 2.677) seconds, plus
            // frames.
            for (int i = 0; i < 8; i++)
            {
                yield return new WaitForSeconds(1.986f);
                yield return null;
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.691f));
                yield return null;
            }

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            // No extra frame before this wait, unlike most steps; the following yield adds it
            // before the next change.
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 1.711f));

            yield return null;
            // Alternating flashes: dot_0 light for 0.135 to 1.681 seconds, then dot_1 light for
            // 0.324 to 1.981 seconds.
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.135f, 1.681f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.324f, 1.981f));
            yield return null;

            // Same colors as the step before, so dot_1 stays light through the loop's first
            // 0.455-second wait until that pass darkens it.
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
            // Eight passes of 0.455 seconds plus 0.2 to 0.691 seconds, a dark hold of about 5.2 (8
            // × 0.655) to 9.2 (8 × 1.146) seconds.
            for (int i = 0; i < 8; i++)
            {
                yield return new WaitForSeconds(0.455f);
                yield return null;
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.691f));
                yield return null;
            }

            yield return new WaitForSeconds(0.861f);
            yield return null;
            // Closing flashes: light for 0.155 seconds, dark for 1.636, light for 1.148, all
            // fixed.
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
            yield return new WaitForSeconds(0.155f);
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            yield return new WaitForSeconds(1.636f);
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
            yield return new WaitForSeconds(1.148f);
            yield return null;

            // Ends with both dots dark green rather than grey, so unless something sets dot_1 back
            // to grey, a later run of either coroutine skips its random start delay.
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            yield break;
        }

        /// <summary>
        /// Plays the longer pattern: quick flickers, three groups of alternating single-dot flashes
        /// each followed by a dark hold of seven or two passes, and repeated light-dark blocks,
        /// ending with both dots dark green. It writes the same two dots as _DarkeningCoroutine, so
        /// running both on one pair at once would interleave their colors.
        /// </summary>
        private IEnumerator _ScanningCoroutine()
        {
            // Set before the first yield, as in _DarkeningCoroutine, so whichever coroutine was
            // started last decides the flag.
            latelyScanned = true;
            // Same grey test as _DarkeningCoroutine, but the start delay is 0.94 to 1.395 seconds.
            if (dot_1.color == ColorParameterList.instance.monoscanDot_Grey)
            {
                yield return null;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.94f, 1.395f));
                yield return null;
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_Grey;
            }
            else
            {
                yield return null;
            }

            yield return new WaitForSeconds(1.196f);
            yield return null;
            // A very short flicker: both light for 0.031 seconds, then dark and grey for 0.012
            // seconds; with the extra frame after each wait, each state lasts at least its wait
            // plus one frame.
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.031f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_Grey;

            yield return new WaitForSeconds(0.012f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            // dot_1 drops to grey for 1.006 seconds plus a frame; this is its last grey state in
            // this coroutine.
            yield return new WaitForSeconds(1.360f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_Grey;

            yield return new WaitForSeconds(1.006f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(0.277f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            // As in _DarkeningCoroutine, this dark state lasts one frame before dot_1 turns light.
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(UnityEngine.Random.Range(0.412f, 0.479f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            // dot_1 stays light through this 1.480-second wait and the loop's first 0.22-second
            // wait.
            yield return new WaitForSeconds(1.480f);
            yield return null;

            // Starts at 1, so the loop runs seven passes, not eight: 7 × (0.22 + 0.2 to 1.711)
            // gives a dark hold of about 2.9 to 13.5 seconds. Every pass sets the same dark
            // colors, so only the first changes anything.
            for (int i = 1; i < 8; i++)
            {
                yield return new WaitForSeconds(0.220f);
                yield return null;
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 1.711f));
                yield return null;
            }

            yield return new WaitForSeconds(1.868f);
            yield return null;
            // Fixed block of alternating states for both dots: light 1.342 seconds, dark 1.913,
            // light 1.111, dark 1.729.
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
            yield return new WaitForSeconds(1.342f);
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            yield return new WaitForSeconds(1.913f);
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
            yield return new WaitForSeconds(1.111f);
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(1.729f);
            yield return null;

            // Alternating single-dot flashes with random waits; this group of dot_0 light, dot_1
            // light, then a dark hold repeats three times, with holds of seven, two and two
            // passes.
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.175f, 1.876f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.510f, 1.521f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.220f);
            yield return null;

            // Seven passes again, the same hold range as the loop above, about 2.9 to 13.5
            // seconds.
            for (int i = 1; i < 8; i++)
            {
                yield return new WaitForSeconds(0.220f);
                yield return null;
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 1.711f));
                yield return null;
            }

            yield return new WaitForSeconds(0.220f);
            yield return null;

            // Both dots are already dark from the loop; this step adds a 0.878-second dark hold
            // before the next flash.
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(0.878f);
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.13f, 1.37f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
            yield return new WaitForSeconds(UnityEngine.Random.Range(1.550f, 0.072f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.220f);
            yield return null;

            // Starts at 1 and stops before 3, so only two passes run: a dark hold of about 0.84 (2
            // × 0.42) to 3.86 (2 × 1.931) seconds.
            for (int i = 1; i < 3; i++)
            {
                yield return new WaitForSeconds(0.220f);
                yield return null;
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 1.711f));
                yield return null;
            }

            // Light-dark block for both dots; a similar block follows each of the remaining loops,
            // with waits that differ by a few hundredths of a second.
            yield return new WaitForSeconds(0.720f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.193f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(1.700f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(1.868f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(1.342f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(1.913f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            // Shorter 0.2-second dark hold before the third group of single-dot flashes.
            yield return new WaitForSeconds(0.200f);
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            yield return new WaitForSeconds(UnityEngine.Random.Range(1.550f, 0.072f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
            yield return new WaitForSeconds(UnityEngine.Random.Range(1.515f, 0.731f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.220f);
            yield return null;

            // Two passes, the same short hold as the earlier two-pass loop.
            for (int i = 1; i < 3; i++)
            {
                yield return new WaitForSeconds(0.220f);
                yield return null;
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 1.711f));
                yield return null;
            }

            yield return new WaitForSeconds(0.720f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.193f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(1.700f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            // From here the waits (1.869, 1.111, 1.722) match the block after the final loop
            // exactly, so the last two blocks take equal fixed time.
            yield return new WaitForSeconds(1.869f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(1.111f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(1.722f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            // Another one-frame dark state before dot_1 turns light, mirroring the sequence after
            // the opening flicker.
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(UnityEngine.Random.Range(0.412f, 0.479f));
            yield return null;

            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.220f);
            yield return null;

            // Seven passes, the same hold as the first loop, about 2.9 to 13.5 seconds.
            for (int i = 1; i < 8; i++)
            {
                yield return new WaitForSeconds(0.220f);
                yield return null;
                dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 1.711f));
                yield return null;
            }

            // Repeats the previous block's states and fixed waits step for step.
            yield return new WaitForSeconds(0.720f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(0.193f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(1.700f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(1.869f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            yield return new WaitForSeconds(1.111f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;

            yield return new WaitForSeconds(1.722f);
            yield return null;
            dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
            dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;

            // Ends with both dots dark green, the same final state as _DarkeningCoroutine.
            yield break;
        }
    }
}
