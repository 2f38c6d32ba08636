/*
 * Moves its GameObject to layer 30 on Start, passing true to SetLayer.
 */
using UnityEngine;
namespace IFSCL.VirtualWorld
{
    public class FixPathElement : MonoBehaviour
    {
        public void Start()
        {
            this.gameObject.SetLayer(30, true);
        }
    }
}
