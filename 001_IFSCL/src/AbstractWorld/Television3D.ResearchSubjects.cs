/*
 * Unlocks research subjects for each tower attack type in listeInfos that has a matching subject
 * (meteor, power grid or autobus), adding each subject to the game only if it isn't there already.
 */
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.Programs;
using IFSCL.UI;
using Sirenix.OdinInspector;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
	public partial class Television3D : Camera3D_Manager
	{
		private void CheckResearchSubjects(bool forceCheckSubject)
		{
			// A forced check runs even while the television object is inactive.
			if (!forceCheckSubject && !gameObject.activeSelf)
			{
				return;
			}
			// Skips any check while a fade is in progress.
			if (FadeManager.instance.fadeStep != 0)
			{
				return;
			}
			// Skips the check while the attack alert is displayed.
			if (RealWorldCanvas.instance.attackAlertNotifier.IsDisplayed())
			{
				return;
			}
			foreach (TowerAttackType game in listeInfos)
			{
				if (game == TowerAttackType.Meteor)
				{
					if (!ResearchSubject.GetByEnum(ResearchSubjectID.meteore).IsAddedToCurrentGame())
					{
						// The argument passed to AddToGame is false whenever the
						// tvResearchNotifyLocked story constant is on.
						ResearchSubject.GetByEnum(ResearchSubjectID.meteore).AddToGame(!StoryConstantList.GetREF(StoryConstantType.tvResearchNotifyLocked).IsOn());
					}
				}
				else if (game == TowerAttackType.NuclearOverload)
				{
					if (!ResearchSubject.GetByEnum(ResearchSubjectID.powerGrid).IsAddedToCurrentGame())
					{
						ResearchSubject.GetByEnum(ResearchSubjectID.powerGrid).AddToGame(!StoryConstantList.GetREF(StoryConstantType.tvResearchNotifyLocked).IsOn());
					}
				}
				else if (game == TowerAttackType.SuicideAutobus)
				{
					if (!ResearchSubject.GetByEnum(ResearchSubjectID.autobus).IsAddedToCurrentGame())
					{
						ResearchSubject.GetByEnum(ResearchSubjectID.autobus).AddToGame(!StoryConstantList.GetREF(StoryConstantType.tvResearchNotifyLocked).IsOn());
					}
				}
			}
		}
	}
}
