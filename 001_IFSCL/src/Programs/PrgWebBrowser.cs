/*
 * Runs the in-game web browser window. Initialization resets the startup skin and creates a
 * countdown unit, named after the OS target, whose stop calls the prefab's completion handler.
 * Opening sizes the window, applies the startup skin, loads the home page and fills the
 * suggestions, and plays a bark sound when the skin is KIWI. In the crypto flow, crypto is
 * accepted only while a password prompt is showing; completion hides the prompt and loads the page
 * the password protected.
 */
using DG.Tweening;
using IFSCL.Programs.Web;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgWebBrowser : ProgramsF
    {
        /// <summary>
        /// Static, so every browser instance shares it. Each Initialisation sets it back to KIWI.
        /// </summary>
        public static WebPageSkin webSkinOnStartup = WebPageSkin.KIWI;
        public FWebBrowserPrefab graph;

        public PrgWebBrowser(params object[] args) : base(args) { }

        /// <summary>Initialise l'internet</summary>
        /// <param name="fenetreGameObject">Référence du prefab</param>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FWebBrowserPrefab>();
            webSkinOnStartup = WebPageSkin.KIWI;
            // Example: with OS target SC, the unit is named web_SC.
            graph.countdownUnit = CountdownUnit.CreateNew(
                "web_" + osTarget.ToString(),
                graph.countdown,
                _onStop: graph.OnCountdownComplete);
		}
        public void OnResearchSubjectAdded()
        {
            // Suggestions refresh at once only while the window is open. Otherwise they are filled
            // on the next open start.
            if (IsOpen(false))
            {graph.homePage.PopulateSuggestionBox();}
        }
        public override void Raz_FromFenleren()
        {
            graph.Raz_FromFenleren();
        }
        public override void OnOpenCall()
        {
            ChangerTailleOriginelle(670, 470, true, true);
            graph.OnOpenCall();
        }
        public void ScaleWindowWithoutCountdown()
        {
            ChangerTailleOriginelle(670, 470, false, false);
        }
        /// <summary>
        /// Same width as the default size but 38 units taller, 508 instead of 470.
        /// </summary>
        public void ScaleWindowWithCountdown()
        {
            ChangerTailleOriginelle(670, 508, false, false);
        }
        public override void OnOpenStarted()
        {
            graph.SetSkin(webSkinOnStartup);
            graph.CallWebPage(WebPageType.home,false);
            graph.homePage.PopulateSuggestionBox();
        }
        public override void OnOpenFinished()
        {
            if(graph.currentSkin == WebPageSkin.KIWI)
            {ASF_PlayOneShot(BanqueSonore.instance.data.sonHelpKiwiBark);}
            base.OnOpenFinished();
        }
        public override void OnCloseStarted(bool direct = false)
        {
            graph.DisplayCountdown(false);
        }
        public override bool RequireBoostedCrypto()
        {
            // With no pending destination, no boosted crypto is needed. Otherwise the target
            // page's own flag decides.
            if (graph.passwordDestination == WebPageType.NONE) return false;
            return graph.GetWebPageByType(graph.passwordDestination).needBoostedCrypto;
        }

        public override void OnCryptoCompleted()
        {
            PlayOneShot(BanqueSonore.instance.data.webPasswordCrack);
            graph.HidePasswordPrompt();
            // Loads the destination that was stored when the prompt appeared.
            graph.CallWebPage(graph.passwordDestination, false, false);
        }

        public override bool CanReceiveCrypto()
        {
            // Without a visible password prompt, the crypto is refused and a nothingToBreak
            // message is shown.
            if(!graph.passwordPrompt.activeSelf)
            {
                AffSentence("nothingToBreak", MSGcolor.yellow);
                return false;
            }
            return true;
        }
        public override void OnCryptoCancelled()
        {
            graph.HidePasswordPrompt();
        }
        public override void OnKeyboardShortcuts()
        {
            if(IsOpen(true))
            {
                graph.OnKeyboardShortcuts();
            }
        }
    }
}
