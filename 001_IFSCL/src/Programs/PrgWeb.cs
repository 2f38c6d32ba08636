/*
 * Window program wrapping an FWebPrefab web view: on open it sizes the window, applies the startup
 * skin, loads the home page and fills its suggestion box, and it forwards resets, shortcuts and
 * countdown completion to the view. Password pages go through the crypto hooks, which accept
 * crypto only while the password prompt shows and, on success, hide it and load the stored
 * destination. Initialisation must run first, since it assigns graph and creates the countdown
 * unit that the other hooks use.
 */
using IFSCL.Programs.Web;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public class PrgWeb : ProgramsF
    {
        public FWebPrefab graph;
        public bool init = false;

        public void ScaleDownWindow()
        {
            ChangerTailleOriginelle(670f, 470f, false, false);
        }

        public override void UpdateTimersFast()
        {
            IsOpen(true);
        }

        public override void OnOpenCall()
        {
            ChangerTailleOriginelle(670f, 470f, true, true);
            graph.OnOpenCall();
        }

        public override void OnOpenStarted()
        {
            graph.SetSkin(webSkinOnStartup);
            graph.CallWebPage(WebPageType.home, false, true);
            graph.homePage.PopulateSuggestionBox();
        }

        private void HandleCountdownComplete()
        {
            graph.OnCountdownComplete();
        }

        public override void Raz_FromFenleren()
        {
            graph.Raz_FromFenleren();
        }

        public override void OnOpenFinished()
        {
            // The bark sound plays only when the view is showing the KIWI skin.
            if (graph.currentSkin == WebPageSkin.KIWI)
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.sonHelpKiwiBark, 1f);
            }
            base.OnOpenFinished();
        }

        public void ScaleUpWindow()
        {
            ChangerTailleOriginelle(670f, 508f, false, false);
        }

        public override void OnCryptoCompleted()
        {
            PlayOneShot(BanqueSonore.instance.data.webPasswordCrack);
            graph.HidePasswordPrompt(false);
            graph.CallWebPage(graph.passwordDestination, false, false);
        }

        public override bool CanReceiveCrypto()
        {
            // With no prompt on screen there is nothing to crack, so the crypto is refused with a
            // grey message.
            if (!graph.passwordPrompt.activeSelf)
            {
                AffSentence("nothingToBreak", MSGcolor.grey);
                return false;
            }
            return true;
        }

        public override void OnCloseStarted(bool direct = false)
        {
            graph.DisplayCountdown(false);
        }

        /// <summary>
        /// Static, so it is shared by every instance; Initialisation resets it to KIWI.
        /// </summary>
        public static WebPageSkin webSkinOnStartup = WebPageSkin.KIWI;

        public override void OnKeyboardShortcuts()
        {
            if (IsOpen(true))
            {
                graph.OnKeyboardShortcuts();
            }
        }

        public override void OnCryptoCancelled()
        {
            graph.HidePasswordPrompt(false);
        }

        public PrgWeb(params object[] args)
            : base(args)
        {
            // Only the SC target registers this bridge delegate, letting other code launch the
            // browser.
            if (osTarget == OSTarget.SC) ProgramsBridge.webBrowserExecuteSC = () => Execution(true, false);
        }

        public void OnResearchSubjectAdded()
        {
            // The suggestion box is refreshed only while the window is open.
            if (IsOpen(false))
            {
                graph.homePage.PopulateSuggestionBox();
            }
        }

        public override bool RequireBoostedCrypto()
        {
            // The short-circuit skips the page lookup when no destination is set.
            return graph.passwordDestination != WebPageType.none && (graph.GetWebPageByType(graph.passwordDestination).needBoostedCrypto);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FWebPrefab>();
            webSkinOnStartup = WebPageSkin.KIWI;
            // The countdown id combines a prefix with the target, e.g. "web_SC" for the SC target.
            graph.countdownUnit = CountdownUnit.CreateNew("web_" + osTarget, graph.countdown, HandleCountdownComplete);
        }
    }
}
