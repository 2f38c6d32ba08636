/*
 * Handles a switch-on event: take-from-reader events first clear the parent LecteurCircuit or
 * Lecteur, then a neural-headset item notifies scDerivateur, and the element is hidden if
 * Displayable or destroyed otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        /// <summary>
        /// Being async void, callers cannot await it, and the hide or destroy step runs only after
        /// SetItem finishes.
        /// </summary>
        private async void switchonEvent()
        {
         switch (interactiveEventType)
         {

             case InteractiveEventType.evTakeCircuitFromLecteur:
                 await GetComponentInParent<LecteurCircuit>().SetItem(null);
                 
                 break;


             case InteractiveEventType.evTakeCdFromLecteur:
             case InteractiveEventType.evTakeFdFromLecteur:
                 await GetComponentInParent<Lecteur>().SetItem(null);

                 break;
         }

         if (itemRef == InventoryItem.GetByName("neuralHeadset")) SupercalculateurLocManager.instance.scDerivateur.OnHeadsetTaken();
         // Displayable elements are only hidden, so their GameObject survives.
         if (GetComponent<Displayable>() != null) GetComponent<Displayable>().Hide();
         else Destroy(gameObject);
        }
   
    }
}
