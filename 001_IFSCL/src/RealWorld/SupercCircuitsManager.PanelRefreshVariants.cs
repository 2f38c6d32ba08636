using System;
using UnityEngine;

#pragma warning disable 0162
#pragma warning disable 4014

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        private async void PrepareAndApplyCircuits()
        {
            // The array reference is read once here. If the field is reassigned during an await,
            // the loop keeps walking the old array, though changes to its elements stay visible. A
            // null field throws here, before any panel is touched.
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 0;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                // A panel with no current circuit is passed over without any call, and the loop
                // moves on.
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_1();
                    // The index only advances after this await finishes, so panel 1 never starts
                    // before panel 0's update has completed. Any exception here escapes the async
                    // void method rather than reaching the caller.
                    await lecteurCircuit.__BB_OBFUSCATOR_11(lecteurCircuit.currentCircuit, true);
                }
                int num = i;
                i = num + 1;
            }
            // Clearing the local has no effect on the circuitsPanels field itself.
            circuitsPanels = null;
            this.__BB_OBFUSCATOR_1();
        }

        private async void RepairAndSyncCircuits()
        {
            LecteurCircuit[] circuitsPanels2 = this.circuitsPanels;
            int i = 0;
            while (i < circuitsPanels2.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels2[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.RepairInstance();
                    await lecteurCircuit.__BB_OBFUSCATOR_37(lecteurCircuit.currentCircuit, true);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels2 = null;
            this.UpdateCircuits();
        }

        /// <summary>
        /// Starting at 1 skips the panel at index 0 entirely. With an array of length 1, the loop
        /// body never runs and only UpdateCircuits happens.
        /// </summary>
        private async void ResetAndReloadCircuits()
        {
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_14();
                    await lecteurCircuit.SetItem(lecteurCircuit.currentCircuit, true);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels = null;
            this.UpdateCircuits();
        }

        private async void RepairAndRefreshCircuits()
        {
            LecteurCircuit[] circuitsPanels2 = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels2.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels2[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.RepairInstance();
                    await lecteurCircuit.__BB_OBFUSCATOR_49(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels2 = null;
            this.__BB_OBFUSCATOR_86();
        }

        private async void RepairAndRefreshAllCircuits()
        {
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 0;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.RepairInstance();
                    await lecteurCircuit.__BB_OBFUSCATOR_49(lecteurCircuit.currentCircuit, true);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels = null;
            this.__BB_OBFUSCATOR_1();
        }

        private async void RepairAndRestoreCircuits()
        {
            LecteurCircuit[] circuitsPanels2 = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels2.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels2[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.RepairInstance();
                    await lecteurCircuit.__BB_OBFUSCATOR_5(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels2 = null;
            this.__BB_OBFUSCATOR_1();
        }

        private async void PrepareAndApplyCircuitsQuietly()
        {
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 0;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_1();
                    await lecteurCircuit.__BB_OBFUSCATOR_11(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels = null;
            this.__BB_OBFUSCATOR_86();
        }

        private async void ResetAndRebuildCircuits()
        {
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_14();
                    await lecteurCircuit.__BB_OBFUSCATOR_59(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels = null;
            // Runs after the last awaited panel update, so it sees every visited panel already
            // updated.
            this.UpdateCircuits();
        }

        private async void PrepareAndReloadCircuits()
        {
            LecteurCircuit[] circuitsPanels2 = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels2.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels2[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_1();
                    await lecteurCircuit.SetItem(lecteurCircuit.currentCircuit, true);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels2 = null;
            this.__BB_OBFUSCATOR_86();
        }

        /// <summary>
        /// Visits all panels from index 0. Each circuit is repaired, then SetItem is awaited with
        /// false, followed by UpdateCircuits.
        /// </summary>
        private async void RepairAndReloadCircuits()
        {
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 0;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.RepairInstance();
                    await lecteurCircuit.SetItem(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels = null;
            this.UpdateCircuits();
        }

        private async void RepairAndDisplayCircuits()
        {
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 0;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.RepairInstance();
                    await lecteurCircuit.__BB_OBFUSCATOR_36(lecteurCircuit.currentCircuit, true);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels = null;
            this.__BB_OBFUSCATOR_86();
        }

        private async void PrepareAndDisplayCircuits()
        {
            LecteurCircuit[] circuitsPanels2 = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels2.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels2[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_1();
                    await lecteurCircuit.__BB_OBFUSCATOR_36(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels2 = null;
            this.__BB_OBFUSCATOR_86();
        }

        private async void PrepareAndRefreshCircuits()
        {
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_1();
                    await lecteurCircuit.__BB_OBFUSCATOR_49(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels = null;
            this.__BB_OBFUSCATOR_10();
        }

        private async void ResetAndRebuildRemainingCircuits()
        {
            LecteurCircuit[] circuitsPanels2 = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels2.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels2[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_14();
                    await lecteurCircuit.__BB_OBFUSCATOR_59(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels2 = null;
            this.__BB_OBFUSCATOR_1();
        }

        private async void RepairAndDisplayRemainingCircuits()
        {
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.RepairInstance();
                    await lecteurCircuit.__BB_OBFUSCATOR_36(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels = null;
            this.__BB_OBFUSCATOR_10();
        }

        private async void PrepareAndSyncCircuits()
        {
            LecteurCircuit[] circuitsPanels2 = this.circuitsPanels;
            int i = 0;
            while (i < circuitsPanels2.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels2[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_1();
                    await lecteurCircuit.__BB_OBFUSCATOR_37(lecteurCircuit.currentCircuit, false);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels2 = null;
            this.__BB_OBFUSCATOR_1();
        }

        private async void ResetAndLoadCircuits()
        {
            LecteurCircuit[] circuitsPanels = this.circuitsPanels;
            int i = 1;
            while (i < circuitsPanels.Length)
            {
                LecteurCircuit lecteurCircuit = circuitsPanels[i];
                if (lecteurCircuit.currentCircuit != null)
                {
                    lecteurCircuit.currentCircuit.__BB_OBFUSCATOR_14();
                    await lecteurCircuit.__BB_OBFUSCATOR_46(lecteurCircuit.currentCircuit, true);
                }
                int num = i;
                i = num + 1;
            }
            circuitsPanels = null;
            // As in every variant, this final step is reached only if all awaited panel calls
            // completed without throwing.
            this.__BB_OBFUSCATOR_10();
        }
    }
}
