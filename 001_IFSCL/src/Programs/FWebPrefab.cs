using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using IFSCL.Programs.Web;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    /// <summary>
    /// Browser-style panel that owns a set of web pages, keeps track of which one is current, sends
    /// keyboard input to the current page's input tooltip, and runs the password prompt, the
    /// countdown overlay and the visual skin shared by all pages.
    /// </summary>
    public class FWebPrefab : FContentPrefab, IKeys
    {
        /// <summary>
        /// Index of the last slot written in homePage.lastVisited: -1 means none yet, then 0, 1 and
        /// 2 in turn, after which writing wraps back to slot 0.
        /// </summary>
        public int lastVisitedEdited = -1;
        public Button prevBtn;
        public Button homeBtn;
        public TextMeshProUGUI urlTXT;
        public Image homeMask;
        public WebPageLoading loadingPage;
        public WebPageHome homePage;
        /// <summary>
        /// Searched one by one by wpType in GetWebPageByType, so if two pages share a type, only
        /// the first is ever reached.
        /// </summary>
        public WebPage[] webPages;
        /// <summary>
        /// Change this through SetCurrentWebPage, which also refreshes the URL text and the sync
        /// tooltip together with it.
        /// </summary>
        public WebPage current;
        public WebPage disconnected;
        public TextMeshProUGUI disconnectedInfoTXT;
        public TextMeshProUGUI disconnectedTitleTXT;
        public WebPageSkin currentSkin = WebPageSkin.KIWI;
        public Countdown countdown;
        public CountdownUnit countdownUnit;
        public GameObject countdownContainer;
        public GameObject passwordPrompt;
        public GameObject warningSecurity;
        public Image passwordResize;
        /// <summary>
        /// Indexed by GetBaseColor: 0 for YIPPEE and any other skin, 1 for KIWI, 2 for PENGO, so it
        /// needs at least three entries.
        /// </summary>
        public Color[] skinMainColor;
        public GameObject[] yippeeAssets;
        public GameObject[] kiwiAssets;
        public GameObject[] pengoAssets;
        public GameObject keyboardInteractContainer;
        public ReadySyncTooltip syncReadyTooltip;

        /// <summary>
        /// Recorded each time the prompt opens, so it names the page the prompt was opened for.
        /// </summary>
        public WebPageType passwordDestination;

        public void OnOpenCall()
        {
            autoCloseGauge.Hide();
        }

        public void Raz_FromFenleren()
        {
            foreach (WebPage wp in webPages)
            {
                wp.Raz_FromFenleren();
            }
        }

        /// <summary>
        /// Acts only while the current page's input tooltip is active, and does nothing while that
        /// tooltip is searching or a web item is selected. Delete and Backspace remove a character,
        /// Tab moves to the next field, and Return or keypad Enter confirm. Any other input is
        /// added only if VarG.desiredStringKeys contains it.
        /// </summary>
        public void OnKeyboardShortcuts()
        {
            if (current.webInputTooltip != null && current.webInputTooltip.gameObject.activeSelf) {
                //Check for special inputString
                if (current.webInputTooltip.isSearching) {
                    return;
                }
                if (current.selectedWebItem != null) {
                    return;
                }

                if (Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.Backspace)) {
                    RemoveChar();
                } else {
                    //Key's to need check and add char
                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Tab)) {
                        if (Input.GetKeyDown(KeyCode.Tab)) {
                            NextField();
                        } else {
                            ConfirmOrNext();
                        }
                    } else {
                        //Key's to check and add char
                        if (Input.inputString != "" && VarG.desiredStringKeys.Contains(Input.inputString)) {
                            // Only the first character is added, even when several characters
                            // arrived in the same frame.
                            AddChar(Input.inputString.ToCharArray()[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every page is deactivated before home is shown, so home is the only page on screen at
        /// startup.
        /// </summary>
        public void Start()
        {
            prevBtn.interactable = false;
            homeBtn.interactable = false;
            countdownContainer.SetActive(false);
            keyboardInteractContainer.gameObject.SetActive(false);

            foreach (WebPage wp in webPages)
            {
                wp.gameObject.SetActive(false);
            }

            // fromHome is false so the loading page is skipped, and direct is true so the home
            // mask is filled at once with no tween.
            CallWebPage(WebPageType.home, false, true);

            warningSecurity.SetActive(false);
            SetSkin(currentSkin);
        }

        public void SetSyncTooltip(ReadySyncTooltip _obj)
        {
            syncReadyTooltip = _obj;
        }

        public void OnClick_PrevBtn()
        {
            BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.webPrev, Pupitre.GetCurrentlyUsedOS());
            // While the password prompt is open, Prev only closes it; a second press then goes
            // back to current.prevPage.
            if (passwordPrompt.activeSelf) {
                HidePasswordPrompt();
            } else {
                CallWebPage(current.prevPage, false);
            }
        }

        public void OnClick_HomeBtn()
        {
            BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.webPrev, Pupitre.GetCurrentlyUsedOS());
            CallWebPage(WebPageType.home, false , false);
        }

        /// <summary>
        /// The page whose timer ran out is flagged so that DisplayPasswordPrompt later shows the
        /// security warning for it. Its prevPage is copied to the disconnected page before
        /// navigating, because CallWebPage replaces current.
        /// </summary>
        public void OnCountdownComplete()
        {
            current.needBoostedCrypto = true;
            disconnected.prevPage = current.prevPage;
            CallWebPage(WebPageType.disconnecting, false, false);
            // This runs after navigation, so current is now the page just shown, and the title
            // uses the URL base of that page's prevPage.
            disconnectedTitleTXT.text = GetWebPageByType(current.prevPage).GetURLBase();
            PlayOneShot(BanqueSonore.instance.data.webPageDisconnected);
        }

        /// <summary>
        /// Checks the container's active state in both branches, so repeated calls with the same
        /// value neither restart the timer nor rescale the window a second time.
        /// </summary>
        public void DisplayCountdown(bool _onOff)
        {
            if (_onOff) {
                if (!countdownContainer.gameObject.activeSelf) {
                    countdownContainer.gameObject.SetActive(true);
                    keyboardInteractContainer.gameObject.SetActive(true);
                    ProgramsF.GetAByOS<PrgWeb>(osTarget).ScaleUpWindow();
                    countdown.Setup(logicAction);
                    countdownUnit.SetTimer(100f, false, true);
                    countdown.StartTimerAnm();
                    countdownUnit.Launch();
                }
            } else if (countdownContainer.gameObject.activeSelf) {
                countdownContainer.gameObject.SetActive(false);
                keyboardInteractContainer.gameObject.SetActive(false);
                ProgramsF.GetAByOS<PrgWeb>(osTarget).ScaleDownWindow();
                countdownUnit.Stop();
            }
        }

        public void NextField()
        {
            current.webInputTooltip.OnNextField(current.wpType);
        }

        //BUTTON SPECIAL
        public void ConfirmOrNext()
        {
            current.webInputTooltip.OnConfirmOrNext(current.wpType);
        }

        /// <summary>
        /// The letter sound plays only when the tooltip accepts the character; RemoveChar below
        /// follows the same rule.
        /// </summary>
        public void AddChar(char _char)
        {
            if (current.webInputTooltip.TryAddChar(_char)) {
                PlayOneShot(BanqueSonore.instance.data.scipioLetterAdd, 1f);
            }
        }

        public void RemoveChar()
        {
            if (current.webInputTooltip.TryRemoveChar()) {
                PlayOneShot(BanqueSonore.instance.data.scipioLetterRemove, 1f);
            }
        }

        /// <summary>
        /// Does nothing if the prompt is already open. The prompt is reparented under the current
        /// page and starts with a Y scale of 0 and a height of 0. It scales to full height in 0.1s,
        /// and only then grows from 670x0 to 670x330 over 0.25s.
        /// </summary>
        public void DisplayPasswordPrompt(WebPageType wpt)
        {
            if (passwordPrompt.activeSelf) {
                return;
            }

            passwordDestination = wpt;
            passwordPrompt.SetActive(true);
            passwordPrompt.transform.SetParent(current.transform);
            passwordPrompt.transform.localScale = new Vector3(1f, 0f, 1f);
            // Moves the gradient to the end of its sibling list, which Unity UI draws last among
            // those siblings.
            current.gradient.transform.SetAsLastSibling();
            passwordResize.rectTransform.sizeDelta = new Vector2(670, 0f);
            passwordPrompt.transform.DOScaleY(1f, 0.1f).OnComplete(() => {
                DOTweenModuleUI.DOSizeDelta(passwordResize.rectTransform, new Vector2(670, 330), 0.25f, false);
            });

            // The warning shows only for a destination that OnCountdownComplete has flagged.
            warningSecurity.SetActive(GetWebPageByType(wpt).needBoostedCrypto);
            PlayOneShot(BanqueSonore.instance.data.webPasswordShow);
        }

        /// <summary>
        /// With direct false, the height shrinks to 0 over 0.25s, then the Y scale drops to 0 over
        /// 0.5s, and only then is the prompt deactivated. With direct true, it is deactivated at
        /// once. Either way it is reparented back to this panel immediately and the hide sound
        /// plays.
        /// </summary>
        public void HidePasswordPrompt(bool direct = false)
        {
            if (!passwordPrompt.activeSelf) {
                return;
            }
            
            if (!direct) {
                DOTweenModuleUI.DOSizeDelta(passwordResize.rectTransform, new Vector2(670, 0), 0.25f, false).OnComplete(ScaleDownPasswordPrompt);
            } else {
                passwordPrompt.SetActive(false);
            }
            
            passwordPrompt.transform.SetParent(this.transform);
            PlayOneShot(BanqueSonore.instance.data.webPasswordHide);
        }

        private void ScaleDownPasswordPrompt()
        {
            passwordPrompt.transform.DOScaleY(0, 0.5f).OnComplete(() => { passwordPrompt.SetActive(false); });
        }

        /// <summary>
        /// The sync tooltip is taken from the page's input tooltip only when the page has a
        /// selection; otherwise it is cleared to null.
        /// </summary>
        public void SetCurrentWebPage(WebPage _page)
        {
            if (_page.HasSelection()) {
                SetSyncTooltip(_page.webInputTooltip.syncReadyTooltip);
            } else {
                SetSyncTooltip(null);
            }
            current = _page;
            urlTXT.text = _page.GetURL(currentSkin);
        }

        /// <summary>
        /// Returns null when no page matches; CallWebPage treats that case as a request for home.
        /// </summary>
        public WebPage GetWebPageByType(WebPageType _loadPageType)
        {
            foreach (WebPage wp in webPages) {
                if (wp.wpType == _loadPageType) {
                    return wp;
                }
            }
            return null;
        }

        public Color GetBaseColor()
        {
            switch (currentSkin) {
                case WebPageSkin.KIWI:
                    return skinMainColor[1];
                case WebPageSkin.PENGO:
                    return skinMainColor[2];
                default:
                    return skinMainColor[0];
            }
        }

        /// <summary>
        /// Every page receives the skin and its base color. Each asset group is active only for its
        /// own skin, so a skin outside the three named ones leaves all groups inactive.
        /// </summary>
        public void SetSkin(WebPageSkin _skin)
        {
            currentSkin = _skin;
            foreach (WebPage wp in webPages) {
                wp.SetSkin(_skin, GetBaseColor());
            }
            foreach (GameObject go in yippeeAssets) {
                go.SetActive(_skin == WebPageSkin.YIPPEE);
            }
            foreach (GameObject go in kiwiAssets) {
                go.SetActive(_skin == WebPageSkin.KIWI);
            }
            foreach (GameObject go in pengoAssets) {
                go.SetActive(_skin == WebPageSkin.PENGO);
            }
            disconnectedInfoTXT.color = GetBaseColor();
        }

        /// <summary>
        /// The password prompt is always closed at once first. With fromHome true and direct false,
        /// the loading page becomes current, and the real display is deferred to the delegate given
        /// to the loading page. In every other case the page is shown immediately, so direct takes
        /// priority over fromHome.
        /// </summary>
        public void CallWebPage(WebPageType _loadPageType, bool fromHome, bool direct = false)
        {
            void ShowRequestedPage()
            {
                //Hide Other
                foreach (WebPage wp in webPages)
                {
                    // Home is left out of this loop, so the home page is not hidden when moving to
                    // another page.
                    if (wp != homePage)
                    {
                        wp.Hide(true);
                    }
                }

                // An unknown page type falls back to home, which resets navigation, clears the
                // selected research and hides the countdown.
                if (GetWebPageByType(_loadPageType) == null || _loadPageType == WebPageType.home)
                {
                    //Home
                    SetCurrentWebPage(homePage);
                    homePage.UpdateLastVisited();
                    homePage.SetSelectedResearch(null);
                    if (direct)
                    {
                        homeMask.fillAmount = 1;
                    }
                    else
                    {
                        homeMask.fillAmount = 0;
                        homeMask.DOFillAmount(1, 0.5f);
                    }
                    homePage.ShowFromCall();

                    prevBtn.interactable = false;
                    homeBtn.interactable = false;
                    DisplayCountdown(false);

                }
                else
                {
                    prevBtn.interactable = true;
                    homeBtn.interactable = true;
                    SetCurrentWebPage(GetWebPageByType(_loadPageType));

                    // Neither the disconnecting page nor a page with a selection is recorded in
                    // the last-visited history.
                    if (_loadPageType != WebPageType.disconnecting)
                    {
                        if (!GetWebPageByType(_loadPageType).HasSelection())
                        {
                            // A three-slot ring. Starting from -1, three new pages fill slots 0, 1
                            // and 2 and leave lastVisitedEdited at 2; a fourth page overwrites
                            // slot 0 and sets it to 0. Any value outside -1 to 2 writes nothing.
                            if (lastVisitedEdited == -1 || lastVisitedEdited == 2)
                            {
                                homePage.lastVisited[0] = _loadPageType;
                                lastVisitedEdited = 0;
                            }
                            else
                            {
                                if (lastVisitedEdited == 0)
                                {
                                    homePage.lastVisited[1] = _loadPageType;
                                    lastVisitedEdited = 1;
                                }
                                else
                                {
                                    if (lastVisitedEdited == 1)
                                    {
                                        homePage.lastVisited[2] = _loadPageType;
                                        lastVisitedEdited = 2;
                                    }
                                }
                            }
                        }
                    }

                    //Show the destination
                    GetWebPageByType(_loadPageType).ShowFromCall();

                    // Only these page types start the countdown. Moving to any other non-home page
                    // stops it and scales the window back down.
                    switch (_loadPageType)
                    {
                        case WebPageType.denfert:
                        case WebPageType.aiGov:
                        case WebPageType.timePrison:
                        case WebPageType.eviGov:
                        case WebPageType.rapl:
                            DisplayCountdown(true);
                            break;
                        default:
                            DisplayCountdown(false);
                            break;
                    }

                    homePage.UpdateLastVisited();
                }
            }

            //Hide passwordPrompt
            HidePasswordPrompt(true);

            if (fromHome && !direct) {
                SetCurrentWebPage(GetWebPageByType(WebPageType.loading));
                loadingPage.ShowDelegate(() => ShowRequestedPage());
            } else {
                ShowRequestedPage();
            }
        }

    }
}
