/*
 * Stores a tab's page number plus local X and Y placement values.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class BookPostIt : MonoBehaviour
    {

        public int pageReference;

        public float refX;
        public float openY;
        public float closedY;

    }
}
