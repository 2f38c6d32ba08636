/*
 * Spawns a clothing inventory item at this object's transform once the game has fully loaded, then
 * removes the placeholder template. Objects flagged as cloth containers skip the spawn.
 */
using System.Threading.Tasks;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class InteractiveElement_Cloth : InteractiveGeneric
    {
        public GameObject template;
        public CostumeType costumeType = CostumeType.NONE;
        public StoryConstantType constantType;
        public bool isClothContainer;

        bool IsPrefabInstance() => gameObject.scene.name != null;


        public override void Start()
        {
            Debug.Log("InteractiveElementCloth - Start "+itemRef.nom);
            base.Start();
            if(isClothContainer)return;
            SpawnDo();
        }

        /// <summary>
        /// As async void, it is not awaited by Start. It polls every millisecond until
        /// GamePreInit.fullyLoaded, reports and stops if no ScriptableItem has itemRef.nom, and
        /// destroys template only after the item has spawned.
        /// </summary>
        public async void SpawnDo()
        {
            Debug.Log("SpawnDoStart - "+itemRef.nom);
            while (!GamePreInit.fullyLoaded)
            {
                await Task.Delay(1);
            }
            Debug.Log("SpawnDoEnd - "+itemRef.nom);
            
            if (ScriptableItem.GetByName(itemRef.nom, true) == null)
            {
                MSG.AffCriticalInfo(itemRef.nom+" can't be found and so discared", null);
                return;
            }
                
            await InventoryManager.SpawnItemAt(InventoryItem.GetByName(itemRef.nom),false,transform,false,1f);
            
            Destroy(template);
            template = null;
        }
        
        public void SetInsideCDP()
        {

        }

        [JetBrains.Annotations.UsedImplicitlyAttribute]
        public bool IsInCDP()
        {
            // The match ignores case, e.g. a parent named Container counts; an object with no
            // parent is never in one.
            if (transform.parent != null && transform.parent.name.ToLower() == "container") return true;

            return false;
        }
    }
}
