/*
 * Drives the in-game web browser window: it switches which page is shown, keeps the back and home
 * buttons and the URL text in step with the current page, and applies a visual skin to every page.
 * Navigation goes through CallWebPage, which can go through the loading page first, and then
 * LoadSubPage, which picks the page, records it among the home page's last visited entries and
 * turns the countdown on or off. The shared field current drives the URL, the back target, the
 * password prompt parent and keyboard input. When the countdown runs out, the browser is sent to
 * the disconnecting page.
 */
using System;
using System.Linq;
using DG.Tweening;
using IFSCL.Programs.Web;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public class FWebBrowserPrefab:FContentPrefab,IKeys
    {
        public Button prevBtn, homeBtn;
        public TextMeshProUGUI urlTXT;

        public WebPageLoading loadingPage;
        public WebPageHome homePage;
        public WebPage[] webPages;
        /// <summary>
        /// Index of the last slot written in homePage.lastVisited; -1 means none has been written
        /// yet.
        /// </summary>
        public int lastVisitedEdited=-1;
        public WebPage current;
        public WebPage disconnected;
        public TextMeshProUGUI disconnectedInfoTXT;
        public TextMeshProUGUI disconnectedTitleTXT;
        public Image homeMask;

        public Countdown countdown;
        public Image countdownFill;
        public GameObject tooltipContainer;

        public CountdownUnit countdownUnit;
        public GameObject countdownContainer;
        public GameObject passwordPrompt;
        public GameObject warningSecurity;
        public Image passwordResize;

        public WebPageSkin currentSkin = WebPageSkin.KIWI;
        public Color[] skinMainColor;

        public GameObject[] sissiAssets;
        public GameObject[] yippeeAssets;
        public GameObject[] kiwiAssets;
        public GameObject[] pengoAssets;

        public GameObject keyboardInteractContainer;

        public ReadySyncTooltip syncReadyTooltip;


        /// <summary>
        /// Resets the browser to its idle state: the nav buttons are off, the countdown is hidden,
        /// every page is hidden, and the home page is then shown instantly with direct set to true.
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
            
            CallWebPage(WebPageType.home,false,true);
            warningSecurity.SetActive(false);

            SetSkin(currentSkin);
            tooltipContainer.SetActive(false);
        }

        public void Raz_FromFenleren()
        {
            foreach (WebPage wp in webPages)
            {
                wp.Raz_FromFenleren();
            }
        }

        public void ScaleWindowWithoutCountdown()
        {
            ((PrgWebBrowser)logicAction).ScaleWindowWithoutCountdown();
        }
        
        public void ScaleWindowWithCountdown()
        {
            ((PrgWebBrowser)logicAction).ScaleWindowWithCountdown();
        }

        public void OnOpenCall()
        {
            autoCloseGauge.Hide();
        }

        public void SetSyncTooltip(ReadySyncTooltip _obj)
        {
            syncReadyTooltip = _obj;
        }
        
        /// <summary>
        /// Stores the skin, gives every page the skin and its colour, and enables each asset group
        /// only when its skin matches, so exactly the matching group stays visible.
        /// </summary>
        public void SetSkin(WebPageSkin _skin)
        {
            currentSkin = _skin;

            foreach (WebPage wp in webPages)
            {
                wp.SetSkin(_skin,GetBaseColor());
            }
            
            foreach (GameObject gob in yippeeAssets)
            {
                gob.SetActive(_skin==WebPageSkin.YIPPEE);
            }
            
            foreach (GameObject gob in kiwiAssets)
            {
                gob.SetActive(_skin==WebPageSkin.KIWI);
            }
            
            foreach (GameObject gob in sissiAssets)
            {
                gob.SetActive(_skin==WebPageSkin.SISSI);
            }
            
            foreach (GameObject gob in pengoAssets)
            {
                gob.SetActive(_skin==WebPageSkin.PENGO);
            }

            disconnectedInfoTXT.color = GetBaseColor();
        }

        /// <summary>
        /// Maps the skin to an entry of skinMainColor, so the array needs at least three entries;
        /// SISSI shares KIWI's colour at index 1, and any unlisted skin falls back to index 0.
        /// </summary>
        public Color GetBaseColor()
        {
            switch (currentSkin)
            {
                case WebPageSkin.YIPPEE:
                    return skinMainColor[0];
                case WebPageSkin.KIWI:
                    return skinMainColor[1];
                case WebPageSkin.PENGO:
                    return skinMainColor[2];
                case WebPageSkin.SISSI:
                    return skinMainColor[1];
                default:
                    return skinMainColor[0];
            }
        }

        /// <summary>
        /// Linear search that returns the first page whose wpType matches, or null when none does.
        /// </summary>
        public WebPage GetWebPageByType(WebPageType _loadPageType)
        {
            foreach (WebPage wp in webPages)
            {
                if (wp.wpType == _loadPageType)
                {
                    return wp;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Closes any open password prompt instantly before navigating. A non-direct call from home
        /// first shows the loading page and passes LoadSubPage to it as a callback; every other
        /// call loads the page at once.
        /// </summary>
        public void CallWebPage(WebPageType _loadPageType, bool fromHome,bool direct=false)
        {
            HidePasswordPrompt(true);

            if(fromHome && !direct){
                SetCurrentWebPage(GetWebPageByType(WebPageType.loading));
                loadingPage.ShowDelegate(() =>
                {
                    LoadSubPage(_loadPageType,direct);
                });
                return;
            }
            
            LoadSubPage(_loadPageType,direct);
        }

        /// <summary>
        /// Every page except the home page is hidden first, so only the target page ends up shown.
        /// </summary>
        private void LoadSubPage(WebPageType _loadPageType, bool direct)
        {
            foreach (WebPage wp in webPages)
            {
                if (wp != homePage)
                {
                    wp.Hide(true);
                }
            }

            WebPage target = GetWebPageByType(_loadPageType);

            // An unknown page type falls back to the home page. The mask fill is set straight to
            // full on a direct call and otherwise animates from 0 to 1 over 0.5s. The nav buttons
            // are disabled because home has nowhere to go back to.
            if (target == null || _loadPageType == WebPageType.home)
            {
                SetCurrentWebPage(homePage);
                homePage.UpdateLastVisited();
                homePage.SetSelectedResearch(null);

                if (direct)
                {
                    homeMask.fillAmount = 1f;
                }
                else
                {
                    homeMask.fillAmount = 0f;
                    homeMask.DOFillAmount(1f, 0.5f);
                }

                homePage.ShowFromCall();
                prevBtn.interactable = false;
                homeBtn.interactable = false;
                DisplayCountdown(false);
                return;
            }

            prevBtn.interactable = true;
            homeBtn.interactable = true;
            SetCurrentWebPage(target);

            // The disconnecting page and pages that have a selection are not recorded. Other pages
            // fill the three lastVisited slots in a rotating order: the first visit goes to slot
            // 0, then slot 1, then slot 2, and the fourth visit overwrites slot 0.
            if (_loadPageType != WebPageType.disconnecting && !target.HasSelection())
            {
                switch (lastVisitedEdited)
                {
                    case -1:
                    case 2:
                        homePage.lastVisited[0] = _loadPageType;
                        lastVisitedEdited = 0;
                        break;
                    case 0:
                        homePage.lastVisited[1] = _loadPageType;
                        lastVisitedEdited = 1;
                        break;
                    case 1:
                        homePage.lastVisited[2] = _loadPageType;
                        lastVisitedEdited = 2;
                        break;
                }
            }

            target.ShowFromCall();

            // The countdown is shown only for page types whose enum value is 7 to 9 or 11 to 13;
            // for example, a value of 10 hides it.
            int typeIndex = (int)_loadPageType;
            bool timedPage = (typeIndex >= 7 && typeIndex <= 9) || (typeIndex >= 11 && typeIndex <= 13);
            DisplayCountdown(timedPage);

            homePage.UpdateLastVisited();
        }

        /// <summary>
        /// Set the web browser current web page 
        /// </summary>
        public void SetCurrentWebPage(WebPage _page)
        {
            if (_page.HasSelection())
            {
                SetSyncTooltip(_page.webInputTooltip.syncReadyTooltip);
            }
            else
            {
                SetSyncTooltip(null);
            }
            
            current = _page;
            urlTXT.text = _page.GetURL(currentSkin);
        }
        
        /// <summary>
        /// Each frame, the countdown fill follows the progress that countdownUnit reports.
        /// </summary>
        public void Update()
        {
            countdownFill.fillAmount = countdownUnit.GetSpanTimeSinceStartupPoint();
        }

        #region Listener
        public void OnClick_PrevBtn()
        {
            BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.webPrev,Pupitre.GetCurrentlyUsedOS());

            // While the password prompt is open, Back closes it with its animation and does not
            // navigate.
            if (passwordPrompt.activeSelf==true)
            {
                HidePasswordPrompt(false);
                return;
            }
            
            CallWebPage(current.prevPage,false);
        }
        public void OnClick_HomeBtn()
        {
            
            BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.webPrev,Pupitre.GetCurrentlyUsedOS());
           CallWebPage(WebPageType.home,false);
        }
        #endregion

        #region Password Prompt
        public WebPageType passwordDestination;
        /// <summary>
        /// A second call is ignored while the prompt is open. The prompt is reparented onto the
        /// current page and opens in two steps: it scales vertically from 0 to 1 over 0.1s, then
        /// its height grows from 0 to 330 over 0.25s.
        /// </summary>
        public void DisplayPasswordPrompt(WebPageType wpt)
        {
            if (passwordPrompt.activeSelf == true)
            {
                return;
            }
            
            passwordDestination = wpt;
            tooltipContainer.SetActive(true);
            passwordPrompt.SetActive(true);
            passwordPrompt.transform.SetParent(current.transform);
            passwordPrompt.transform.localScale = new Vector3(1f, 0f, 1f);
            // Making the gradient the last sibling draws it above the newly added prompt.
            current.gradient.transform.SetAsLastSibling();

            passwordResize.rectTransform.sizeDelta = new Vector2(670f, 0f);
            passwordPrompt.transform.DOScaleY(1f,0.1f).OnComplete(() =>passwordResize.rectTransform.DOSizeDelta(new Vector2(670f,330f),0.25f));
            
            // The destination page must exist, because its needBoostedCrypto flag decides whether
            // the security warning is shown.
            warningSecurity.SetActive(GetWebPageByType(wpt).needBoostedCrypto);

            PlayOneShot(BanqueSonore.instance.data.webPasswordShow);
        }
        /// <summary>
        /// Does nothing if the prompt is already closed. The animated path shrinks the height and
        /// then the scale before deactivating. The prompt moves back under the browser at once,
        /// even while that animation is still running.
        /// </summary>
        public void HidePasswordPrompt(bool direct=false)
        {
            if (passwordPrompt.activeSelf == false)
            {
                return;
            }

            tooltipContainer.SetActive(false);

            if (direct == false)
            {
                passwordResize.rectTransform.DOSizeDelta(new Vector2(670f, 0f), 0.25f).OnComplete(
                    () => passwordPrompt.transform.DOScaleY(0f, 0.5f).OnComplete(() =>
                        passwordPrompt.SetActive(false)));
            }
            else
            {
                passwordPrompt.SetActive(false);
            }

            passwordPrompt.transform.SetParent(transform);
            
            PlayOneShot(BanqueSonore.instance.data.webPasswordHide);
        }
        #endregion

        #region Log
        /// <summary>
        /// Acts only when the visibility actually changes, so moving between two timed pages keeps
        /// the running timer instead of restarting it. Showing the countdown enlarges the window,
        /// sets the timer to 100 and launches it; hiding it shrinks the window and stops the timer.
        /// </summary>
        public void DisplayCountdown(bool _onOff)
        {
            if (_onOff == true)
            {
                if (countdownContainer.gameObject.activeSelf==false)
                {
                    countdownContainer.gameObject.SetActive(true);
                    keyboardInteractContainer.gameObject.SetActive(true);
                    ProgramsF.GetAByOS<PrgWebBrowser>(osTarget).ScaleWindowWithCountdown();

                    countdown.Setup(logicAction);
                    countdownUnit.SetTimer(100f);
                    countdown.StartTimerAnm();
                    countdownUnit.Launch();
                }
            }
            else
            {
                if (countdownContainer.gameObject.activeSelf == true)
                {
                    countdownContainer.gameObject.SetActive(false);
                    keyboardInteractContainer.gameObject.SetActive(false);
                    ProgramsF.GetAByOS<PrgWebBrowser>(osTarget).ScaleWindowWithoutCountdown();

                    countdownUnit.Stop();
                }
            }
        }
        #endregion

        /// <summary>
        /// The timed-out page is flagged as needing boosted crypto, and its back target is copied
        /// to the disconnected page so that Back from there leads to the same place.
        /// </summary>
        public void OnCountdownComplete()
        {
            if (current != null)
            {
                current.needBoostedCrypto = true;
                disconnected.prevPage = current.prevPage;
            }
            
            CallWebPage(WebPageType.disconnecting,false);

            // By this point current has changed; if it is the disconnected page, its prevPage is
            // the one copied above, so the title shows that page's base URL.
            if (current != null)
            {
                disconnectedTitleTXT.text = GetWebPageByType(current.prevPage).GetURLBase();
            }
            PlayOneShot(BanqueSonore.instance.data.webPageDisconnected);
        }

        /// <summary>
        /// Keys are handled only while the current page has an active input tooltip, and are
        /// ignored during a search or while a web item is selected. Delete or Backspace removes a
        /// character, Tab moves to the next field, Return or Enter confirms, and other allowed
        /// input adds only its first character.
        /// </summary>
        public void OnKeyboardShortcuts()
        {
            if (current.webInputTooltip && current.webInputTooltip.gameObject.activeSelf)
            {
                if (current.webInputTooltip.isSearching)
                {
                    return;
                }

                if (current.selectedWebItem!=null)
                {
                    return;
                }

                
                if (Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.Backspace))
                {
                    RemoveChar();
                }
                else
                {
                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Tab))
                    {
                        if (Input.GetKeyDown(KeyCode.Tab))
                        {
                            NextField();
                        }
                        else
                        {
                            ConfirmOrNext();
                        }
                    }else if (Input.inputString != "" && VarG.desiredStringKeys.Contains(Input.inputString))
                    {
                        AddChar(Input.inputString.ToCharArray()[0]);
                    }
                }
            }
           
        }

        /// <summary>
        /// The sound plays only when the tooltip accepts the character; RemoveChar below follows
        /// the same rule.
        /// </summary>
        public void AddChar(char _char)
        {
            if (current.webInputTooltip.TryAddChar(_char))
            {
                PlayOneShot(BanqueSonore.instance.data.scipioLetterAdd);
            }
        }
        public void NextField()
        {
            current.webInputTooltip.OnNextField(current.wpType);
        }
        public void ConfirmOrNext()
        {
            current.webInputTooltip.OnConfirmOrNext(current.wpType);
        }
        public void RemoveChar()
        {
            if (current.webInputTooltip.TryRemoveChar())
            {
                PlayOneShot(BanqueSonore.instance.data.scipioLetterRemove);
            }
        }
    }
}
