/*
 * Drives a compile-wait window. Opening clears the animator's finished flag and starts the wait
 * bar. On each physics step while the game runs and the virtual builder program is open, the
 * builder's final-confirm flag is copied into the animator, and the looping bar ends once that
 * flag is set.
 */
using IFSCL.UI;
using UnityEngine;
using IFSCL;
using IFSCL.Programs;

public class FCompilerTemplate : FContentPrefab
{
    public Animator animator;
    public InfiniteWaitBar infiniteWaitBar;

    public void OnOpenStarted()
    {
        animator.SetBool("finished",false);
        infiniteWaitBar.StartTimerAnm();
    }

    private void FixedUpdate()
    {
        if (VarG.modePause || RAZ.restarting || !GameScene.initEnd) return;
        if(!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
        {
            return;
        }

        animator.SetBool("finished", ProgramsF.GetA_SC<PrgVirtualBuilder>().waitForFinalConfirm);
        if(ProgramsF.GetA_SC<PrgVirtualBuilder>().waitForFinalConfirm && infiniteWaitBar.isLooping)
        {
            infiniteWaitBar.EndAll(true);
        }
    }
    public void CallFinishClose()
    {
        logicAction.CloseWin(false);
    }
}
