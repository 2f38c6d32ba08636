using UnityEngine;

namespace IFSCL.RealWorld
{
    public class RandomAppear : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            // Range(0,2) returns 0 or 1, so the object is hidden half the time.
            if (Random.Range(0,2) == 1)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
