/*
 * Turns the linked GameObject on or off through two parameterless methods, each doing nothing when
 * link is unset.
 */
using UnityEngine;
namespace IFSCL.VirtualWorld
{
    public class GameObjectLink : MonoBehaviour
    {
        public GameObject link;

        public void LinkSetActiveFalse()
        {
            if (link != null)
            {
                link.gameObject.SetActive(false);
            }
        }


        public void LinkSetActiveTrue()
        {
            if (link != null)
            {
                link.gameObject.SetActive(true);
            }
        }
    }
}
