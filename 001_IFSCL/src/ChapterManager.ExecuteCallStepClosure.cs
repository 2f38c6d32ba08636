using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.EventSystems;

namespace IFSCL
{
    public partial class ChapterManager : MonoBehaviour
	{
		private sealed partial class gh
		{
			/// <summary>
			/// Runs one story step, skipping any playing cutscene first in debug mode. A step equal
			/// to the last one run is ignored, and step 0 is never treated as a repeat.
			/// </summary>
			internal void ExecuteCallStep()
			{
				if (asDebug)
				{
					if (CutsceneManager.IsPlaying())
					{
						UnityEngine.Debug.Log("hopper3D_sphere" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "<color=#B93E41FF>");
						CutsceneManager.SkipOrEndCurrent(true, false, false);
					}
					BubbleThoughtManager.HideAll();
				}
				if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
				{
					MSG.AffDebugInfo("PRE_LOAD - Colors" + ChapterManager.lastCallStepCheck + "kill");
					return;
				}
				UnityEngine.Debug.Log("visual_unstableMovement" + stepNum);
				// Computed before lastCallStepCheck is overwritten; moving to a lower number than
				// the previous step counts as going backward.
				bool backward = stepNum < ChapterManager.lastCallStepCheck;
				// The step is recorded before the lookup, so an unknown step still blocks an
				// immediate retry of the same number.
				ChapterManager.lastCallStepCheck = stepNum;
				StepContainer stepCheck = ChapterManager.GetStepCheck(stepNum);
				if (stepCheck == null)
				{
					MSG.AffDebugInfo("hidingRelays");
					return;
				}
				ChapterManager.DoStepCoroutine(stepCheck, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, backward);
			}

			/// <summary>
			/// Logs and finishes the restart at once, with no extra work.
			/// </summary>
			internal void ExecuteRestart()
			{
				UnityEngine.Debug.Log("no hub found at all");
				FinishRestart();
			}
		}
    }
}
