/*
 * Each private async handler removes a takeable item from the scene in a fixed order. First it
 * checks interactiveEventType and, on a match, awaits a call with a null item on the
 * LecteurCircuit or Lecteur component found in a parent. Next it compares itemRef with an
 * InventoryItem looked up by a string and, if they are equal, calls a method on the scDerivateur
 * of the SupercalculateurLocManager singleton. Last, it either calls a method on the Displayable
 * component of the same GameObject or, when there is none, destroys the GameObject. All handlers
 * read only the shared fields interactiveEventType and itemRef.
 */
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <inheritdoc />
    /// <summary>
    /// Objet interactible. Donne le pouvoir à un élément de la scène de réagir à un clic utilisateur.
    /// </summary>
    public partial class InteractiveElement : MonoBehaviour
    {
        /// <summary>
        /// Because this is async void, callers cannot await it or catch its exceptions, and the
        /// steps after an await run in a continuation once the reader call completes. For example,
        /// with interactiveEventType cast from -101, the LecteurCircuit call runs and the Lecteur
        /// branch is skipped, since -101 is neither -88 nor -85.
        /// </summary>
        private async void TakeSkidbladnirItem()
        {
            if (interactiveEventType == (InteractiveEventType)(-101))
            {
                // GetComponentInParent searches this GameObject and its ancestors, so a matching
                // event type needs a LecteurCircuit in that hierarchy for this call to succeed.
                await transform.GetComponentInParent<LecteurCircuit>().__BB_OBFUSCATOR_36(null, true);
            }
            if (interactiveEventType == (InteractiveEventType)(-88) || interactiveEventType == (InteractiveEventType)(-85))
            {
                await transform.GetComponentInParent<Lecteur>().__BB_OBFUSCATOR_5(null, true);
            }
            // The lookup runs again on every call, and the notification fires only when the
            // lookup's result equals itemRef under ==.
            if (itemRef == InventoryItem.__BB_OBFUSCATOR_23("skidbladnir"))
            {
                SupercalculateurLocManager.instance.scDerivateur.__BB_OBFUSCATOR_26();
            }
            // Removal happens only after the awaited reader call completes, so until then the
            // object stays in the scene.
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().__BB_OBFUSCATOR_38();
            }
            else
            {
                // Unity defers Destroy to the end of the current frame, so code that runs later in
                // this frame still finds the object.
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// This handler follows the same steps as TakeSkidbladnirItem, but it passes false to the
        /// LecteurCircuit call and clears the Lecteur with SetItem(null).
        /// </summary>
        private async void TakeLeftShiftItem()
        {
            if (interactiveEventType == (InteractiveEventType)(-111))
            {
                await transform.GetComponentInParent<LecteurCircuit>().__BB_OBFUSCATOR_11(null, false);
            }
            if (interactiveEventType == (InteractiveEventType)(-99) || interactiveEventType == (InteractiveEventType)(-114))
            {
                // Of the two reader branches, this is the only one that can run here, because -111
                // differs from both -99 and -114.
                await transform.GetComponentInParent<Lecteur>().SetItem(null);
            }
            if (itemRef == InventoryItem.__BB_OBFUSCATOR_23("LeftShift"))
            {
                SupercalculateurLocManager.instance.scDerivateur.__BB_OBFUSCATOR_23();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().__BB_OBFUSCATOR_61();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Here the LecteurCircuit call gets true and the Lecteur call gets false, which reverses
        /// the flags used in TakeSkidbladnirItem.
        /// </summary>
        private async void TakeEjectItem()
        {
            if (interactiveEventType == (InteractiveEventType)(-111))
            {
                await transform.GetComponentInParent<LecteurCircuit>().__BB_OBFUSCATOR_59(null, true);
            }
            if (interactiveEventType == (InteractiveEventType)(-60) || interactiveEventType == (InteractiveEventType)106)
            {
                await transform.GetComponentInParent<Lecteur>().__BB_OBFUSCATOR_5(null, false);
            }
            if (itemRef == InventoryItem.__BB_OBFUSCATOR_23("eject"))
            {
                SupercalculateurLocManager.instance.scDerivateur.__BB_OBFUSCATOR_30();
            }
            if (GetComponent<Displayable>() != null)
            {
                // Hiding leaves the GameObject in the scene, whereas the else branch removes it.
                GetComponent<Displayable>().Hide();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Besides the cast from -3, these checks compare against named enum members instead of
        /// cast literals.
        /// </summary>
        private async void TakeDebugUtility()
        {
            if (interactiveEventType == InteractiveEventType.evScBatteryTake)
            {
                await transform.GetComponentInParent<LecteurCircuit>().__BB_OBFUSCATOR_4(null, false);
            }
            if (interactiveEventType == (InteractiveEventType)(-3) || interactiveEventType == InteractiveEventType.evTakeCdFromLecteur)
            {
                await transform.GetComponentInParent<Lecteur>().SetItem(null);
            }
            if (itemRef == InventoryItem.__BB_OBFUSCATOR_38("not for programming, only for debugging installed or used programs"))
            {
                SupercalculateurLocManager.instance.scDerivateur.__BB_OBFUSCATOR_12();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().__BB_OBFUSCATOR_21();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Both reader branches in this handler clear the slot with SetItem(null) rather than a
        /// two-argument call.
        /// </summary>
        private async void TakeLocationItem()
        {
            if (interactiveEventType == (InteractiveEventType)(-19))
            {
                await transform.GetComponentInParent<LecteurCircuit>().SetItem(null);
            }
            if (interactiveEventType == (InteractiveEventType)98 || interactiveEventType == (InteractiveEventType)104)
            {
                await transform.GetComponentInParent<Lecteur>().SetItem(null);
            }
            if (itemRef == InventoryItem.__BB_OBFUSCATOR_36("location is NONE"))
            {
                SupercalculateurLocManager.instance.scDerivateur.__BB_OBFUSCATOR_30();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().Hide();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// The Lecteur branch passes navigateItemInMenu: true, and TakeScenesItem and
        /// TakeShopFileItem do the same.
        /// </summary>
        private async void TakeIceItem()
        {
            if (interactiveEventType == InteractiveEventType.scannerCommandBox)
            {
                await transform.GetComponentInParent<LecteurCircuit>().__BB_OBFUSCATOR_5(null, false);
            }
            if (interactiveEventType == (InteractiveEventType)(-106) || interactiveEventType == (InteractiveEventType)90)
            {
                // The named argument is the only difference from the plain SetItem(null) calls
                // made in the other handlers.
                await transform.GetComponentInParent<Lecteur>().SetItem(null, navigateItemInMenu: true);
            }
            if (itemRef == InventoryItem.__BB_OBFUSCATOR_23("ice"))
            {
                SupercalculateurLocManager.instance.scDerivateur.__BB_OBFUSCATOR_12();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().__BB_OBFUSCATOR_89();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// This handler pairs a LecteurCircuit call with false and a Lecteur SetItem that navigates
        /// the menu, and a match triggers the same scDerivateur method as TakeSkidbladnirItem.
        /// </summary>
        private async void TakeScenesItem()
        {
            if (interactiveEventType == (InteractiveEventType)(-11))
            {
                await transform.GetComponentInParent<LecteurCircuit>().__BB_OBFUSCATOR_59(null, false);
            }
            if (interactiveEventType == (InteractiveEventType)(-56) || interactiveEventType == (InteractiveEventType)126)
            {
                await transform.GetComponentInParent<Lecteur>().SetItem(null, navigateItemInMenu: true);
            }
            if (itemRef == InventoryItem.__BB_OBFUSCATOR_36("Scenes/"))
            {
                SupercalculateurLocManager.instance.scDerivateur.__BB_OBFUSCATOR_26();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().__BB_OBFUSCATOR_98();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        private async void TakeShopFileItem()
        {
            if (interactiveEventType == (InteractiveEventType)(-37))
            {
                await transform.GetComponentInParent<LecteurCircuit>().__BB_OBFUSCATOR_36(null, false);
            }
            if (interactiveEventType == (InteractiveEventType)(-117) || interactiveEventType == (InteractiveEventType)(-42))
            {
                await transform.GetComponentInParent<Lecteur>().SetItem(null, navigateItemInMenu: true);
            }
            // The whole string, trailing space included, is the lookup key, so it must match the
            // registered name exactly.
            if (itemRef == InventoryItem.__BB_OBFUSCATOR_23("Task_LOAD - ShopFile COMPLETE: "))
            {
                SupercalculateurLocManager.instance.scDerivateur.__BB_OBFUSCATOR_23();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().Hide();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Both reader branches use SetItem(null), and the event type is checked against 121 for
        /// the circuit and -71 or -37 for the reader.
        /// </summary>
        private async void TakeCarthageItem()
        {
            if (interactiveEventType == (InteractiveEventType)121)
            {
                await transform.GetComponentInParent<LecteurCircuit>().SetItem(null);
            }
            if (interactiveEventType == (InteractiveEventType)(-71) || interactiveEventType == (InteractiveEventType)(-37))
            {
                await transform.GetComponentInParent<Lecteur>().SetItem(null);
            }
            if (itemRef == InventoryItem.__BB_OBFUSCATOR_38("carthage"))
            {
                SupercalculateurLocManager.instance.scDerivateur.__BB_OBFUSCATOR_30();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().__BB_OBFUSCATOR_61();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        // Casque de Jérémie
        private async void TakeHeadset()
        {
            // This is the only handler whose scDerivateur notification is a named method,
            // OnHeadsetTaken; all its other steps follow the same pattern.
            if (interactiveEventType == InteractiveEventType.doorNotDisturbThem)
            {
                await transform.GetComponentInParent<LecteurCircuit>().SetItem(null);
            }
            if (interactiveEventType == (InteractiveEventType)(-25) || interactiveEventType == InteractiveEventType.evOpenInventory_Fd)
            {
                await transform.GetComponentInParent<Lecteur>().__BB_OBFUSCATOR_4(null, false);
            }
            // Unlike the other handlers, this lookup calls GetByName directly, with the literal "
            // - " as its key.
            if (itemRef == InventoryItem.GetByName(" - "))
            {
                SupercalculateurLocManager.instance.scDerivateur.OnHeadsetTaken();
            }
            // As elsewhere, the Displayable is fetched twice, once to test for it and once to call
            // its method.
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().__BB_OBFUSCATOR_21();
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}
