using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace IFSCL.UI
{
	/*this is the script that stores the information about each city/map that appears in the Fast Travel wheel*/
    public class FastTravelTarget : MonoBehaviour
    {
      
      public LocationProperty location;
      public TextMeshProUGUI destinationNameTXT;
      public Image circle;
      public Image visual;
      public GameObject btn;

      public DestinationWheel link;
      
      public void OnPointerEnter()
      {
         visual.color = Color.white;
            circle.color = link.highlightColor;
            destinationNameTXT.color = link.highlightTXTColor;

         link.OnDestinationEnter(this);
      }

      public void OnPointerExit()
      {
         // The selected entry keeps its highlight after the pointer leaves; other entries return
         // to the wheel's base colours.
         if (link.selectedTarget != this)
         {
            ResetColor();
         }
         
         link.OnDestinationExit(this);
      }

      public void OnPointerClick()
      {
         link.OnDestinationClicked(this);
      }

      private void Awake()
      {
         // Searches upward starting from the grandparent, so this entry must sit at least two
         // levels below the DestinationWheel; with fewer ancestors the parent lookup throws.
         link = transform.parent.parent.GetComponentInParent<DestinationWheel>();
      }

      // Start is called before the first frame update
      void Start()
      {
         destinationNameTXT.text = MSG.GetLocationTranslation(location);

      }

      public void ResetColor()
      {
         // Colours come from the wheel, so link must be set before this is called.
         visual.color = link.visualBaseColor;
         circle.color = link.baseColor;
         destinationNameTXT.color = link.baseTXTColor;
      }

      void OnValidate()
      {

         //verify if gameobject is not a prefab
         if (name != "ftTarget_Prefab" && transform.parent != null)
         {
            // Runs in the editor on every inspector change, so the object name follows the chosen
            // location; the prefab and root objects keep their names.
            name = "ftTarget_" + location;
            destinationNameTXT.text = MSG.GetLocationTranslation(location);

         }
         //rename GameObject in hierarchy to its city
      }
   }
}
