/*
 * Shows how many elements of one type exist in the factory and moves the camera through them one
 * at a time when OnClick runs. UpdateContent reads the counts from the factory asset and toggles
 * the visuals. OnClick steps a wrap-around index through the same list, switches the plan to the
 * element's level if needed, and then follows the element. Hex_X counters show no text.
 */
using IFSCL.AbstractWorld;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FactoryPlanElementCounter : MonoBehaviour
    {
        public Image icon;
        public GameObject bg, btn, outline;
        public Color baseColor, warningColor;
        public TextMeshProUGUI contentTXT;
        public ElementTypes e;
        public bool normalEnemiesCounter;
        public bool translatedEnemiesCounter;
        /// <summary>
        /// Index of the element last focused. It starts at -1 so the first click lands on index 0.
        /// </summary>
        public int lastIndexScroll = -1;

        public void OnClick()
        {
            // Counters flagged for enemies ignore clicks.
            if(normalEnemiesCounter || translatedEnemiesCounter)
            {
                return;
            }
            lastIndexScroll++;

            ReplikaFactoryPlan3D.instance.rtsCam.EndFollow();
            ReplikaFactoryElement[] elements = ReplikaFactoryAsset.instance.GetAllElementsOfType(e);
            if(elements.Length != 0)
            {
                // Wraps after the last element: with 3 elements the index goes 0, 1, 2, 0. This
                // also resets it if the list shrank between clicks.
                if(lastIndexScroll > elements.Length - 1)
                {
                    lastIndexScroll = 0;
                }
                ReplikaFactoryElement element = elements[lastIndexScroll];
                // Scrolls the plan only when the element is on a different level from the one
                // shown.
                if(ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.currentFactoryLevel != element.factoryLevel)
                {
                    ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.ScrollPlan(element.factoryLevel);
                }
                ReplikaFactoryPlan3D.instance.rtsCam.Follow(element.transform);
            }
        }

        public void UpdateContent()
        {
            int elementCount = 0;
            if(!normalEnemiesCounter && !translatedEnemiesCounter)
            {
                elementCount = ReplikaFactoryAsset.instance.GetAllElementsOfType(e).Length;
                // With no elements, only the outline stays visible, and the text, icon and button
                // are hidden.
                outline.SetActive(elementCount == 0);
                bg.SetActive(elementCount != 0);
                btn.SetActive(elementCount != 0);
                contentTXT.gameObject.SetActive(elementCount != 0);
                icon.gameObject.SetActive(elementCount != 0);

                if(e == ElementTypes.Hex_X)
                {
                    icon.color = contentTXT.color;
                    contentTXT.text = "";

                    return;
                }

                if(elementCount != 0)
                {
                    int intactCount = ReplikaFactoryAsset.instance.GetAllElementsOfType_OnlyNonDestroyed(e).Length;
                    // Warns when no element is intact, or when several exist and some are
                    // destroyed. So 2/3 warns, 0/1 warns, and 1/1 does not.
                    if (intactCount == 0 || (elementCount > 1 && intactCount != elementCount))
                    {
                        contentTXT.color = this.warningColor;
                    }
                    else
                    {
                        contentTXT.color = this.baseColor;
                    }

                    icon.color = contentTXT.color;
                    contentTXT.text = intactCount.ToString() + "/" + elementCount.ToString();
                }
            }
        }

        /// <summary>
        /// Applies the Hex_X blank text and matching icon color at startup, so they hold even if
        /// UpdateContent is never called.
        /// </summary>
        public void Awake()
        {
            if(e == ElementTypes.Hex_X)
            {
                icon.color = contentTXT.color;
                contentTXT.text = "";
            }
        }
    }
}
