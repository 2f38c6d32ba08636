/*
 * Switches a list of per-square Animators between the "CarreauComplete" and "CarreauVoid" states,
 * either one square by index or all at once. Each animated change plays a bip on the AudioSource
 * if one is set. Every public method returns early unless the GameObject is active both itself and
 * in the hierarchy.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    public class CarreauxSept : MonoBehaviour
    {
        #region Variables 
        //Animators
        public List<Animator> listeAnimsCarreaux = new List<Animator>();
        public AudioSource relatedAudioSource;
        #endregion
        public void CompleteCarreau(int index)
        {
            if (!gameObject.activeSelf || !gameObject.activeInHierarchy) return;
            // index must be a valid position in listeAnimsCarreaux. Layer -1 plays the first state
            // with that name, and normalized time 0 restarts the clip from its start.
            listeAnimsCarreaux[index].Play("CarreauComplete", -1, 0f);
            if (relatedAudioSource) relatedAudioSource.PlayOneShot(BanqueSonore.instance.data.connectLyokoBip);
        }
        public void RazCarreau(int index)
        {
            if (!gameObject.activeSelf || !gameObject.activeInHierarchy) return;
            listeAnimsCarreaux[index].Play("CarreauVoid", -1, 0f);
            if (relatedAudioSource) relatedAudioSource.PlayOneShot(BanqueSonore.instance.data.connectLyokoBip);
        }
        public void Raz(bool withAnim = true)
        {
            if (!gameObject.activeSelf || !gameObject.activeInHierarchy) return;
            if (withAnim)
            {
                foreach (Animator anim in listeAnimsCarreaux)
                {
                    anim.Play("CarreauVoid", -1, 0f);
                    // The bip plays once per Animator, so four squares fire four overlapping
                    // one-shots at the same moment.
                    if (relatedAudioSource) relatedAudioSource.PlayOneShot(BanqueSonore.instance.data.connectLyokoBip);
                }
            }
            else
            {

                foreach (Animator anim in listeAnimsCarreaux)
                {
                    // Normalized time 1 jumps to the clip's end, so the final pose shows at once
                    // with no sound.
                    anim.Play("CarreauVoid", -1, 1f);
                }
            }
        }
        public void Complete(bool withAnim = true)
        {
            if (!gameObject.activeSelf || !gameObject.activeInHierarchy) return;
            if (withAnim)
            {
                foreach (Animator anim in listeAnimsCarreaux)
                {
                    anim.Play("CarreauComplete", -1, 0f);
                    if (relatedAudioSource) relatedAudioSource.PlayOneShot(BanqueSonore.instance.data.connectLyokoBip);
                }
            }
            else
            {

                foreach (Animator anim in listeAnimsCarreaux)
                {
                    anim.Play("CarreauComplete", -1, 1f);
                }
            }
        }
    }
}
