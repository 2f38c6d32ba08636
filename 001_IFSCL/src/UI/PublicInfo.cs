/*
 * Removes its own GameObject at Start unless the static keepVisible flag was set to true before
 * then.
 */
using UnityEngine;
using TMPro;

namespace IFSCL.UI
{
    public class PublicInfo : MonoBehaviour
    {
        public TextMeshProUGUI texte;
        public static bool keepVisible;

        private void Start()
        {
            if (keepVisible == false)
            {
                Destroy(gameObject);
            }
        }
    }
}
