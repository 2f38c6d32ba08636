/*
 * Drives a guide card made of a background sprite, a text label and a line drawn toward a target
 * transform. Start tints it blue, and the Set colour methods tint the sprite and line alike from
 * the shared ColorParameterList palette. DoUpdate shows the card and draws the line the first time
 * it finds the line switched off.
 */
using UnityEngine;
using TMPro;
using IFSCL.RealWorld;

namespace IFSCL.UI
{
    public class PhoneGuideCard : MonoBehaviour
    {
        public SpriteRenderer bg;
        public LineRenderer lineR;
        public Transform lineTarget;
        public TextMeshPro TXT;

        public void Start()
        {
            SetBlue();
        }

        public void SetText(string _a)
        {
            TXT.text = _a;
        }

        public void SetBlue()
        {
            bg.color = ColorParameterList.instance.portraitPhoneBlue;
            // Renderer.material gives this renderer its own material instance, so the tint changes
            // only this card's line.
            lineR.material.color = ColorParameterList.instance.portraitPhoneBlue;
        }
        public void SetOrange()
        {
            bg.color = ColorParameterList.instance.portraitPhoneOrange;
            lineR.material.color = ColorParameterList.instance.portraitPhoneOrange;
        }
        public void SetGrey()
        {
            bg.color = ColorParameterList.instance.portraitPhoneGrey;
            lineR.material.color = ColorParameterList.instance.portraitPhoneGrey;
        }
        public void SetGreen()
        {
            bg.color = ColorParameterList.instance.portraitPhoneGreen;
            lineR.material.color = ColorParameterList.instance.portraitPhoneGreen;
        }

        /// <summary>
        /// Runs only while the line object's own active flag is off, so after the first call it
        /// does nothing until something deactivates the line again.
        /// </summary>
        public void DoUpdate()
        {
            if (!lineR.gameObject.activeSelf)
            {
                Display();
                lineR.gameObject.SetActive(true);
                if (lineR.gameObject.activeSelf)
                {
                    // The line starts at the local origin and ends at the target's local position,
                    // read once when the line is turned on.
                    lineR.SetPosition(0, Vector3.zero);
                    lineR.SetPosition(1, lineTarget.transform.localPosition);
                }
            }
        }

        public void Display()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
