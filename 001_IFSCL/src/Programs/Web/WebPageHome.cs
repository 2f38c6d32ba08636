/*
 * Runs the home page of the in-game web browser: a search field, a suggestion box listing research
 * subjects, and up to three buttons for recently visited pages. PopulateSuggestionBox and
 * OnClickSuggestionButton walk ResearchSubject.currentGameListe with the same filter and counter,
 * so a suggestion button's index picks the same subject in both. Choosing a suggestion stores it
 * through SetSelectedResearch. The search button then opens that subject's lead page through main,
 * or logs a query anomaly if nothing is selected, and always clears the selection afterwards.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Web
{
    public class WebPageHome : WebPage
    {
        public FWebPrefab main;

        public Color32 greyColor;
        public TextMeshProUGUI searchTXT;
        public TextMeshProUGUI suggestionTXT;
        public TextMeshProUGUI lastVisitedTXT;
        public GameObject lastVisitedContainer;
        public Button[] lastVisitedButtons;
        public Image suggestionIcon;
        public GameObject suggestionBox;
        public Image prevIcon;
        public Image homeIcon;
        public ResearchSubject selectedResearch;
        public GameObject[] suggestionButtons;
        /// <summary>
        /// UpdateLastVisited reads one entry per last-visited button, so this array must be at
        /// least as long as lastVisitedButtons; None entries hide their button.
        /// </summary>
        public WebPageType[] lastVisited = new WebPageType[3];

        /// <summary>
        /// Only _baseColor is applied; _skin is not read here.
        /// </summary>
        public override void SetSkin(WebPageSkin _skin, Color _baseColor)
        {
            searchTXT.color = _baseColor;
            suggestionIcon.color = _baseColor;
            prevIcon.color = _baseColor;
            homeIcon.color = _baseColor;
            foreach (var item in lastVisitedButtons)
            {
                item.GetComponentInChildren<TextMeshProUGUI>().color = _baseColor;
            }

        }

        /// <summary>
        /// A null subject restores the grey "suggestions..." placeholder, while a subject shows its
        /// translated sub-subject name in the page's base color.
        /// </summary>
        public void SetSelectedResearch(ResearchSubject _r)
        {
            selectedResearch = _r;
            if (selectedResearch != null)
            {
                suggestionTXT.text = selectedResearch.GetLeadWeb(false).GetUnderSubjectName_Translated();
                suggestionTXT.color = (main.GetBaseColor());
            }
            else
            {
                suggestionTXT.text = MSG.GetWord("suggestions") + "...";
                suggestionTXT.color = greyColor;
            }
        }



        public override void Start()
        {
            base.Start();
            searchTXT.text = MSG.GetWord("search");

            // Labels start empty and are filled later by UpdateLastVisited.
            for (int i = 0; i < lastVisitedButtons.Length; i++)
            {
                lastVisitedButtons[i].GetComponentInChildren<TextMeshProUGUI>().text = "";
            }
        }

        public void OnClickHideBox()
        {
            suggestionBox.SetActive(false);
            main.PlayOneShot(BanqueSonore.instance.data.webPrev);
        }

        public void OnClickShowBox()
        {
            suggestionBox.SetActive(true);
            main.PlayOneShot(BanqueSonore.instance.data.webPrev);
        }

        public void OnClickSuggestionButton(int _id)
        {
            suggestionBox.SetActive(false);

            // incr counts only subjects that are added to the current game and have a lead page,
            // matching the numbering in PopulateSuggestionBox. For example, if the first subject
            // in the list is not added and the second is, the second gets index 0, so _id 0
            // selects it.
            int incr = 0;
            foreach (var t in ResearchSubject.currentGameListe)
            {
                if (t.IsAddedToCurrentGame())
                {
                    if (t.GetLeadWebPage(true) != WebPageType.None)
                    {
                        if (_id == incr)
                        {
                            SetSelectedResearch(t);
                            suggestionBox.SetActive(false);
                            main.PlayOneShot(BanqueSonore.instance.data.webPrev);
                        }
                        incr++;
                    }
                }
            }
        }

        /// <summary>
        /// a indexes lastVisited directly, so it must be within that array's bounds.
        /// </summary>
        public void OnClick_LastVisited(int a)
        {
            main.PlayOneShot(BanqueSonore.instance.data.webResearchClickAndLoad);
            main.CallWebPage(lastVisited[a], true, false);
        }

        public void OnClick_SearchBtn()
        {
            // With nothing selected, the "query_X" anomaly text has its [X] replaced by the
            // "searchSuggestion" word and is logged with a zero time span.
            if (selectedResearch == null)
            {
                main.PlayOneShot(BanqueSonore.instance.data.webResearchClick);
                main.logicAction.CompositeDetailled(MSG.GetAnomaly("query_X").Replace("[X]", MSG.GetWord("searchSuggestion")), main.logicAction, true, new System.TimeSpan(0, 0, 0));

            }
            else
            {
                main.PlayOneShot(BanqueSonore.instance.data.webResearchClickAndLoad);
                main.CallWebPage(selectedResearch.GetLeadWebPage(false), true, false);
            }

            // This runs in both branches, so the search field always returns to its placeholder
            // after a search attempt.
            SetSelectedResearch(null);
        }

        public void PopulateSuggestionBox()
        {
            List<string> allResearch = new List<string>();

            int incr = 0;
            foreach (var t in ResearchSubject.currentGameListe)
            {
                if (t.IsAddedToCurrentGame())
                {
                    if (t.GetLeadWebPage(true) != WebPageType.None)
                    {
                        // Labels carry the zero-based index, e.g. "0. name", which is the same
                        // value OnClickSuggestionButton receives as _id.
                        allResearch.Add(incr + ". " + t.GetLeadWeb(false).GetUnderSubjectName_Translated());
                        incr++;
                    }
                }
            }

            // Subjects beyond the number of buttons are not shown, and unused buttons are hidden.
            for (int i = 0; i < suggestionButtons.Length; i++)
            {
                if (i < allResearch.Count)
                {
                    suggestionButtons[i].GetComponentInChildren<TextMeshProUGUI>().text = allResearch[i];

                    suggestionButtons[i].SetActive(true);

                }
                else
                {
                    suggestionButtons[i].SetActive(false);


                }
            }
        }

        public void UpdateLastVisited()
        {
            bool containElement = false;
            for (int i = 0; i < lastVisitedButtons.Length; i++)
            {
                // The label shows the enum member's name.
                lastVisitedButtons[i].GetComponentInChildren<TextMeshProUGUI>().text = lastVisited[i].ToString();
                lastVisitedButtons[i].gameObject.SetActive(lastVisited[i] != WebPageType.None);
                if (lastVisited[i] != WebPageType.None)
                    containElement = true;
            }
            // The container is shown only if at least one entry is not None.
            lastVisitedContainer.SetActive(containElement);
        }



        public void CmdSwapBoxDisplay()
        {
            // Toggles the box from its current state, unlike the explicit show and hide handlers
            // above.
            suggestionBox.SetActive(!suggestionBox.activeSelf);
            main.PlayOneShot(BanqueSonore.instance.data.webPrev);
        }





    }
}
