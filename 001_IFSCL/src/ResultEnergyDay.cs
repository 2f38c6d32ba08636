/*
 * Fills one day's result panel by labelling it with a one-based day number and setting each hour
 * bar's fill from that hour's energy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class ResultEnergyDay : MonoBehaviour
    {
        public Text dayTXT;
        public Image[] hourLines;

        #region public

        public void SetupDay (int dayNum, int[] energyValuePerHour)
        {
            Debug.Log("setup day " + dayNum);
            // A zero-based dayNum shows as one higher, so 0 displays as 1.
            dayTXT.text = MSG.GetWord("day") +' '+ (dayNum+1);
			int h = 0;
            foreach (Image hourLine in hourLines)
            {
                // Bars beyond the supplied hours are emptied.
                if (h>(energyValuePerHour.Length-1))
                    hourLine.fillAmount = 0;
                else 
                {
                    // Float division scales the value, so 10000 becomes 0.5.
                    hourLine.fillAmount = energyValuePerHour[h]/20000f;
                    Debug.Log("  hourEnergyValue= " + energyValuePerHour[h]/20000f);
                }
                h++;
            }
        }

        #endregion
    }
}
