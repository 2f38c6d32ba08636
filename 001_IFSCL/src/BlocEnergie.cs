/*
 * Shows or hides an energy block's gauge, frame, arrow and cross, displaying the cross only while
 * allowed and the current energy rate is below the set threshold.
 */
using UnityEngine;

namespace IFSCL
{
public class BlocEnergie : MonoBehaviour
{

    [HideInInspector]
    public bool croixVisible = true;
    public GaugeVirtualObject jauges;
    public GameObject cadre;
    public Animator croix;
    public Animator flecheAnim;
    [HideInInspector]
    public int tauxCroix = 0;
    [HideInInspector]
    public int decalageBarres = 0;

    public void CheckCrossDisplay()
    {
        // Strict comparison: with tauxCroix 30, a rate of 20 shows the cross, but 30 hides it.
        if(this.croixVisible && Camps.jeremie.energyProvider.tauxACTUEL < this.tauxCroix)
        {
            this.croix.gameObject.SetActive(true);
            return;
        }
        this.croix.gameObject.SetActive(false);
        return;
    }

    public void DisplayEnergyBlocNames(bool _onOff)
    {
        // Showing names hides the visuals and suppresses the cross; the recheck applies the new
        // flag immediately.
        this.flecheAnim.gameObject.SetActive(!_onOff);
        this.jauges.gameObject.SetActive(!_onOff);
        this.cadre.SetActive(!_onOff);
        this.croixVisible = !_onOff;
        CheckCrossDisplay();
    }

    /// <summary>
    /// Only stores values; the cross display is not refreshed until CheckCrossDisplay runs.
    /// </summary>
    public void Initialiser(int _tauxBarres, int _tauxCrossAppear)
    {
        this.tauxCroix = _tauxCrossAppear;
        this.decalageBarres = _tauxBarres;
    }
}
}
