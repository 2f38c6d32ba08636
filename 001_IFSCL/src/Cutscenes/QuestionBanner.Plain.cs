using System.Collections.Generic;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Plain copy of the question panel: one button per possible reply of a question event, plus the
    /// played character's portrait. QuestionBanner.cs is the same class from an obfuscated build
    /// (its helpers under __BB_OBFUSCATOR names) and stays out of the build; this copy holds the
    /// members its callers use (Display, Hide, IsDisplayed, questionButtonList, portrait), taken
    /// from the plain lines of that file, with the reply click pointed at
    /// CutsceneManager.JumpToAnswerMarker (the obfuscated copy calls it CutsceneManager.OnQuestionBtnClick).
    /// Buttons come from the fixed questionButtonList pool: a button counts as free while it is inactive.
    /// </summary>
    public class QuestionBanner : MonoBehaviour
    {
        public List<GameObject> questionButtonList = new List<GameObject>();
        public GameObject portrait;

        /// <summary>
        /// Public entry for a question event: the latest exchange and the thought bubbles are cleared
        /// before the replies are built.
        /// </summary>
        public void Display(CineEventQuestion _question)
        {
            ExchangeSwitcherBehaviour.ClearLatestExchange();
            BubbleThoughtManager.OnSubtitleCalled();
            Setup(_question);
        }

        /// <summary>
        /// Resets the pool before deactivating the panel so the next Setup finds every button free.
        /// </summary>
        public void Hide()
        {
            DebugLogList.LogDialogs("HIDE question banner");
            RAZ();
            gameObject.SetActive(false);
            CursorManager.Check();
        }

        /// <summary>True while the panel GameObject itself is active.</summary>
        public bool IsDisplayed()
        {
            return gameObject.activeSelf;
        }

        void Setup(CineEventQuestion _question)
        {
            DebugLogList.LogDialogs("Display questionList");
            RAZ();
            for (int i = 0; i < _question.valueCineExchanges.Length; i++)
            {
                SetupButtonExchange(_question.valueCineExchanges[i], i);
            }

            gameObject.SetActive(true);
            portrait.SetActive(true);
            portrait.GetComponent<UnityEngine.UI.Image>().sprite = null;
            if (RealPlayerParametersV2.instance.playedUnit.character == CharacterBase.none)
            {
                MSG.AffCriticalInfo("played character not defined");
            }
            else
            {
                portrait.GetComponent<UnityEngine.UI.Image>().sprite = SpriteSheet.GetHintPortrait(
                    RealPlayerParametersV2.instance.playedUnit.character,
                    RealPlayerParametersV2.instance.costumeType);
            }
            CursorManager.Check();
        }

        /// <summary>Hides the portrait and every pool button, which frees all buttons.</summary>
        void RAZ()
        {
            DebugLogList.LogDialogs("RAZ questionList");
            portrait.SetActive(false);
            foreach (GameObject g in questionButtonList)
            {
                g.SetActive(false);
            }
        }

        /// <summary>
        /// Fills the first free (inactive) pool button with one reply. _answerID is what the click
        /// reports back; it becomes -1 when the interpreter accepts the exchange.
        /// </summary>
        public void SetupButtonExchange(CineExchange _ce, int _answerID)
        {
            if (QuestionAnswerInterpreter.IsInterpretable(_ce))
            {
                _answerID = -1;
            }

            GameObject button = null;
            foreach (GameObject g in questionButtonList)
            {
                if (!g.activeSelf)
                {
                    button = g;
                    break;
                }
            }

            if (button == null)
            {
                Debug.LogWarning("questionMAXLIMITREACHED");
                return;
            }

            button.SetActive(true);

            if (Application.isPlaying)
            {
                button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
                    delegate { OnQuestionBtnClick(_answerID, _ce); });

                if (global::StandaloneInputModuleCustom.instance.GameObjectUnderPointer() == button)
                {
                    Debug.Log("ALREADY OVER BUTTON, fix force selection " + button.name);
                    UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
                }
            }

            var rawText = SubtitleBanner.GetExchangeLineNames(_ce.GetValueString(), _ce.folderName)[0];
            button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = SubtitleBanner.GetText(rawText, _ce.folderName);
        }

        /// <summary>
        /// Click handler bound to each reply button: the panel hides first, then the cutscene jumps
        /// to the answer's marker.
        /// </summary>
        public void OnQuestionBtnClick(int _answerID, CineExchange _ce)
        {
            Hide();
            CutsceneManager.JumpToAnswerMarker(_answerID, _ce);
        }
    }
}
