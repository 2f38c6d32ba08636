/*
 * Runs a coroutine that, while the object stays active, calls RemoveHealthStab on every fighter
 * with destabilized health and remaining units, then waits 1773 seconds; a fighter whose units run
 * out has destabilization stopped, its scanner notified if inside one, and is marked lost.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class TowerAttack: MonoBehaviour
    {
    #region Methodes/Co-Routines
        private IEnumerator HealthDestabilizationLoop()
        {
            // The condition is rechecked only after each wait, so deactivation ends the loop on
            // the next pass.
            while(gameObject.activeSelf)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if(lg.dnaProtocols.destabilizedHealth)
                    {
                        // Fighters holding no units are skipped, so they are never drained
                        // here.
                        if (lg.dnaProtocols.stabilizedHealthQuantity > 0)
                        {
                            lg.dnaProtocols.RemoveHealthStab();

                            // Rechecked after removal, since the removal may have taken the
                            // quantity to zero or below.
                            if(lg.dnaProtocols.stabilizedHealthQuantity <= 0)
                            {
                                lg.dnaProtocols.StopHealthDestabilization();
                                if(lg.IsInScanner())
                                {
                                    // The scanner is found by the fighter's character and told
                                    // before the fighter is marked lost.
                                    Scanner.GetScannerByName(lg.character).OnLwInsideDies();
                                }

                                lg.SetAsLost(false);
                            }
                        }
                    }
                }

                yield return new WaitForSeconds(1773f);
            }
        }
        #endregion
    }
}
