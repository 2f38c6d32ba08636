/*
 * Holds audio clips and scene references, and drives three visual states: the iris material's
 * dissolve origin, whether mount2010 is shown, and a gradient material's base color. Each method
 * acts on its own reference only.
 */
using UnityEngine;
using DG.Tweening;

namespace IFSCL.RealWorld
{
    public class SupercManager : MonoBehaviour
    {
        public AudioClip scStartOpen;
        public AudioClip scEndOpen;
        public AudioClip scStartClose;
        public AudioClip scEndClose;

        public AudioClip scPertePuissance;
        public AudioClip scAllumage;

        public AudioClip eclairAllumage;

        #region IRIS

        [Header("IRIS")]
        public Material sharedIrisMaterial;
        public Animator irisAnimator;

        public bool irisAutoLockOnClose;

        public void SetIrisMaterialDissolveOrigin()
        {
            // Writes the iris animator's current world position into the material itself, with w
            // set to 0, so every renderer using this material gets the same origin; call it again
            // after the animator moves.
            sharedIrisMaterial.SetVector("_Origin",
                new Vector4(irisAnimator.transform.position.x, irisAnimator.transform.position.y,
                    irisAnimator.transform.position.z, 0));
        }

        #endregion


        public GameObject mount2010;

        public void Init()
        {
            mount2010.SetActive(false);
        }

        public void SetMount2010(bool onOff)
        {
            mount2010.SetActive(onOff);
        }
        
        #region GRADIENT
        public Material gradient;

        public Color gradientColorNoLight;
        public Color gradientColorWithLight;
        
        public void SetGradientLight(bool onOff, bool _direct)
        {
            // Stops any running tween on this material first, so an unfinished 5-second fade
            // cannot overwrite the color set below.
            gradient.DOKill();
            if (onOff)
            {
                if (_direct)
                    gradient.SetColor("_BaseColor", gradientColorWithLight);
                else
                {
                    // Fades from the current color over 5 seconds.
                    gradient.DOColor(gradientColorWithLight,"_BaseColor", 5);
                }
            }
            else
            {
                if(_direct)
                    gradient.SetColor("_BaseColor", gradientColorNoLight);
                else
                {
                    gradient.DOColor(gradientColorNoLight,"_BaseColor", 5);
                }
            }
        }
        #endregion
    }
}
