/*
 * Drives one phone guide card. The color methods tint both the background sprite and the line's
 * material with a shared color from ColorParameterList.instance. DoUpdate shows the card and its
 * line the first time it finds the line inactive, then draws the line from the origin to
 * lineTarget's local position.
 */
using TMPro;
using UnityEngine;

namespace IFSCL
{
    public class PhoneGuideCard : MonoBehaviour
    {
        public SpriteRenderer bg;
        public LineRenderer lineR;
        public Transform lineTarget;
        public TextMeshPro TXT;

        public void SetGreen()
        {
            bg.color = ColorParameterList.instance.portraitPhoneGreen;
            lineR.material.color = ColorParameterList.instance.portraitPhoneGreen;
        }

        public void SetText(string _a)
        {
            TXT.text = _a;
        }

        public void SetBlue()
        {
            bg.color = ColorParameterList.instance.portraitPhoneBlue;
            lineR.material.color = ColorParameterList.instance.portraitPhoneBlue;
        }

        public void SetOrange()
        {
            bg.color = ColorParameterList.instance.portraitPhoneOrange;
            lineR.material.color = ColorParameterList.instance.portraitPhoneOrange;
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Display()
        {
            gameObject.SetActive(true);
        }

        public void SetGrey()
        {
            bg.color = ColorParameterList.instance.portraitPhoneGrey;
            lineR.material.color = ColorParameterList.instance.portraitPhoneGrey;
        }

        /// <summary>
        /// Cards start blue, and a color set before Start runs is overwritten here.
        /// </summary>
        public void Start()
        {
            SetBlue();
        }

        public void DoUpdate()
        {
            // Runs only while the line is hidden, so once it is shown, later calls do nothing and
            // the line's ends stay put even if lineTarget moves.
            if (lineR.gameObject.activeSelf == false)
            {
                Display();
                lineR.gameObject.SetActive(true);
                if (lineR.gameObject.activeSelf)
                {
                    lineR.SetPosition(0, Vector3.zero);
                    lineR.SetPosition(1, lineTarget.transform.localPosition);
                }
            }
        }
    }
}
