/*
 * Shows or hides a warning line on the agenda screen. The translated message depends on the
 * mission state and on whether enough entries are selected.
 */
using IFSCL.Programs;
using TMPro;
using UnityEngine;

namespace IFSCL.UI
{
	public class AgendaWarningWidget : MonoBehaviour
	{
		
		public void Hide()
		{
			base.gameObject.SetActive(false);
		}

		public bool IsActive()
		{
			return base.gameObject.activeInHierarchy;
		}

		public void Setup(string _sentenceToTranslate)
		{
			base.gameObject.SetActive(true);
			this.TXT.text = MSG.GetSentence(_sentenceToTranslate).UppercaseFirst();
		}

		public void UpdateWarning(bool isThereMinimumSelected)
		{
			Debug.Log("Agenda UpdateWarning " + isThereMinimumSelected);
			// A running or starting mission, or an anticipated attack, is checked before the
			// selection, so its message wins even when nothing is selected.
			if (MissionManager.started || MissionManager.isStarting || ProgramsF.GetAByOS<PrgCorruptedCode>(OSTarget.LP).IsAnticipatingAttack())
			{
				this.Setup("cannotStartSessionBcMissionWarning");
				return;
			}
			if (!isThereMinimumSelected)
			{
				this.Setup("cannotStartSessionWarning");
				return;
			}
			this.Hide();
		}

		public TextMeshProUGUI TXT;
	}
}
