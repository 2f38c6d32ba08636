/*
 * Collapses or restores the vertical scale of the assigned bars object, either instantly or
 * through a DOTween animation.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL
{
    public class OsBackground : MonoBehaviour
    {
        public GameObject barres;

        private void Awake()
        {
        }

        private void OnDisable()
        {
        }

        public void ScaleDownBars(bool direct)
        {
            if (direct)
            {
                // Only Y changes here; the two-argument Vector3 sets Z to zero.
                barres.transform.localScale = new Vector3(barres.transform.localScale.x, 0f);
                return;
            }
            // The animated collapse takes 1.8 seconds, a little shorter than the 2.1-second
            // expansion.
            barres.transform.DOScaleY(0f, 1.8f);
        }

        public void ScaleUpBars(bool direct)
        {
            if (direct)
            {
                barres.transform.localScale = new Vector3(barres.transform.localScale.x, 1f);
                return;
            }
            barres.transform.DOScaleY(1f, 2.10f);
        }
    }
}
