/*
 * Shows and hides a lock overlay for a firewall program. AddCadenas fades in a filter and plays
 * the lock animation. RemoveCadenas plays the closing animation and hides the filter once it has
 * faded out. SetActionLink must run first, since AddCadenas and AnmOnCadenasComplete read
 * actionLink.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class FFirewallPrefab : FContentPrefab
	{
		public Animator mainAnm;

		public RectTransform filtre;

		public PrgFirewall actionLink;

		public FFirewallPrefab()
		{
		}

		public void SetActionLink(PrgFirewall _action)
		{
			actionLink = _action;
		}

		public void AnmOnCadenasComplete()
		{
			actionLink.canClose = true;
		}

		public void AddCadenas()
		{
			filtre.GetComponent<CanvasGroup>().alpha = 0f;
			// Killing a hide fade that is still running stops its OnComplete from deactivating the
			// filter that is being shown.
			filtre.GetComponent<CanvasGroup>().DOKill();
			DOTweenModuleUI.DOFade(filtre.GetComponent<CanvasGroup>(), 1f, 1f);
			filtre.gameObject.SetActive(true);
			mainAnm.Play("cadenasAnm", -1, 0f);
			filtre.transform.SetParent(this.transform.parent);
			filtre.transform.localScale = Vector3.one;
			filtre.SetAsFirstSibling();
			float x = Pupitre.GetByOS(actionLink.osTarget).GetComponent<CanvasScaler>().referenceResolution.x;
			// The side of the square comes from the target console's reference width, so 1920
			// gives 1920 by 1920.
			filtre.sizeDelta = new Vector2(x, x);
		}

		public void RemoveCadenas()
		{
			mainAnm.Play("cadenasCloseAnm", -1, 0f);
			filtre.GetComponent<CanvasGroup>().DOKill();
			DOTweenModuleUI.DOFade(filtre.GetComponent<CanvasGroup>(), 0f, 0.5f).OnComplete(delegate
			{
				filtre.gameObject.SetActive(false);
			});
		}
	}
}
