/*
 * Shows details for an in-progress telephone call on the closest OS's telephone program: each
 * frame it writes the guided unit's current objective and last reached objective, falling back to
 * "???", and fills a gauge from the distance percentage.
 */
using IFSCL;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;

namespace IFSCL
{
    public class DestinationInfoPanel : MonoBehaviour
    {
        public Text categoryLocDest;
        public Text location;
        public Text destination;
        public Image jaugeDestination;
        
        private void Start()
        {
            // The panel starts hidden, so Update does nothing until other code activates it.
            gameObject.SetActive(false);
        }
        void Update()
        {
            // An empty call string means no call, and the texts keep their last values.
            if (this.isActiveAndEnabled && ProgramsF.GetAByOS<PrgTelephone>(Pupitre.GetClosestOs()).appel != "")
            {
                RealGuide guide = ProgramsF.GetAByOS<PrgTelephone>(Pupitre.GetClosestOs()).appelLG.realGuide;
                if (guide.realUnit.objectif != null)
                {
                    destination.text = guide.realUnit.objectif.nomTraduit;
                }
                else
                {
                    destination.text = "???";
                }
                if (guide.realUnit.objectifLastReached != null)
                {
                    location.text = guide.realUnit.objectifLastReached.nomTraduit;
                }
                else
                {
                    location.text = "???";
                }
                // Divides by 100 to map the percentage onto fillAmount's 0 to 1 range.
                jaugeDestination.fillAmount = guide.distancePercentageFromObjective / 100;
            }


        }
    }
}
