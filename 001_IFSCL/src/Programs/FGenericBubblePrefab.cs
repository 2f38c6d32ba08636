/*
 * Base for bubble windows with HP and AP bars. CloseFromAnim lets an animation event close the
 * window. The Display methods move a bar's fill by 0.01 per call, scaled by Time.timeScale, either
 * toward a target or down to zero.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public abstract class FGenericBubblePrefab : FContentPrefab
	{
		public UnityEngine.UI.Image hpBar;
		public UnityEngine.UI.Image apBar;


		public void CloseFromAnim()
		{
			logicAction.CloseWin(false);
		}

		public virtual void AnmEvent_LoadCircle()
		{ }

		public void DisplayHP(float _hpDivision)
		{
			if (hpBar.fillAmount > _hpDivision)
				hpBar.fillAmount -= 0.01f * Time.timeScale;
			else if (hpBar.fillAmount < _hpDivision)
				hpBar.fillAmount += 0.01f * Time.timeScale;
		}
		public void DisplayAP(float _apDivision)
		{
			if (apBar.fillAmount > _apDivision)
				apBar.fillAmount -= 0.01f * Time.timeScale;
			else if (apBar.fillAmount < _apDivision)
				apBar.fillAmount += 0.01f * Time.timeScale;
		}
		public void DisplayHP_NoRef()
		{
			// Below 0.04 the bar snaps straight to 0 instead of taking more small steps.
			if (hpBar.fillAmount > 0.04f)
				hpBar.fillAmount -= 0.01f * Time.timeScale;
			else
				hpBar.fillAmount = 0;
		}
		public void DisplayAP_NoRef()
		{
			if (apBar.fillAmount > 0.04f)
				apBar.fillAmount -= 0.01f * Time.timeScale;
			else
				apBar.fillAmount = 0;
		}
	}
}
