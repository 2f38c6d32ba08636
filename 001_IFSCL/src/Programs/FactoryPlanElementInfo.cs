/*
 * Shows a panel with the localized name and description of a chosen factory element, and hides it
 * for null, "nothing" or "cap" elements. Display caches the element and its destructible-link
 * component, if any. Update then rebuilds the title every frame from those caches, adding door
 * lock state or a destroyed, protected or working state. Hiding clears both caches, so Update
 * returns early.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using TMPro;

namespace IFSCL.Programs
{
    /// <summary>
    /// Display hologram info linked with layout
    /// </summary>
    public class FactoryPlanElementInfo : MonoBehaviour
    {
        #region Fields

        [SerializeField] private TextMeshProUGUI titleTXT;
        [SerializeField] private TextMeshProUGUI descrTXT;

        [SerializeField] private ReplikaFactoryElement elementCache;
        [SerializeField] private ReplikaFactoryDestructibleLink stateCache;

        #endregion

        #region Other Methods

        private string GetDescr()
        {
            // The sentence key is the element type's enum name plus "DESCR", e.g. DOOR gives
            // "DOORDESCR".
            return MSG.GetSentence(elementCache.elementType.ToString() + "DESCR");
        }

        #endregion

        #region Display Element

        /// <summary>
        /// Display(null) hides the panel and clears both caches.
        /// </summary>
        public void OnClickHide() //For no parameters call in UI event
        {
            Display(null);
        }
        
        public void Display(ReplikaFactoryElement rkElement)
        {
            if (rkElement == null || rkElement.elementType == ElementTypes.nothing || rkElement.elementType == ElementTypes.cap)
            {
                gameObject.SetActive(false);
                stateCache = null;
                elementCache = null;
            }
            else
            {
                gameObject.SetActive(true);
                elementCache = rkElement;
                titleTXT.text = rkElement.nomTraduit;
                descrTXT.text = GetDescr();                
                // stateCache is reset when the component is absent, so the previous element's
                // state never shows on this one.
                if (rkElement.GetComponent<ReplikaFactoryDestructibleLink>() != null)
                {
                    stateCache = rkElement.GetComponent<ReplikaFactoryDestructibleLink>();
                }
                else stateCache = null;
            }
        }

        #endregion

        #region Overrides

        public void Update()
        {
            if (elementCache == null)
            {
                return;
            }
            
            // A door that is not destroyed shows its lock state; a destroyed door falls through
            // and shows "stateDestroyed". Door elements must carry a ReplikaFactoryDoor component.
            if (elementCache.elementType == ElementTypes.DOOR
                && (stateCache == null || (stateCache != null && !stateCache.destroyed)))
            {
                if (elementCache.GetComponent<ReplikaFactoryDoor>().IsLocked())
                    titleTXT.text = elementCache.nomTraduit + " - " + MSG.GetWord("closed");
                else
                    titleTXT.text = elementCache.nomTraduit + " - " + MSG.GetWord("opened");
                return;
            }

            // Destroyed outranks the force field: only an intact element checks for a powered
            // field (protected) versus any other field state (working).
            if (stateCache != null)
            {
                if (stateCache.destroyed)
                    titleTXT.text = elementCache.nomTraduit + " - " + MSG.GetWord("stateDestroyed");
                else
                {
                    if (stateCache.forceFieldState == ForceFieldState.powered)
                        titleTXT.text = elementCache.nomTraduit + " - " + MSG.GetWord("stateProtected");
                    else titleTXT.text = elementCache.nomTraduit + " - " + MSG.GetWord("stateWorking");
                }
            }
            else
                titleTXT.text = elementCache.nomTraduit;
        }
        
        #endregion  
    }
}
