/*
 * Caches its Collider and MeshRenderer in Start. killSuite disables the collider and fades the
 * material alpha to 0 over 3 seconds with DOTween, while kill only disables the collider.
 */
using UnityEngine;
using DG.Tweening;

namespace IFSCL.VirtualWorld
{
    public class ElementT : MonoBehaviour
    {
        #region Main
        /// <summary>
        /// Both references stay null until Start runs.
        /// </summary>
        private Collider cl;
        private MeshRenderer mr;


        private void Start()
        {
            cl = gameObject.GetComponent<Collider>();
            mr = gameObject.GetComponent<MeshRenderer>();
        }
        #endregion


        public void Detruire(bool direct = false)
        {
            if (mr != null)
            {
            }
        }

        private void killSuite()
        {
            if (cl)
            {
                cl.enabled = false;
            }

            mr.material.DOFade(0, 3f);
        }

        private void kill()
        {
            if (cl)
            {
                cl.enabled = false;
            }
        }
    }
}
