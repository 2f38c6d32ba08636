/*
 * Web page that opens on a loading placeholder. OnLoadingArticleComplete swaps in the scroll view
 * and grows it vertically over 0.25 seconds.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.Programs.Web
{
    public class WebPageWarriorPrincess : WebPage
    {
        public GameObject loadingArticle;
        public GameObject scrollView;


        public override void ShowFromCall()
        {
            base.ShowFromCall();
            loadingArticle.SetActive(true);
            scrollView.SetActive(false);
        }

        public void OnLoadingArticleComplete()
        {
            loadingArticle.SetActive(false);
            scrollView.SetActive(true);
            // The Y scale goes back to 0 before the tween, so the view grows from flat each time
            // the article loads.
            scrollView.transform.localScale = new Vector3(1, 0, 1);
            scrollView.transform.DOScaleY(1, 0.25f);
        }
    }
}
