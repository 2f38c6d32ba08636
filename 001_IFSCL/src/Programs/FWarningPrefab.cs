/*
 * Backs a warning window; each started instance adds itself once to the static liste, which RazALL
 * empties. On open the tooltip and the auto-close gauge are hidden, and the tooltip is set up for
 * latestReadmeLink. Its collider is enabled only when a link is set and custom game tooltips are
 * on. The gauge appears when opening finishes, closing clears the link, and pointer enter and exit
 * show and hide the tooltip.
 */
using IFSCL.Save;
using System.Collections.Generic;
using UnityEngine;
using JetBrains.Annotations;

namespace IFSCL.Programs
{
	public class FWarningPrefab : FContentPrefab
	{
		public static List<FWarningPrefab> liste = new List<FWarningPrefab>();

		public PrgWarning actionLinked;

                public TMPro.TextMeshProUGUI descriptionTXT;

                public ReadmeCat latestReadmeLink;

                public GameObject commonTooltipCollider;
                public CommonTooltip commonTooltip;


                public void Init(PrgWarning _ac)
		{
			actionLinked = _ac;
		}

		public void Start()
		{
			if (!liste.Contains(this))
			{
				liste.Add(this);
			}
		}

		public void OnOpenCall()
		{
			commonTooltipCollider.SetActive(false);
			commonTooltip.Hide(true);
			autoCloseGauge.Hide();

			if ((latestReadmeLink == 0) || (!SavedSettingsOptions.customGameTooltipsEnabled.ToBool()))
			{
				commonTooltipCollider.SetActive(false);
				commonTooltip.SetupHelp(0);
			}
			else
			{

				commonTooltipCollider.SetActive(true);
				commonTooltip.SetupHelp(latestReadmeLink);
			}
		}

		public void OnOpenFinished()
		{
			autoCloseGauge.Display();
		}
		public void OnCloseStarted()
		{
			latestReadmeLink = 0;
		}


		[UsedImplicitly]
		public void OnPointerEnterTooltip()
		{
			commonTooltip.Display();
		}
		[UsedImplicitly]
		public void OnPointerExitTooltip()
		{
			commonTooltip.Hide(true);
		}

		public static void RazALL()
		{
			liste.Clear();
		}

	}
}
