/*
 * Shows and hides a pop-up card for one map element type, tracking its open state and the element
 * it describes. It keeps the map's popCardManager in step: hiding clears the manager's current
 * card and turns force-field info off, while showing sets that info from the element.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using TMPro;

namespace IFSCL.Programs
{
    public class PopCard : MonoBehaviour
    {

        public OpenCloseStatus openCloseStatus = OpenCloseStatus.Closed;
        public ElementTypes pType;
        public ReplikaFactoryElement linkedElement;

        public void Hide(){

            // Returning early when Closed or Closing keeps repeated Hide calls from touching the
            // manager again.
            if(openCloseStatus == OpenCloseStatus.Closed || openCloseStatus == OpenCloseStatus.Closing) return;

            MSG.AffDebugInfo("Hide PopCard: "+pType.ToString());

            gameObject.SetActive(false);
            openCloseStatus = OpenCloseStatus.Closed;

            if(linkedElement != null){
                linkedElement = null;
                ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.popCardManager.current = null;
            }
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.popCardManager.DisplayForceFieldInfo(false);
        }

        public void Show(ReplikaFactoryElement _element){

            // Show also returns while the status holds the enum's default value, so it opens only
            // from another state.
            if(openCloseStatus == OpenCloseStatus.Open || openCloseStatus == default(OpenCloseStatus)){
                return;
            }

            MSG.AffDebugInfo("Show PopCard: "+pType.ToString());

            linkedElement = _element;
            gameObject.SetActive(true);
            openCloseStatus = OpenCloseStatus.Open;

            // Force-field info shows only for elements with a ReplikaFactoryDestructibleLink whose
            // field is powered; otherwise it is turned off.
            if(linkedElement.GetComponent<ReplikaFactoryDestructibleLink>()!=null){

                ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.popCardManager.DisplayForceFieldInfo(linkedElement.GetComponent<ReplikaFactoryDestructibleLink>().forceFieldState == ForceFieldState.powered);
                
            }else{

                ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.popCardManager.DisplayForceFieldInfo(false);
            }
        }

        /// <summary>
        /// Unity calls OnValidate in the editor, so the object is renamed whenever pType changes.
        /// </summary>
        public void OnValidate(){ name = "popCard_" + pType.ToString(); }
    }
}
