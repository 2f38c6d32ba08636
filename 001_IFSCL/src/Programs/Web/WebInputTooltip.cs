/*
 * Drives a multi-field text prompt on a web page: typed characters go into the active field, and
 * confirming on the last field starts a timed search that matches the field contents word by word
 * against the page's identifiers. Call prepares the prompt and must run first, since it sets
 * failCross and resets the fields, position and title. StartResearchFromInput starts the Searching
 * coroutine. That coroutine either selects the matched item and shows the sync prompt through
 * SetTitleResolved, or shows the fail cross and reset button. OnClickReset then clears everything
 * back to field 0, and activeField and the visibility of resetBtn are the state these methods
 * share.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Programs.Monitor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Web
{
    public class WebInputTooltip : MonoBehaviour
    {
        public TextMeshProUGUI titleTXT;

        public RectTransform globalInputContainer;
        public WebInputContainer[] inputContainers;
        /// <summary>
        /// Index into inputContainers of the field receiving keys; every method indexes with it
        /// unchecked, so it must stay between 0 and the last container.
        /// </summary>
        public int activeField;

        public Image loadFx;
        /// <summary>
        /// Its active state also marks that a search result is showing: TryRemoveChar and
        /// OnClickReset check it, SetTitleTXT and StartResearchFromInput hide it, and
        /// SetTitleResolved and a failed search show it.
        /// </summary>
        public GameObject resetBtn;
        /// <summary>
        /// Set true when a search starts, and back to false by Call or when the closing slide tween
        /// of Searching finishes.
        /// </summary>
        public bool isSearching = false;

        public ReadySyncTooltip syncReadyTooltip;

        [HideInInspector]
        public GameObject failCross;

        /// <summary>
        /// Appends the character only while the active field is under its container's maxChars; a
        /// full field returns false and keeps its text.
        /// </summary>
        public bool TryAddChar(char _char)
        {
            if (GetActiveField().text.Length < inputContainers[activeField].maxChars)
            {
                GetActiveField().text += _char;
                return true;
            }

            return false;
        }

        public bool TryRemoveChar()
        {
            // While a result is showing, backspace does nothing until the reset button is used.
            if (resetBtn.activeSelf) return false;
            int length = GetActiveField().text.Length;

            if (length > 0)
            {
                string newText = GetActiveField().text.Remove(length - 1, 1);
                SetInputField(newText, GetActiveField());
                return true;
            }
            #region gestion des champs
            // The active field is empty here, so the cursor moves back one step, then up to two
            // more steps past empty fields, never below field 0. With fields "A","","" and field 2
            // active, it goes to field 1, which is empty, then to field 0, which has text, and
            // reopens field 0.
            CloseActiveField();

            // si on est pas au premier champ
            if (activeField > 0)
                activeField--;

            // regarde si le champ supérieur possède du texte
            int _lenght = GetActiveField().text.Length;
            if (activeField > 0)
                if (_lenght == 0)
                    activeField--;

            // regarde si le champ supérieur possède du texte
            _lenght = GetActiveField().text.Length;
            if (activeField > 0)
                if (_lenght == 0)
                    activeField--;

            OpenActiveField();
            #endregion

            // Returns false even when the cursor moved, since no character was removed.
            return false;
        }

        #region getters
        public TextMeshProUGUI GetActiveField() { return inputContainers[activeField].inputField; }
        #endregion

        #region boutons
        public void OnClickReset()
        {
            // Only acts while a result is showing.
            if (resetBtn.activeSelf == false)
                return;

            // on remet les strings des champs
            WebPage _webPage = GetComponentInParent<WebPage>();
            for (int _id = 0; _id < inputContainers.Length; _id++)
                SetInputField("", inputContainers[_id].inputField);
            _webPage.SetSelectedItem(null);

            CloseActiveField();

            // passe au premier champ
            activeField = 0;
            // Reopens field 0 for typing; the SetTitleTXT call that follows also hides the reset
            // button, ending the result state.
            OpenActiveField();

            // donne le bon titulaire au tooltip
            SetTitleTXT(_webPage.wpType);

            // lance le son de selection retry
            _webPage.PlaySound(BanqueSonore.instance.data.webPrev);

            // donne le focus au clavier
            ProgramsF.GetAByClosestOS<PrgWeb>().GiveKeyboardFocus();

            // Restarts the page's name loop, which a successful search stopped with EndNamesLoop;
            // the sync prompt, if SetTitleResolved showed it, is hidden through the animator.
            _webPage.StartNamesLoop();
            if (syncReadyTooltip.gameObject.activeSelf)
                GetComponent<Animator>().Play("webInputTooltipHideSync");
        }
        #endregion

        #region reveal text
        /// <summary>
        /// Started by StartResearchFromInput; it runs 60 steps of 0.1 seconds, about 6 seconds,
        /// before deciding.
        /// </summary>
        public IEnumerator Searching(WebPageType wpType)
        {
            // init vars
            WebPage webYlip = GetComponentInParent<WebPage>();
            float _fillAmount = 0f;
            float _fillAmountMax = 60;
            WebItem[] wItems = GetComponentInParent<WebPage>().listWebItems;

            // start visual
            while (_fillAmount < _fillAmountMax)
            {
                // Each step highlights a random item of the page as a scanning effect; loadFx
                // fills by 1/60 per step and reaches 1 on the 60th.
                webYlip.ShowSelectionFeedbackOn(wItems[Random.Range(0, wItems.Length)], true);
                yield return new WaitForSeconds(0.1f);

                _fillAmount++;
                loadFx.fillAmount = _fillAmount / _fillAmountMax;
            }

            string script_path = "";
            int cutCmd_X = 0;
            // The current attack target's identifier is added to the candidates when not already
            // present, so it can be matched too.
            List<string> totalWords = GetComponentInParent<WebPage>().listWebItemsID;
            if (RealMapItem.attackTarget != null && !totalWords.Contains(RealMapItem.attackTarget.identifiant))
                totalWords.Add(RealMapItem.attackTarget.identifiant);

            // For each k, the first identifier in list order whose words 0 to k match stops the
            // inner loop, whether or not it is complete, and a later k can overwrite script_path.
            // With fields "RED","KEY","" and identifiers "RED KEY DOOR" then "RED KEY", the longer
            // one is hit first at k 1, so "RED KEY" is never reached and the search fails.
            for (int k = 0; k < inputContainers.Length; k++)
            {
                foreach (string script_identifier_in_lib in totalWords)
                {
                    // Each identifier is split on single spaces; its words 0 to k must equal
                    // fields 0 to k, compared case-insensitively through ToUpper.
                    string[] myWords = script_identifier_in_lib.Split(' ');

                    // Identifiers with k words or fewer are skipped, so trailing empty fields do
                    // not block a shorter identifier already found at an earlier k.
                    if (myWords.Length > k)
                        if (WordsMatchFields(myWords, k))
                        {
                            Debug.Log("FOUND WORD: " + myWords[k].ToUpper());
                            // cutCmd_X counts the words of this identifier matched by the fields.
                            // With fields "RED","KEY" and identifier "RED KEY", field 1 matches
                            // words 0 and 1, and cutCmd_X reaching 2 equals the word count, so
                            // the path is set.
                            cutCmd_X = k + 1;

                            if (cutCmd_X != myWords.Length){
                                break;
                            }

                            script_path = script_identifier_in_lib;
                            break;
                        }
                }
            }

            // An empty path means no identifier was fully matched for any k.
            if (script_path != "")
            {
                // The monitor type is derived from the page type and stored with the identifier in
                // the selection.
                RealMapItemType rType = MonitorScreen.GetMonitor(wpType);
                // debug final result
                ProgramsF.GetAByClosestOS<PrgWeb>().AffMultiple(MSG.GetWord("webDataResearch") + VarG.twoPoints + MSG.GetWord("succeded"), MSGcolor.blue);

                // Assign values
                webYlip.EndNamesLoop();
                webYlip.SetSelectedItem(new WebItemData(script_path, rType));

                // Prepare tooltip
                SetTitleResolved();
            }
            else
            {
                // debug final result
                ProgramsF.GetAByClosestOS<PrgWeb>().AffMultiple(MSG.GetWord("webDataResearch") + VarG.twoPoints + MSG.GetWord("failed"), MSGcolor.blue);

                // Assign values
                failCross.SetActive(true);
                // The page is left with no selected item; the reset button shown next lets the
                // player retry through OnClickReset.
                webYlip.SetSelectedItem(null);

                // Prepare tooltip
                resetBtn.SetActive(true);
            }

            // finish visual
            foreach (WebInputContainer _ic in inputContainers) _ic.dotLine.gameObject.SetActive(false);
            // Slides the field group back to its resting height of -13.5, undoing the lift to 19.6
            // from StartResearchFromInput; isSearching stays true until this tween completes.
            globalInputContainer.DOLocalMoveY(-13.5f, 0.2f).OnComplete(() => { isSearching = false; });
        }

        /// <summary>
        /// Expects words to hold at least lastField + 1 entries, which the caller's length check
        /// ensures.
        /// </summary>
        private bool WordsMatchFields(string[] words, int lastField)
        {
            for (int i = 0; i <= lastField; i++)
                if (inputContainers[i].inputField.text.ToUpper() != words[i].ToUpper())
                    return false;
            return true;
        }

        /// <summary>
        /// Puts the prompt into its result state: the reset button becomes usable and the active
        /// field returns to 0 with its dot line hidden until OnClickReset reopens it.
        /// </summary>
        public void SetTitleResolved()
        {
            titleTXT.text = MSG.GetSentence("requestResolved");
            resetBtn.SetActive(true);

            CloseActiveField();

            // passe au premier champ
            activeField = 0;

            syncReadyTooltip.gameObject.SetActive(true);
            GetComponent<Animator>().Play("webInputTooltipShowSync");
        }
        #endregion

        /// <summary>
        /// Prepares the prompt for a page; it stores the fail cross and resets fields, fill,
        /// position and the sync prompt.
        /// </summary>
        public void Call(WebPageType _wpType, GameObject _failCross)
        {
            // Visual changes
            isSearching = false;
            activeField = 0;
            failCross = _failCross;
            gameObject.SetActive(true);

            // Adapt content
            globalInputContainer.DOKill();
            // -381 + 367.5 gives -13.5, the same resting height used by StartResearchFromInput and
            // the end of Searching; the DOKill before it stops a running slide from overwriting
            // it.
            globalInputContainer.localPosition = new Vector2(0, -381f + 367.5f);
            loadFx.fillAmount = 0;
            failCross.SetActive(false);
            syncReadyTooltip.gameObject.SetActive(false);

            // Give texts
            SetTitleTXT(_wpType);
            // Give texts
            foreach (WebInputContainer _ic in inputContainers)
                SetInputField("",_ic.inputField);

            OpenActiveField();

            ProgramsF.GetAByClosestOS<PrgWeb>().GiveKeyboardFocus();
        }

        public void StartResearchFromInput(WebPageType wpType)
        {
            // The group snaps to its resting height, any running slide is killed, and a 0.2 second
            // tween lifts it to 19.6 for the search.
            globalInputContainer.localPosition = new Vector2(0, -13.5f);
            globalInputContainer.DOKill();
            globalInputContainer.DOLocalMoveY(19.6f, 0.2f);
            foreach (WebInputContainer _ic in inputContainers)
                _ic.DoHighlight();

            isSearching = true;
            loadFx.fillAmount = 0;
            // The coroutine pauses at its first wait, so the following lines hide the dot lines
            // and reset button and drop keyboard focus right away, before the search ends.
            StartCoroutine(Searching(wpType));

            foreach (WebInputContainer _ic in inputContainers)
                _ic.dotLine.gameObject.SetActive(false);
            resetBtn.SetActive(false);

            GetComponent<Animator>().Play("webInputTooltipIdle");
            ProgramsF.GetAByClosestOS<PrgWeb>().KillKeyboardFocus();
        }

        /// <summary>
        /// Picks the header sentence by page type, an address request for pylon selection and a
        /// tooltip request otherwise, above the translated page type name.
        /// </summary>
        public void SetTitleTXT(WebPageType wpType)
        {
            string resultString = MSG.GetWord(wpType.ToString());
            if (wpType == WebPageType.pylonSelection)
                titleTXT.text = "<size=120%>- " + MSG.GetSentence("addressRequested") + " -</size>\n" + resultString;
            else
                titleTXT.text = "<size=120%>- " + MSG.GetSentence("tooltipRequested") + " -</size>\n" + resultString;
            resetBtn.SetActive(false);
        }

        public void SetInputField(string _txt, TextMeshProUGUI field)
        {
            field.text = _txt;
        }

        /// <summary>
        /// Same as the overload above, but addresses the field by its container index.
        /// </summary>
        public void SetInputField(string _txt, int fieldID)
        {
            inputContainers[fieldID].inputField.text = _txt;
        }

        // Close
        public void CloseActiveField(bool withHL = false)
        {
            inputContainers[activeField].dotLine.gameObject.SetActive(false);
            if (withHL)
                inputContainers[activeField].DoHighlight();
        }

        // Open
        public void OpenActiveField()
        {
            inputContainers[activeField].dotLine.gameObject.SetActive(true);
        }

        /// <summary>
        /// Moves the cursor to the next field, highlighting the one left; on the last field it
        /// starts the search instead.
        /// </summary>
        public void OnConfirmOrNext(WebPageType _wpType)
        {
            if (activeField < inputContainers.Length - 1)
            {
                CloseActiveField(true);
                activeField++;
                OpenActiveField();
                return;
            }

            StartResearchFromInput(_wpType);
        }

        /// <summary>
        /// Same advance without starting a search; on the last field it does nothing.
        /// </summary>
        public void OnNextField(WebPageType _wpType)
        {
            if (activeField < inputContainers.Length - 1)
            {
                CloseActiveField(true);
                activeField++;
                OpenActiveField();
            }
        }
    }
}
