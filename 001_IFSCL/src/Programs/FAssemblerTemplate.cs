/*
 * Ties an assembler window's animation to the virtual builder: opening resets the animator and
 * starts the wait bar, and each physics tick mirrors the builder's final-confirm wait into it.
 */
using UnityEngine;
using IFSCL;
using IFSCL.UI;

namespace IFSCL.Programs
{
	public class FAssemblerTemplate : FContentPrefab
	{
		public Animator animator;
		public InfiniteWaitBar infiniteWaitBar;

		void FixedUpdate()
		{
			if(VarG.modePause || RAZ.restarting)
				return;
			if(!GameScene.initEnd)
				return;
			if(!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
				return;
			animator.SetBool("finished", ProgramsF.GetA_SC<PrgVirtualBuilder>().waitForFinalConfirm);
			// The isLooping check makes EndAll run only while the bar still loops, even though
			// confirmation stays pending across ticks.
			if(ProgramsF.GetA_SC<PrgVirtualBuilder>().waitForFinalConfirm && infiniteWaitBar.isLooping)
				infiniteWaitBar.EndAll(true);
		}

		public void OnOpenStarted()
		{
			animator.SetBool("finished", false);
			infiniteWaitBar.StartTimerAnm();
		}
		public void CallFinishClose()
		{
			logicAction.CloseWin(false);
		}
	}
}
