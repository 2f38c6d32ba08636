/*
 * Handles a device that charges a headset item. OnInteraction branches on the hook's event type:
 * putting spawns the possessed headset under spawnContainer, removes it from the inventory and
 * starts the Derivate coroutine, which moves battery energy into the headset until it reaches 30
 * or the battery is depleted. The active state of highlight doubles as the "charging" flag. The
 * hook's event type flips between put and take; OnHeadsetTaken and OnUseHeadsetConfirm both set it
 * back to put.
 */
using DG.Tweening;
using IFSCL.RealWorld.Inventory;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;


namespace IFSCL.RealWorld
{
    public class ScDerivateur : MonoBehaviour
    {
        public Transform spawnContainer;
        public GameObject highlight;

        public AudioSource chargingLoopSource;
        public AudioClip derivatorStartsClip;
        public AudioClip derivatorEndsClip;

        public GameObject spawnedItem;

        /// <summary>
        /// Blocks a second put while the async spawn is still pending. It is set before
        /// SpawnContent and cleared in that call's callback.
        /// </summary>
        private bool isSpawningHeadset;

        public InteractiveElement interactHook;

        public void Start()
        {
            this.highlight.SetActive(false);
        }

        /// <summary>
        /// Polls the spawn task once per millisecond delay instead of awaiting it directly, then
        /// stores the result. Being async void, the caller cannot await it, so completion is
        /// signalled only through callback.
        /// </summary>
        public async void SpawnContent(InventoryItemInstance _item, UnityAction callback)
        {
            Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, spawnContainer.transform, true, 0.5f);
            while (!spawnTask.IsCompleted)
            {
                await Task.Delay(1);
            }
            spawnedItem = spawnTask.Result;
            callback?.Invoke();
            return;
        }

        public void OnInteraction(InteractiveElement ie)
        {
            switch (ie.interactiveEventType)
            {
                case InteractiveEventType.evDerivatorPutHeadset:

                    if (isSpawningHeadset) break;

                    if (InventoryManager.IsItemInstancePossessed("neuralHeadset"))
                    {
                        isSpawningHeadset = true;
                        // The callback runs only once the item object exists. It then removes the
                        // inventory copy, starts charging and switches the hook to the take event.
                        SpawnContent(InventoryManager.GetPossessedInstance("neuralHeadset"), () => 
                        {
                            isSpawningHeadset = false;
                            InventoryManager.RemoveAnyItem(InventoryItem.GetByName("neuralHeadset"), false);                     
                            StartCoroutine(Derivate());
                            interactHook.interactiveEventType = InteractiveEventType.evDerivatorTakeHeadset;
                            NuclearDisplay.UpdateAll();
                        });
                    }
                    else
                    {
                        BubbleThoughtManager.Call(BubbleT.birdIntegAstrid, "Lyoko.Ressources.MonitoringOTV", "");                   
                    }

                    break;

                case InteractiveEventType.evDerivatorTakeHeadset:

                    // Taking is ignored while charging. Otherwise the click is handed to the
                    // spawned item's own InteractiveElement.
                    if(highlight.activeSelf == false)
                    {
                        spawnedItem.GetComponent<InteractiveElement>().OnClick();
                    }

                    break;

                case InteractiveEventType.evDerivatorDisplay:

                    // Picks one of three bubbles depending on state: charging, no spawned item, or
                    // an item present and idle.
                    if(IsDerivating())
                    {
                        BubbleThoughtManager.Call(BubbleT.nuitUrssaf, "", "");  
                    }
                    else if(spawnedItem == null)
                    {
                        BubbleThoughtManager.Call(BubbleT.nuitChlore, "", "");
                    }
                    else
                    {
                        BubbleThoughtManager.Call(BubbleT.nuitMaitre, "", "");
                    }

                    break;

            }
        }

        public void OnHeadsetTaken()
        {
            interactHook.interactiveEventType = InteractiveEventType.evDerivatorPutHeadset;
            NuclearDisplay.UpdateAll();
        }

        public void OnUseHeadsetConfirm()
        {
            interactHook.interactiveEventType = InteractiveEventType.evDerivatorPutHeadset;         
            // Destroying at once makes spawnedItem compare equal to null, so the display case
            // reports the empty state straight afterwards.
            DestroyImmediate(spawnedItem, false);
            NuclearDisplay.UpdateAll();
        }

        public bool IsDerivating()
        {
            return highlight.activeSelf;
        }


        /// <summary>
        /// Shows highlight so IsDerivating reads true for the whole run, and fades the charging
        /// loop in from silence over one second.
        /// </summary>
        public IEnumerator Derivate()
        {
            highlight.SetActive(true);

            SupercalculateurLocManager.instance.audioSources.audioStep.PlayOneShot(this.derivatorStartsClip);
            chargingLoopSource.volume = 0f;
            chargingLoopSource.Play();
            chargingLoopSource.DOFade(1, 1);

            int i = 0;
            // Example: starting at 5 energy, and if each take yields the full 10, energy goes 5,
            // 15, 25, 35 with a two-second wait after each step. The loop then exits because 35 is
            // at least 30.
            while (CasqueNeuronal.GetEnergyValue() < 30 && !SupercalculateurLocManager.instance.scBattery.IsBatteryDepleted())
            {
                CasqueNeuronal.AddEnergy(ScBattery.TakeBatteryEnergy(10));
                i++;

                if (i > 10) { 
                    
                    Debug.LogError("Error On Derivate Loop");
                    chargingLoopSource.Stop();

                    continue; 
                }

                yield return new WaitForSeconds(2.00f);
            }

            // The objective is completed only when the target was reached, not when the battery
            // ran out first.
            if (CasqueNeuronal.GetEnergyValue() >= 30) { GameObjectiveList.CompleteAnObjective(GameObjective.DerivateEnergyArchXanathor, true); }
            
            highlight.SetActive(false);

            SupercalculateurLocManager.instance.audioSources.audioStep.PlayOneShot(this.derivatorEndsClip);
            // Fades the loop out over half a second and stops it only once that fade completes.
            chargingLoopSource.DOFade(0, 0.5f).OnComplete(delegate { chargingLoopSource.Stop(); });

            Debug.Log("derivaton interrupted");
        }
    }
}
