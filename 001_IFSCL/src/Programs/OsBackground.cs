/*
 * Shows or hides the bars object by scaling only its Y axis to 1 or 0. This happens either at once
 * or as a DOTween tween lasting 2.1 s up and 1.8 s down, and the X scale is always kept.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.Programs
{
	public class OsBackground : MonoBehaviour
	{
		public GameObject barres;

		private void Awake()
		{
		}

		public void ScaleUpBars(bool direct)
		{
			if (direct)
			{
				barres.transform.localScale = new Vector3(barres.transform.localScale.x, 1f);
			}
			else
			{
				barres.transform.DOScaleY(1f, 2.1f);
			}
		}

		public void ScaleDownBars(bool direct)
		{
			if (direct)
			{
				barres.transform.localScale = new Vector3(barres.transform.localScale.x, 0f);
			}
			else
			{
				barres.transform.DOScaleY(0f, 1.8f);
			}
		}

		private void OnDisable()
		{
		}
	}
}
