/*
 * Shows the cloning window's state and forwards its buttons to the linked PrgVirtualCloning
 * action. OnOpenStarted resets the coordinate, location and target texts to placeholders and plays
 * the idle and DNA-off animations. UpdateCases_TXT builds the selection line from whichever of
 * lwSelected and CRDclonage are set. OnCloneCreated writes the location from a LyokoGuide and
 * switches to the clone-set animations.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class FVirtualCloningPrefab : FContentPrefab
	{

		public Text target;
		public Text coords;
		public Text loc;
		public Text selectInfo;
		public Animator dna;
		public Animator dna1;
		public PrgVirtualCloning linkedAction;

		[UnityEngine.Serialization.FormerlySerializedAs("mainArrowAnimator")]
		public Animator mainAnimator;
		public Animator targetTextFieldAnimator;


		public void BTN_StartStopMove()
		{
			linkedAction.Switch_MoveAnalysisStop();
		}

		public void BTN_Locate()
		{
			linkedAction.TryLocate();
		}
		public void backToIdle()
		{
			linkedAction.ConfirmBackToIdle();
		}


		public void OnOpenStarted()
		{
			UpdateCases_TXT();
			coords.text = "0000,0000";
			loc.text = "---";
			target.text = "---";
			// PlayInFixedTime starts the idle state two seconds in, on the first layer that holds
			// that state.
			mainAnimator.PlayInFixedTime("clonageWindow_idleStart",-1,2);
			dna.Play("adnOff");
			dna1.Play("adnOff");
		}

		public void UpdateCases_TXT()
		{
			if (linkedAction.lwSelected != null)
			{
				if (linkedAction.CRDclonage != null)
				{
					selectInfo.text = linkedAction.lwSelected.nomTraduit.ToUpper() + " // " + MSG.GetWord("cible") + VarG.twoPoints + linkedAction.CRDclonage.GetObjectName(true);
				}
				else
				{
					selectInfo.text = linkedAction.lwSelected.nomTraduit.ToUpper();
				}
			}
			else if(linkedAction.CRDclonage != null)
			{
				selectInfo.text = MSG.GetWord("cloneSelect") + " // " + MSG.GetWord("cible") + VarG.twoPoints + linkedAction.CRDclonage.GetObjectName(true);
			}
			else
			{
				selectInfo.text = MSG.GetWord("cloneSelect");
			}
			// The target-text animation restarts from time 0 on every refresh.
			targetTextFieldAnimator.Play("clonageLoadTarget", -1, 0f);
		}

		public void OnCloneCreated(IFSCL.VirtualWorld.LyokoGuide lGuide)
		{
			loc.text = lGuide.GetSuperc().nom.ToUpper() + "/" + lGuide.GetTerritoire().GetTranslatedName().ToUpper();
			mainAnimator.Play("clonageWindow_onLwSet",0, 0f);
			dna.Play("adnBlueAnim");
			dna1.Play("adnBlueAnim");

		}


	}
}
