/*
 * Editor-time labelling of a teleport zone: OnValidate writes the destination name to the text
 * display and renames the GameObject to "TPZ_" plus that name without spaces.
 */
using UnityEngine;
using TMPro;

namespace IFSCL
{
    public class GeneralTpZone : MonoBehaviour
    {
        public OnZoneEvent ze;
        public string preciseDestination = "";
        public TextMeshPro destinationDisplay;

        /// <summary>
        /// A non-empty preciseDestination takes priority. Otherwise the first entry of
        /// ze.eventResults supplies the name: its stringValue when that is non-empty and its
        /// location is eventArgument, else the name of its location enum. In both cases "obj_" is
        /// stripped. For example, "obj_Lab A" gives the text "Lab A" and the name "TPZ_LabA". If
        /// neither source applies, nothing changes.
        /// </summary>
        void OnValidate()
        {
            if (preciseDestination != "")
            {
                destinationDisplay.text = preciseDestination;
                gameObject.name = "TPZ_" + preciseDestination.Replace(" ", "");
            }
            else if (ze.eventResults.Length != 0)
            {
                if (ze.eventResults[0].stringValue != "" && ze.eventResults[0].location == LocationProperty.eventArgument)
                {
                    destinationDisplay.text = ze.eventResults[0].stringValue.ToString().Replace("obj_", "");
                    gameObject.name = "TPZ_" + ze.eventResults[0].stringValue.ToString().Replace("obj_", "").Replace(" ", "");
                }
                else
                {
                    destinationDisplay.text = ze.eventResults[0].location.ToString().Replace("obj_", "");
                    gameObject.name = "TPZ_" + ze.eventResults[0].location.ToString().Replace("obj_", "").Replace(" ", "");
                }
            }
        }
    }
}
