/*
 * Polls the fade manager until the screen fade-in ends, then runs the callback only if it exists,
 * play mode is still running and the application is not quitting.
 */
using System;
using System.Threading.Tasks;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Events;
using Awaiting = System.Threading.Tasks;




namespace IFSCL {
    public partial class AssetsLoadWaiter {

        public async void Waiting_01(UnityAction onComplete)
        {
            if (FadeManager.IsFadingScreen_In())
            {
                Debug.Log("Waiting for endFadeIn");
            }
            while (FadeManager.IsFadingScreen_In()  )
            {
                // The caller resumes at the first delay, so code after the call runs before the
                // callback does.
                await Awaiting.Task.Delay(1);
            }
            
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete.Invoke();
            }
        }
    }

}
