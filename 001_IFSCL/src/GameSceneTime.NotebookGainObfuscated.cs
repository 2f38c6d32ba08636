/*
 * Five coroutines each wait a fixed number of seconds, then check two guards: that RAZ.restarting
 * is not set, and that the inventory does not already hold the given item instance. When both
 * pass, each hands an item built by an InventoryItem method to a method on the real-world gain
 * overlay. Each then sets the shared AddDelayNotebookCC field to null, whether or not the overlay
 * call ran.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL
{
    public partial class GameSceneTime : MonoBehaviour
    {
        public delegate void OnDelayActionDelegate();

        /// <summary>
        /// WaitForSeconds counts scaled time, so a time scale of zero holds the coroutine. A
        /// coroutine stopped during the wait never reaches the end, so it leaves AddDelayNotebookCC
        /// unchanged.
        /// </summary>
        private IEnumerator NotebookGainAfterDelay1()
        {
            yield return new WaitForSeconds(1338f);

            // If a restart is in progress or the instance is already possessed, the overlay call
            // is skipped.
            if (!RAZ.restarting && !IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed(""))
            {
                UI.RealWorldCanvas.instance.realGainOverlay.__BB_OBFUSCATOR_26(IFSCL.RealWorld.Inventory.InventoryItem.__BB_OBFUSCATOR_36(") n'est pas égales aux coordonnées Vmap ("), null, false, null, null, false);
            }

            AddDelayNotebookCC = null;
        }

        private IEnumerator NotebookGainAfterDelay2()
        {
            yield return new WaitForSeconds(1336f);
            if (!RAZ.restarting && !IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("GraphicsDeviceType"))
            {
                // Unlike the first coroutine, this one passes true as both the third and sixth
                // arguments.
                UI.RealWorldCanvas.instance.realGainOverlay.__BB_OBFUSCATOR_26(IFSCL.RealWorld.Inventory.InventoryItem.__BB_OBFUSCATOR_36(""), null, true, null, null, true);
            }
            AddDelayNotebookCC = null;
        }

        private IEnumerator NotebookGainAfterDelay3()
        {
            yield return new WaitForSeconds(961f);
            if (!RAZ.restarting && !IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("Trying to overwrite ones that are already awaken from loaded SaveGame"))
            {
                UI.RealWorldCanvas.instance.realGainOverlay.__BB_OBFUSCATOR_26(IFSCL.RealWorld.Inventory.InventoryItem.__BB_OBFUSCATOR_23("waitingForAttack To False"), null, false, null, null, false);
            }
            AddDelayNotebookCC = null;
        }

        private IEnumerator NotebookGainAfterDelay4()
        {
            yield return new WaitForSeconds(1185f);
            if (!RAZ.restarting && !IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("localisateurCRD"))
            {
                UI.RealWorldCanvas.instance.realGainOverlay.__BB_OBFUSCATOR_6(IFSCL.RealWorld.Inventory.InventoryItem.__BB_OBFUSCATOR_38(" getOutScanographe"), null, false, null, null, false);
            }
            AddDelayNotebookCC = null;
        }

        private IEnumerator NotebookGainAfterDelay5()
        {
            yield return new WaitForSeconds(1825f);
            if (!RAZ.restarting && !IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed(""))
            {
                // Third argument true with sixth false is a combination that only this coroutine
                // uses.
                UI.RealWorldCanvas.instance.realGainOverlay.__BB_OBFUSCATOR_12(IFSCL.RealWorld.Inventory.InventoryItem.__BB_OBFUSCATOR_36("sub"), null, true, null, null, false);
            }
            AddDelayNotebookCC = null;
        }
    }
}
