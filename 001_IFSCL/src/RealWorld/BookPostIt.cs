/*
 * Unity component storing a post-it's closed height, reference X and page reference.
 */
namespace IFSCL.RealWorld
{
    using UnityEngine;

    public class BookPostIt : MonoBehaviour
    {
        public float closedY;
        public float refX;
        public float pageReference;

        /// <summary>
        /// Captures current local position; pageReference stays unchanged.
        /// </summary>
        public void SaveValuesAsDefaultClose()
        {
            closedY = transform.localPosition.y;
            refX = transform.localPosition.x;
        }

    }
}
