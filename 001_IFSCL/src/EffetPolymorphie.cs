/*
 * Activates this object to replay a polymorph clip; other calls forward an image change to cg or
 * hide the object.
 */
using UnityEngine;
using DG.Tweening;

namespace IFSCL
{
    public class EffetPolymorphie : MonoBehaviour
    {
        public void Call()
        {
            gameObject.SetActive(true);
            // Time 0 restarts the clip even if already playing.
            anm.Play("polymorphieAnm", -1, 0f);
        }
        public CarteGraph cg;
        public Animator anm;
        public void terminer()
        {
            gameObject.SetActive(false);
        }
        public void changeIMG()
        {
            if(cg!=null)cg.PolymorphAnmCall();
        }
    }
}
