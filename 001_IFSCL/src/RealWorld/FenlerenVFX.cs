/*
 * Plays a staged scaling effect: launching resets a column and three spheres to zero scale and
 * grows the column. When the column's Z-axis tween finishes, the spheres array is activated and
 * each named sphere grows to its own max size. Awake and completion hide the spheres array and the
 * column. A static field set in Awake exposes the component.
 */
using UnityEngine;
using DG.Tweening;
namespace IFSCL.RealWorld
{
    /// <summary>
    /// Drives the column-then-spheres effect; Awake hides everything, OnFenlerenLaunched starts it,
    /// OnFenlerenCompleted hides it again.
    /// </summary>
    public class FenlerenVFX : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so with several instances the last one to wake is kept.
        /// </summary>
        public static FenlerenVFX instance;
        public GameObject sphereHermitageWoods;
        public float sphereHermitageWoods_maxSize;
        public GameObject sphereKadic;
        public float sphereKadic_maxSize;
        public GameObject sphereFactory;
        public float sphereFactory_maxSize;
        public GameObject columnFactory;
        public GameObject[] spheres;
        public float scaleDuration = 20f;
        public float column_scaleDurationH = 0.2f;
        public float column_scaleDurationW = 0.6f;

        public void OnFenlerenLaunched()
        {
            // Outside play mode the manager call is skipped, and only the reset and tweens run.
            if (Application.isPlaying)
            {
                SupercalculateurLocManager.instance.OnFenlerenLaunched();
            }
            // Killing earlier tweens stops a relaunch mid-effect from fighting the zero-scale
            // reset.
            sphereHermitageWoods.transform.DOKill();
            sphereKadic.transform.DOKill();
            sphereFactory.transform.DOKill();
            columnFactory.transform.DOKill();
            sphereHermitageWoods.transform.localScale = Vector3.zero;
            sphereKadic.transform.localScale = Vector3.zero;
            sphereFactory.transform.localScale = Vector3.zero;
            columnFactory.transform.localScale = Vector3.zero;

            columnFactory.SetActive(true);
            // With the defaults, Y finishes in 0.2s while X and Z take 0.6s; only Z's completion
            // starts OnColumnReady.
            columnFactory.transform.DOScaleY(13, column_scaleDurationH);
            columnFactory.transform.DOScaleX(2.3f, column_scaleDurationW).SetEase(Ease.OutBounce);
            columnFactory.transform.DOScaleZ(2.3f, column_scaleDurationW).OnComplete(OnColumnReady);
        }

        void OnColumnReady()
        {
            foreach (GameObject b in spheres)
            {
                b.SetActive(true);
            }
            // Only the spheres array is activated, so each named sphere shows only if it is in
            // that array or already active.
            sphereHermitageWoods.transform.DOScale(Vector3.one * sphereHermitageWoods_maxSize, scaleDuration);
            sphereKadic.transform.DOScale(Vector3.one * sphereKadic_maxSize, scaleDuration);
            sphereFactory.transform.DOScale(Vector3.one * sphereFactory_maxSize, scaleDuration);
        }

        /// <summary>
        /// Tweens are not killed or reset here; the next launch does that.
        /// </summary>
        public void OnFenlerenCompleted()
        {
            foreach (GameObject b in spheres)
            {
                b.SetActive(false);
            }
            columnFactory.SetActive(false);
        }

        public void Awake()
        {
            instance = this;
            foreach (GameObject b in spheres)
            {
                b.SetActive(false);
            }
            columnFactory.SetActive(false);
        }
    }
}
