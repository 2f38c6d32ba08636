// Plain members of InterfaceBoutonsHaut (fields, Awake, OnBoot, MajNames: what the rest of the game calls),
// moved out of InterfaceBoutonsHaut.cs, whose relay methods send button messages UpperButton does not have
// (out of the build).
using UnityEngine;
using System.Collections.Generic;

namespace IFSCL
{
   /// <summary>
   /// Top button bar of the interface. The bar starts hidden and takes no clicks. Every handler
   /// that relays a state to the buttons first checks that VarG.fkeys is loaded.
   /// </summary>
   public  class InterfaceBoutonsHaut : MonoBehaviour
   {

      /// <summary>
      /// Filled from outside this class. Entries may be null or destroyed objects, so every loop
      /// skips them instead of failing on them.
      /// </summary>
      public List<UpperButton> buttons = new List<UpperButton>();

       /// <summary>
       /// This is public, but Awake replaces any value assigned from outside. The CanvasGroup must
       /// sit on the same GameObject, or the first alpha write throws.
       /// </summary>
       public CanvasGroup canvasGroup;

       /// <summary>
       /// Hides the bar and stops it taking clicks before the first frame. Boot code can then show
       /// it with one of the EtatNormal methods.
       /// </summary>
       private void Awake()
       {
        

           // GetComponent returns null when no CanvasGroup is attached, and the next line would
           // then throw.
           canvasGroup = GetComponent<CanvasGroup>();
           canvasGroup.alpha = 0;
           canvasGroup.blocksRaycasts = false;
       }

       /// <summary>
       /// Puts the bar back into the same hidden, non-clickable state that Awake sets. A reboot can
       /// then start from a known state without reloading the object.
       /// </summary>
       public void  OnBoot()
        {
            canvasGroup.alpha = 0;
             canvasGroup.blocksRaycasts = false;
        }
 
       /// <summary>
       /// Refreshes every button label. Labels depend on VarG.fkeys, so a call made before it is
       /// set only logs a warning. The refresh is not retried later, so the caller must call this
       /// again once fkeys exists.
       /// </summary>
       public void MajNames()
       {
           // This guard, repeated in every relay method below, drops the whole call rather than
           // updating some buttons and not others.
           if (VarG.fkeys== null)
           {
               Debug.LogWarning("VarG.fkeys still NULL, majnames called too soon");
               return;
           }

           foreach (var b in buttons)
           {
               // A Unity null check here also catches buttons whose GameObject has been destroyed
               // but whose entry is still in the list.
               if (b != null) b.UpdateName();
           }
       }
   }
}
