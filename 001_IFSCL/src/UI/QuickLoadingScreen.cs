/*
 * Shows the loading screen after refreshing its translated text with Launch, and hides it again
 * with Initialisation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace IFSCL.UI
{
    public class QuickLoadingScreen : MonoBehaviour
    {
        public TranslateText translateTxt;

        public void Launch()
        {
            translateTxt.DoUpdate();
            gameObject.SetActive(true);
        }

        public void Initialisation()
        {
            gameObject.SetActive(false);
        }
    }
}
