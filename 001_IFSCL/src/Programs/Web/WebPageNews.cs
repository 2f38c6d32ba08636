/*
 * Runs a news web page that switches between a loading indicator and an article scroll view. Each
 * override first calls the base page method and then sets the visibility of the two objects, so
 * these toggles are the last visibility change these methods make. ShowFromCall puts the page into
 * its loading state. OnLoadingArticleComplete then hides the indicator and grows the scroll view
 * open vertically with a DOTween scale animation.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.Programs.Web
{
    public class WebPageNews : WebPage
    {
        /// <summary>
        /// Indicator shown while the article loads. Every method uses it without a null check, so
        /// it must be assigned before any of them runs.
        /// </summary>
        public GameObject loadingArticle;
        /// <summary>
        /// Holds the article content. It is hidden during loading and revealed by
        /// OnLoadingArticleComplete, which depends on its transform to run the open animation.
        /// </summary>
        public GameObject scrollView;

        public override void __BB_OBFUSCATOR_3()
        {
            base.__BB_OBFUSCATOR_61();
            loadingArticle.SetActive(true);
            scrollView.SetActive(false);
        }

        public override void __BB_OBFUSCATOR_8()
        {
            base.__BB_OBFUSCATOR_61();
            loadingArticle.SetActive(false);
            scrollView.SetActive(false);
        }

        public override void __BB_OBFUSCATOR_11()
        {
            base.ShowFromCall();
            loadingArticle.SetActive(true);
            scrollView.SetActive(false);
        }

        public override void __BB_OBFUSCATOR_5()
        {
            base.__BB_OBFUSCATOR_61();
            loadingArticle.SetActive(true);
            scrollView.SetActive(false);
        }

        public override void __BB_OBFUSCATOR_0()
        {
            base.__BB_OBFUSCATOR_61();
            loadingArticle.SetActive(false);
            scrollView.SetActive(false);
        }

        /// <summary>
        /// Each new show resets to the loading state, even if an article was visible before. The
        /// content stays hidden until OnLoadingArticleComplete is called.
        /// </summary>
        public override void ShowFromCall()
        {
            base.ShowFromCall();
            loadingArticle.SetActive(true);
            scrollView.SetActive(false);
        }

        public void __BB_OBFUSCATOR_14()
        {
            loadingArticle.SetActive(true);
            scrollView.SetActive(true);
            scrollView.transform.localScale = new Vector3(817, 155, 1457);
            scrollView.transform.DOScaleY(1886, 266);
        }

        public void __BB_OBFUSCATOR_4()
        {
            loadingArticle.SetActive(false);
            scrollView.SetActive(true);
            scrollView.transform.localScale = new Vector3(1388, 82, 155);
            scrollView.transform.DOScaleY(56, 47);
        }

        public override void __BB_OBFUSCATOR_16()
        {
            base.__BB_OBFUSCATOR_61();
            loadingArticle.SetActive(false);
            scrollView.SetActive(true);
        }

        /// <summary>
        /// Ends the loading state and is meant to follow ShowFromCall. Calling it again replays the
        /// open animation from a collapsed view.
        /// </summary>
        public void OnLoadingArticleComplete()
        {
            loadingArticle.SetActive(false);
            scrollView.SetActive(true);
            // Collapses the view to zero height and leaves X and Z at 1, so only the height
            // animates. Setting this before the tween makes every call start from 0, even if an
            // earlier tween is still running.
            scrollView.transform.localScale = new Vector3(1f, 0f, 1f);
            // Tweens Y scale from 0 to 1 over 0.25 seconds, so the article unfolds to full height
            // in a quarter second.
            scrollView.transform.DOScaleY(1f, .25f);
        }

        public override void __BB_OBFUSCATOR_15()
        {
            base.__BB_OBFUSCATOR_61();
            loadingArticle.SetActive(true);
            scrollView.SetActive(true);
        }

        public void __BB_OBFUSCATOR_1()
        {
            loadingArticle.SetActive(true);
            scrollView.SetActive(false);
            scrollView.transform.localScale = new Vector3(1643, 1142, 302);
            scrollView.transform.DOScaleY(1228, 988);
        }

        public void __BB_OBFUSCATOR_12()
        {
            loadingArticle.SetActive(true);
            scrollView.SetActive(true);
            scrollView.transform.localScale = new Vector3(471, 1618, 1894);
            scrollView.transform.DOScaleY(194, 1808);
        }

        public void __BB_OBFUSCATOR_10()
        {
            loadingArticle.SetActive(false);
            scrollView.SetActive(true);
            scrollView.transform.localScale = new Vector3(1633, 16, 1920);
            scrollView.transform.DOScaleY(1794, 1399);
        }

        public void __BB_OBFUSCATOR_9()
        {
            loadingArticle.SetActive(false);
            scrollView.SetActive(false);
            scrollView.transform.localScale = new Vector3(1974, 1550, 859);
            scrollView.transform.DOScaleY(1953, 1268);
        }

        public void __BB_OBFUSCATOR_13()
        {
            loadingArticle.SetActive(true);
            scrollView.SetActive(false);
            scrollView.transform.localScale = new Vector3(1977, 1841, 163);
            scrollView.transform.DOScaleY(1067, 844);
        }

        public override void __BB_OBFUSCATOR_7()
        {
            base.ShowFromCall();
            loadingArticle.SetActive(true);
            scrollView.SetActive(true);
        }

        public override void __BB_OBFUSCATOR_2()
        {
            base.__BB_OBFUSCATOR_61();
            loadingArticle.SetActive(true);
            scrollView.SetActive(true);
        }

        public void __BB_OBFUSCATOR_6()
        {
            loadingArticle.SetActive(true);
            scrollView.SetActive(false);
            scrollView.transform.localScale = new Vector3(756, 976, 1535);
            scrollView.transform.DOScaleY(1978, 1269);
        }
    }
}
