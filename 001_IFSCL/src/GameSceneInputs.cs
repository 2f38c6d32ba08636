/*
 * Routes the Escape and Return keys in the game scene through a chain of guard checks and does
 * nothing while VarG.modePause is set. Escape pauses and freezes the game only when nothing else
 * owns the screen or the key: loading, forced wait, agenda waiting time, real-world sequences,
 * fades, overlays, popups, eye-catch, cutscenes, the intro video or a user report. Return goes
 * first to the assemble-team or attack-alert screen when one is visible; otherwise, after similar
 * guards, it asks the cutscene manager to skip.
 */
using UnityEngine;
using IFSCL.UI;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;


namespace IFSCL
{
    public class GameSceneInputs
    {
        /// <summary>
        /// Event: On Key Escape
        /// </summary>
        public static void OnKeyEscape()
        {
            if (LoadingScreen.IsActive()) return;
            
            if (!VarG.modePause)
            {
                // Either the forced wait is shown or agenda waiting time is not active; the
                // forced-wait case is then rejected below, so the code continues only outside
                // waiting time and with no forced wait.
                if (LearningCanvas.IsForceWaitDisplayed()
                || AgendaDisplay.instance == null || !AgendaDisplay.instance.isWaitingTime )
                {              
                    if (LearningCanvas.IsForceWaitDisplayed()) return;
                    
                    //Real World Sequences
                    if (KnockOutSequence.IsPlaying()
                    || WakeUpSequence.IsPlaying()
                    || WatchingMatchSequence.IsPlaying()
                    || WorkingSequence.IsPlaying()
                    || DiaryWritingSequence.IsDisplayed()
                    || HolovisSequence.IsDisplayed()
                    || ShopSequence.IsDisplayed()
                    || SocialSequence.IsDisplayed())
                        return;

                    if (FadeManager.IsFadingScreen()) return;
                    if (RealWorldCanvas.IsAssembleTeamOrAlertVisible()) return;

                    if (RealWorldCanvas.IsAnyOverlayVisible()) return;

                    if (PopupManager.IsTherePopupActivated(false)) return;

                    if (EyeCatchScreen.IsDisplayed()) return;

                    // This is reached only after every earlier guard passed; a true result means
                    // the cutscene consumed the key, so the game is not paused.
                    if (CutsceneManager.OnKeyEscape()) return;

                    // The intro scene is matched by its exact name, so renaming that scene would
                    // stop this check from applying.
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "IntroVideoScene") return;

                    //Disabled during user reports - PONT-621
                    if (global::UserReportingScript.instance && global::UserReportingScript.instance.isCreatingUserReport) return;

                    // Reached only when every guard above has let the key through.
                    GameSceneTime.EnablePauseAndFreeze(true);
                }
            }
        }
        /// <summary>
        /// Event: OnKeyReturn
        /// </summary>
        public static void OnKeyReturn()
        {
            // As in the escape handler, a missing AgendaDisplay.instance counts as
            // being outside waiting time.
            if (!VarG.modePause && (AgendaDisplay.instance == null || !AgendaDisplay.instance.isWaitingTime) && !LearningCanvas.IsForceWaitDisplayed())
            {
                //Disabled during user reports - PONT-621
                if (global::UserReportingScript.instance && global::UserReportingScript.instance.isCreatingUserReport) return;

                // Both screens can be active together, and each visible one gets the key; the
                // return keeps the same press from also skipping a cutscene.
                if (RealWorldCanvas.instance && RealWorldCanvas.IsAssembleTeamOrAlertVisible())
                {
                    if (RealWorldCanvas.instance.assembleTeamScreen.gameObject.activeSelf)
                        RealWorldCanvas.instance.assembleTeamScreen.OnKeyReturn();

                    if (RealWorldCanvas.instance.attackAlertNotifier.gameObject.activeSelf)
                        RealWorldCanvas.instance.attackAlertNotifier.OnKeyReturn();

                    return;
                }

                //Prohibits override in the following cases:
                if (RealWorldCanvas.IsAnyOverlayVisible()                                      //OVERLAY CHECKS
                || PopupManager.IsTherePopupActivated(false)                                    //POPUP MANAGER CHECKS
                || EyeCatchScreen.IsDisplayed())                                                //EYECATCH OVERLAY CHECKS
                    return;

                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "IntroVideoScene") return;
                
                // Unlike Escape, real-world sequences and fades are not checked before this call.
                CutsceneManager.OnSkipKey();
            }
        }
    }
}
