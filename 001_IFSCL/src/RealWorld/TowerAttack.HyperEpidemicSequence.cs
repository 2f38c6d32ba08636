/*
 * Coroutine that drains stabilized health every seven seconds while the game object is active,
 * from each warrior whose health is destabilized; a warrior whose stock hits zero stops
 * destabilizing, frees any scanner holding it, and is marked lost.
 */
using DG.Tweening;
using IFSCL.VirtualWorld;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class TowerAttack : MonoBehaviour
    {
        IEnumerator HyperEpidemicSequence()
        {
            while (gameObject.activeSelf)
            {
                foreach (LyokoGuerrier lw in LyokoGuerrier.listeLG)
                {
                    // The positive-quantity check stops warriors already at zero being drained or
                    // lost again.
                    if (lw.dnaProtocols.destabilizedHealth && (lw.dnaProtocols.stabilizedHealthQuantity > 0))
                    {
                        lw.dnaProtocols.RemoveHealthStab();

                        // Checked after removal, so loss runs on the emptying tick.
                        if (lw.dnaProtocols.stabilizedHealthQuantity <= 0)
                        {
                            lw.dnaProtocols.StopHealthDestabilization();
                            if (lw.IsInScanner())
                            {
                                Scanner scanner = Scanner.GetScannerByName(lw.character);
                                scanner.OnLwInsideDies();
                            }

                            lw.SetAsLost(true);
                        }
                    }
                }

                // Waits between ticks.
                yield return new WaitForSeconds(7);
            }
        }
    }
}
