/*
 * Switches a relay block between a blocked state, with the given message and a cross, and the
 * default "NetRelay" label with its animation.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.Programs
{
    public class NetRelayBlock : MonoBehaviour
    {
        public Image cross;
        public GameObject textAnim;
        public TextMeshProUGUI txt;

        public void Set(string text)
        {
            // Exact match, trailing space included; any other text, even empty, gives the default.
            if (text == "enter CIA AI to enter systems ")
            {
                txt.text = text;
                cross.gameObject.SetActive(true);
                textAnim.SetActive(false);
            }
            else
            {
                txt.text = "NetRelay";
                cross.gameObject.SetActive(false);
                textAnim.SetActive(true);
            }
        }
    }
}
