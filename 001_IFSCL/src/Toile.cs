/*
 * Shows web progress through the Animator: each method jumps to a named state, either from its
 * first frame (animated) or its last (instant), and Complete also sets the ReverseOnEnd parameter.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace IFSCL
{
    /* Montre l'avancement de la toile qui se créée (ligne en haut à gauche) 
     */
    public class Toile : MonoBehaviour
    {
        public Animator anim;
        public void PlayTakingRoute()
        {
            anim.Play("fillToileRoute", -1, 0f);
        }
        public void Complete(bool withAnim = true, bool reverseOnEnd = false, bool onlyIfAlreadyFilled = false)
        {
            if(onlyIfAlreadyFilled)
            {
                // Checks only the Base Layer's current state; if it is not fillToile, nothing is
                // played or set.
                if(!anim.GetCurrentAnimatorStateInfo(anim.GetLayerIndex("Base Layer")).IsName("fillToile"))
                {
                    Debug.Log("toile non complétée, on n'essaie donc pas de la vider");
                    return;
                }
                Debug.Log("toile déjà complétée, on peux donc la vider");
            }

            if (gameObject.activeInHierarchy) {

                // Normalized time 0 plays the fill from the start; 1 shows it already full.
                if (withAnim) anim.Play("fillToile", -1, 0);
                else anim.Play("fillToile", -1, 1);
            }

            // Set even when the object is inactive and no state was played.
            anim.SetBool("ReverseOnEnd", reverseOnEnd);
        }
        public void Raz(bool withAnim = true)
        {
            if (withAnim) anim.Play("fillToileReverse");
            else anim.Play("fillToileReverse", -1, 1);
        }

    }
}
