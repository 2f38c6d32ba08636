/*
 * Runs as a coroutine while the tower attack stays in ReplikaTranslateEnemies mode, refreshing the
 * Monoscan and Superscan energy blocks and managing the replika enemies this tower created. While
 * any of those enemies exist, it checks every 2 seconds and drops those that
 * ShouldRemoveReplikaEnemy selects. Once the list is empty, it waits 50 seconds and then generates
 * a new batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.RealWorld {
    public partial class TowerAttack : MonoBehaviour {
        #region Coroutines
            IEnumerator SynthoguchiPortKiller()
            {
                while(typeAttaque == TowerAttackType.ReplikaTranslateEnemies)
                {
                    ProgramsF.GetA_SC<PrgMonoscan>().UpdateEnergyzeBloc();
                    ProgramsF.GetA_SC<PrgSuperscan>().UpdateEnergyzeBloc();
                    if (replikaEnemiesCreatedByTower.Count > 0)
                    {
                        yield return new WaitForSeconds(2f);
                        replikaEnemiesCreatedByTower.RemoveAll(ShouldRemoveReplikaEnemy);
                        // Refreshes the scans again right after pruning, so they reflect the
                        // shorter list without waiting for the next pass.
                        ProgramsF.GetA_SC<PrgMonoscan>().UpdateEnergyzeBloc();
                        ProgramsF.GetA_SC<PrgSuperscan>().UpdateEnergyzeBloc();
                    }
                    else
                    {
                        yield return new WaitForSeconds(50f);
                        // The attack type can change during the 50-second wait, so it is checked
                        // again here; this keeps enemies from spawning after the mode has ended.
                        if(typeAttaque == TowerAttackType.ReplikaTranslateEnemies)
                            GenerateReplikaEnemies();
                    }
                }
            }
        #endregion
    }
}
