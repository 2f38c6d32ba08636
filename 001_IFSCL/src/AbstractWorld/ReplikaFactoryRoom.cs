/*
 * Controls whether a room's plan is hidden. Crypting shows hidePlane and crypts the main element's
 * sprites, and uncrypting reverses both and clears planCrypted. Init sets the starting state from
 * the door and the startup flag, and OnDoorLocked and OnDoorUnlocked re-run that choice later. The
 * room also names its GameObject after its main element and can point every XANA guide inside it
 * at a target.
 */
using Beebyte.Obfuscator;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class ReplikaFactoryLevel : MonoBehaviour
    {
        public int level;
    }
    public class ReplikaFactoryRoom : MonoBehaviour
    {
        
        public int level;
        public ReplikaFactoryElement mainElement;
        public ReplikaFactoryDoor door;

        public GameObject hidePlane;
        public MeshRenderer[] bounds;

        public bool planCrypted;

        public void UpdateName()
        {
            OnValidate();
        }


        [Skip]
        public bool IsLocked()
        {
            return door != null && door.IsLocked();
        }




        [Skip]
        private void CryptPlan()
        {
            // Without a hidePlane the plan cannot be hidden, so this falls back to uncrypting and
            // planCrypted stays false.
            if (hidePlane != null)
            {
                planCrypted = true;
                hidePlane.gameObject.SetActive(true);
                if (mainElement != null) mainElement.CryptSprites();
            }
            else
            {
                planCrypted = false;
                if (mainElement != null) mainElement.UnCryptSprites();
            }
        }




        [Skip]
        public void Init()
        {
            if (door != null) CryptPlan();
            // A HoloTheque room is uncrypted right after the door-based crypt unless
            // cryptTerminalOnStartup is set.
            if (mainElement != null && mainElement.elementType == ElementTypes.RK_HoloTheque && !ReplikaFactoryAsset.cryptTerminalOnStartup )
                UnCryptPlan();
        }


        [Skip]
        public void OnDoorLocked()
        {
            // Crypts in every case except a HoloTheque main element while cryptTerminalOnStartup
            // is false, and a room with no main element is crypted.
            if (mainElement == null || mainElement.elementType != ElementTypes.RK_HoloTheque || mainElement.elementType == ElementTypes.RK_HoloTheque && ReplikaFactoryAsset.cryptTerminalOnStartup) CryptPlan();
        }


        [Skip]
        public void OnDoorUnlocked()
        {
            UnCryptPlan();
        }

        [Skip]
        public void OrderMonstersInsideToAttack(ReplikaGuide _target)
        {
            foreach (var guide in ReplikaGuide.liste)
            {
                // Only XANA guides whose currentRoom is this room are retargeted.
                if (guide.currentRoom == this && guide.camp == Camp.XANA )
                {
                    Debug.Log("order " + guide.nom + " to target " + _target.name);
                    guide.SetObjectif(_target);
                }
            }
        }    


        [Skip]
        private void OnValidate()
        {
            if (mainElement != null)
                name = "RFR_" + mainElement.elementType.ToString().Replace("RK_", "");
            else
                name = "RFR_Empty";

        }


        [Skip]
        private void UnCryptPlan()
        {
            planCrypted = false;
            if (hidePlane) hidePlane.gameObject.SetActive(false);
            if (mainElement != null) mainElement.UnCryptSprites();
        }
    }
}
