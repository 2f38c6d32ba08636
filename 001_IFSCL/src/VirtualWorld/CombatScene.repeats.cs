/*
 * Maps three special combat-scene actions onto shared routines: reset and sync both run
 * SyncAfterBattle, and erase runs DoEffacer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using static IFSCL.Programs.PrgCombat;

namespace IFSCL.VirtualWorld
{
    public partial class CombatScene : MonoBehaviour
    {
        /// <summary>
        /// Changing SyncAfterBattle changes both RazSpecial and SyncSpecial.
        /// </summary>
        private void RazSpecial()
        {
            SyncAfterBattle();
        }
        private void EffacerSpecial()
        {
            DoEffacer();
        }
        private void SyncSpecial()
        {
            SyncAfterBattle();
        }
    }
}
