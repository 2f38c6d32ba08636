/*
 * Runs a timed colour animation on the two dots of a DotPair as a step-by-step enumerator. Each
 * MoveNext call paints both dots, stores a WaitForSeconds in cus for Current to expose, and
 * records in cur which step runs next. The first step picks a branch from dot_1's colour: a grey
 * dot_1 gives a flicker whose pauses shorten, and any other colour gives alternation, six blinks
 * and a closing double flash. cuu carries the blink count across calls, and both branches end with
 * both dots dark green and a false return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public partial class DotPair : MonoBehaviour
    {
        private sealed partial class ud : IEnumerator<object>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Both Current forms return cus, the wait set by the last step that returned true; a
            /// step that returns false leaves the previous wait in place.
            /// </summary>
            object IEnumerator<object>.Current
            {
                get
                {
                    return this.cus;
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return this.cus;
                }
            }

            void IDisposable.Dispose()
            {
            }

            /// <summary>
            /// Restarting is refused, so cur and cuu only move forward through the sequence.
            /// </summary>
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Sets both dots in one call, so each state defines the whole pair and no colour from
            /// an earlier state carries over.
            /// </summary>
            private void SetColors(Color first, Color second)
            {
                this.cut.dot_0.color = first;
                this.cut.dot_1.color = second;
            }

            /// <summary>
            /// Shared by states 8 and 10. While fewer than six blinks are counted, it waits 0.5 s
            /// and goes to state 9 for another blink; otherwise it waits 6.5 to 10 s and goes to
            /// the closing flash in state 11.
            /// </summary>
            private bool WaitOrFinishBlinking()
            {
                if (this.cuu < 6)
                {
                    this.cus = new WaitForSeconds(0.5f);
                    this.cur = 9;
                    return true;
                }
                this.cus = new WaitForSeconds(Random.Range(6.5f, 10f));
                this.cur = 11;
                return true;
            }

            /// <summary>
            /// Each case first sets cur to -1, so once a step returns false, later calls fall to
            /// default and also return false.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                DotPair pair = this.cut;
                global::ColorParameterList colors = global::ColorParameterList.instance;
                switch (this.cur)
                {
                    case 0:
                        this.cur = -1;
                        pair.latelyScanned = false;
                        // dot_1 is read before SetColors overwrites it. Grey selects states 1 to
                        // 6; any other colour selects the path starting at state 7.
                        if (pair.dot_1.color == colors.monoscanDot_Grey)
                        {
                            SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_Grey);
                            this.cus = new WaitForSeconds(Random.Range(10.5f, 15.5f));
                            this.cur = 1;
                            return true;
                        }
                        SetColors(colors.monoscanDot_LightGreen, colors.monoscanDot_DarkGreen);
                        this.cus = new WaitForSeconds(Random.Range(1.5f, 3.5f));
                        this.cur = 7;
                        return true;
                    // States 1 to 5 switch dot_1 among light green, grey and dark green, with
                    // waits of 1, 0.8, 0.6, 0.5 and 0.4 s, so the flicker speeds up.
                    case 1:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_LightGreen, colors.monoscanDot_LightGreen);
                        this.cus = new WaitForSeconds(1f);
                        this.cur = 2;
                        return true;
                    case 2:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_Grey);
                        this.cus = new WaitForSeconds(0.8f);
                        this.cur = 3;
                        return true;
                    case 3:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_DarkGreen);
                        this.cus = new WaitForSeconds(0.6f);
                        this.cur = 4;
                        return true;
                    case 4:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_Grey);
                        this.cus = new WaitForSeconds(0.5f);
                        this.cur = 5;
                        return true;
                    case 5:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_DarkGreen);
                        this.cus = new WaitForSeconds(0.4f);
                        this.cur = 6;
                        return true;
                    // This state sets no new wait and ends the grey branch.
                    case 6:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_DarkGreen);
                        return false;
                    case 7:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_LightGreen);
                        this.cus = new WaitForSeconds(Random.Range(0.5f, 3f));
                        this.cur = 8;
                        return true;
                    case 8:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_LightGreen);
                        // cuu is reset here and raised in state 10, so states 9 and 10 run for cuu
                        // values 0 through 5: six blinks in all.
                        this.cuu = 0;
                        return WaitOrFinishBlinking();
                    // A blink keeps dot_1 light green for 0.5 s, then turns both dots dark before
                    // the count check.
                    case 9:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_LightGreen);
                        this.cus = new WaitForSeconds(0.5f);
                        this.cur = 10;
                        return true;
                    case 10:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_DarkGreen);
                        // cuu is incremented before the check, so after the sixth blink it reads 6
                        // and the sequence moves on to state 11.
                        this.cuu++;
                        return WaitOrFinishBlinking();
                    // States 11 to 13 flash both dots light, dark and light, with waits of 0.5,
                    // 0.5 and 1 s.
                    case 11:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_LightGreen, colors.monoscanDot_LightGreen);
                        this.cus = new WaitForSeconds(0.5f);
                        this.cur = 12;
                        return true;
                    case 12:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_DarkGreen);
                        this.cus = new WaitForSeconds(0.5f);
                        this.cur = 13;
                        return true;
                    case 13:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_LightGreen, colors.monoscanDot_LightGreen);
                        this.cus = new WaitForSeconds(1f);
                        this.cur = 14;
                        return true;
                    case 14:
                        this.cur = -1;
                        SetColors(colors.monoscanDot_DarkGreen, colors.monoscanDot_DarkGreen);
                        return false;
                    // Reached when cur is -1 after completion, or holds any value outside 0 to 14.
                    default:
                        return false;
                }
            }
        }
    }
}
