/*
 * Shows the number of available torpedoes by filling slot images in two arrays, the torpedo icons
 * and the loader bars, each handled on its own. Slots below the count turn pale yellow and fill to
 * 1; the rest turn white and empty to 0, instantly when direct is set or through a DOTween fill
 * animation otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace IFSCL
{
	public class TorpedoDisplay : MonoBehaviour
	{
	    public Image[] torpedosDisplay;
	    public Image[] torpedosLoaderDisplay;
	    /// <summary>
	    /// With SetSpeedBased this is fill per second: a full 0 to 1 fill takes 2 seconds, and a
	    /// half-filled slot takes 1.
	    /// </summary>
	    private float fillSpeed = 0.5f;
	    
	    public void OnTorpedoUpdate (int _totalTorpedosAvailable, bool direct = false) {
	        for (int i = 0; i < torpedosDisplay.Length; i++) {
	            if (i < _totalTorpedosAvailable) {
	                torpedosDisplay[i].color = new Color32(236, 232, 162, 255);
	                // Slots already at their target are skipped, so repeating the same count
	                // restarts no tween.
	                if (torpedosDisplay[i].fillAmount != 1) {
	                    // Stops a running tween without completing it, so an older tween toward
	                    // the other value cannot override this one.
	                    torpedosDisplay[i].DOKill(false);
	                    if (direct) {
	                        torpedosDisplay[i].fillAmount = 1;
	                    }
	                    else {
	                        torpedosDisplay[i].DOFillAmount(1, fillSpeed).SetSpeedBased();
	                    }
	                }
	            }
	            else {
	                torpedosDisplay[i].color = Color.white;
	                if (torpedosDisplay[i].fillAmount != 0) {
	                    torpedosDisplay[i].DOKill(false);
	                    if (direct) {
	                        torpedosDisplay[i].fillAmount = 0;
	                    }
	                    else {
	                        torpedosDisplay[i].DOFillAmount(0, fillSpeed).SetSpeedBased();
	                    }
	                }
	            }
	        }
	
	        // Counts above an array's length fill every slot in it; zero or negative counts empty
	        // them all.
	        for (int i = 0; i < torpedosLoaderDisplay.Length; i++) {
	            if (i < _totalTorpedosAvailable) {
	                torpedosLoaderDisplay[i].color = new Color32(236, 232, 162, 255);
	                if (torpedosLoaderDisplay[i].fillAmount != 1) {
	                    torpedosLoaderDisplay[i].DOKill(false);
	                    if (direct) {
	                        torpedosLoaderDisplay[i].fillAmount = 1;
	                    }
	                    else {
	                        torpedosLoaderDisplay[i].DOFillAmount(1, fillSpeed).SetSpeedBased();
	                    }
	                }
	            }
	            else {
	                torpedosLoaderDisplay[i].color = Color.white;
	                if (torpedosLoaderDisplay[i].fillAmount != 0) {
	                    torpedosLoaderDisplay[i].DOKill(false);
	                    if (direct) {
	                        torpedosLoaderDisplay[i].fillAmount = 0;
	                    }
	                    else {
	                        torpedosLoaderDisplay[i].DOFillAmount(0, fillSpeed).SetSpeedBased();
	                    }
	                }
	            }
	        }
	    }
	}
}
