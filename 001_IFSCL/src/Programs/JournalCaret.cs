/*
 * Places a caret image after the last character of the current diary input field each frame, and
 * makes it blink. Display turns the object on and starts Blink, which toggles canShow. LateUpdate
 * shows the image according to canShow, but hides it while the field holds exactly maxCharacters
 * characters.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    [ExecuteInEditMode]
    public class JournalCaret : MonoBehaviour
    {
        public Image image;

        public FDiaryTextWriterPrefab jj;

        public bool canShow;

        public int previousIndex = 0;

        Coroutine blinkCC;


        public void LateUpdate()
        {
            // The field is fetched again every frame, so the caret follows whichever field jj
            // reports as current.
            var current = jj.GetCurrentField();
            if (current.inputField.textInfo.characterCount > 0)
            {
                // The last character's origin gives its x and its descender its lowest y, and
                // caretOffset shifts the caret from there.
                TMP_CharacterInfo c = current.inputField.textInfo.characterInfo[current.inputField.textInfo.characterCount - 1];

                this.GetComponent<RectTransform>().anchoredPosition = new Vector2(
                                                               current.transform.localPosition.x,
                                                               current.transform.localPosition.y) + new Vector2(
                                                               c.origin,
                                                               c.descender) + caretOffset;
            }
            else
            {
                // With no characters, the caret goes to minus half the field's size. For example,
                // a 200 by 40 field gives box (-100, -20).
                box = new Vector2(current.inputField.rectTransform.sizeDelta.x / -2f,
                                         current.inputField.rectTransform.sizeDelta.y / -2f);
                this.GetComponent<RectTransform>().anchoredPosition = new Vector2(
                                                               current.transform.localPosition.x,
                                                               current.transform.localPosition.y) + box + caretOffsetBase;
            }


            // The caret hides when the count exactly equals maxCharacters; otherwise it follows the blink.
            if (current.maxCharacters == current.inputField.textInfo.characterCount)
            {
                image.enabled = false;
            }
            else
            {
                image.enabled = canShow;
            }
        }

        public Vector2 caretOffsetBase;
        
        public Vector2 caretOffset;

        public Vector2 box;

        public float blinkDelayInSeconds = 0.5f;

        public float blinkLengthInSeconds = 0.5f;

        public void Display()
        {
            // The blink only starts if the object was inactive. An already active object is left
            // unchanged.
            if (!gameObject.activeSelf && !gameObject.activeInHierarchy)
            { gameObject.SetActive(true);
            // A parent may still be inactive, and then no coroutine is started.
            if (gameObject.activeSelf && gameObject.activeInHierarchy)
            {
                blinkCC = StartCoroutine(Blink());
            } }
        }

        public IEnumerator Blink()
        {
            // Each cycle hides the caret for blinkDelayInSeconds, then shows it for
            // blinkLengthInSeconds.
            while (gameObject.activeInHierarchy)
            {
                canShow = false;
                yield return new WaitForSeconds(blinkDelayInSeconds);
                canShow = true;
                yield return new WaitForSeconds(blinkLengthInSeconds);
            }
        }
    }
}
