/*
 * Each frame, rewrites a text block with seven attack-once flags read from Camps.xana.utils, and
 * offers a static call that highlights a configured tick panel of a given type. Start stores the
 * component as the shared instance, so highlight calls made before Start runs, or with no
 * component in the scene, do nothing.
 */
using TMPro;
using UnityEngine;

namespace IFSCL
{
    public class XanaTickDisplay : MonoBehaviour
    {
        public TextMeshProUGUI hasOnceTexts;
        public TickPanel[] tickPanels;

        public Color longTimeColor;
        public Color highColor;
        public Color baseColor;

        public static XanaTickDisplay instance;



        void Start(){
            // If several components exist, the one whose Start runs last receives every highlight
            // call.
            instance = this;
        }



        void Update()
        {
            hasOnceTexts.text = "hasTowerAtkOnce = " + Camps.xana.utils.hasTowerAtkOnce.ToString() + "\nhasTowerReplikaAtkOnce = " + Camps.xana.utils.hasTowerReplikaAtkOnce.ToString() + "\nhasCoreAtkOnce = " + Camps.xana.utils.hasCoreAtkOnce.ToString() + "\nhasGarageAtkOnce = " + Camps.xana.utils.hasGarageAtkOnce.ToString() + "\nhasSkidReplikaAtkOnce = " + Camps.xana.utils.hasSkidReplikaAtkOnce.ToString() + "\nhasDrainSkidAtkOnce = " + Camps.xana.utils.hasDrainSkidAtkOnce.ToString() + "\nhasDrainCoreAtkOnce = " + Camps.xana.utils.hasDrainCoreAtkOnce.ToString();
        }

        public static void UpdateTickPanel(TickPanelType tickPanelType)
        {
            if (instance != null)
            {
                foreach (var t in instance.tickPanels)
                {
                    if (t.tickType == tickPanelType)
                    {
                        // The break means only the first panel of this type in the array is
                        // highlighted; later panels with the same type never are.
                        t.DoHighlight();
                        break;
                    }
                }
            }
        }
    }
}
