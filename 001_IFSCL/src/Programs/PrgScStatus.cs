using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    /// <summary>
    /// Fenêtre qui affiche le statut de la sc 
    /// </summary>

    public class PrgScStatus : ProgramsF
    {
        /// <summary>
        /// if true show a sentence when player try to recalibrate in the right config
        /// set false after player recalibrated the sc in the right config
        /// </summary>
        public static bool confirmCalibrationRequired;

        public FScStatusPrefab graph;
        public bool circuitsDisplayed;

        /// <summary>
        /// donc si le calibrage est fait et completé IsCalibrationMatching == true et confirmCalibrationRequired == true
        /// </summary>
        /// <returns></returns>
        public static bool IsCalibrationMatching()
        {
            return SupercCircuitsManager.Instance.config_sc_CURRENT.IsEqualTo(SupercCircuitsManager.Instance.requiredConfig);
        }

        public static bool IsConfirmCalibrationRequired()
        {
            // Recalibration counts as required when the current config differs from the required
            // one, or when the flag is still set after a match. It is refused only when both match
            // and the flag has been cleared.
            return !SupercCircuitsManager.Instance.config_sc_CURRENT.IsEqualTo(SupercCircuitsManager.Instance.requiredConfig) || confirmCalibrationRequired;
        }

        public static bool IsCalibrationCorrect()
        {

            // This is true only in the narrow state where the config matches but the calibration
            // has not been confirmed yet.
            return SupercCircuitsManager.Instance.config_sc_CURRENT.IsEqualTo(SupercCircuitsManager.Instance.requiredConfig) && confirmCalibrationRequired;

        }

        public PrgScStatus(params object[] args) : base(args) { }

        //================================================================// INITIALISATION

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);

            graph = fenetreGameObject.GetComponent<FScStatusPrefab>();
            graph.SetActionLink(this);
        }

        //================================================================// FUNCTIONS

        /// <summary>
        /// enter circuits mode and show lum
        /// </summary>
        public void CallShowCircuits()
        {
            // The flag prevents a second zoom from starting while one is still animating. Calls
            // made during that time are dropped, not queued. OnOpenStarted clears the flag.
            if (graph.isAnimatingCircuitsZoom == true) return;
            graph.isAnimatingCircuitsZoom = true;
            ScStatus3D.Instance.ShowScCircuits();
            circuitsDisplayed = true;
            graph.HideOver();
            ASF_PlayOneShot(graph.circuitsIn);  //           play zoom in
        }

        /// <summary>
        /// exit circuits and hide lum
        /// </summary>
        public void CallHideCircuits()
        {
            // This uses the same re-entry guard as CallShowCircuits, so a show and a hide never
            // overlap.
            if (graph.isAnimatingCircuitsZoom == true) return;
            graph.isAnimatingCircuitsZoom = true;
            ScStatus3D.Instance.HideScCircuits();
            circuitsDisplayed = false;
            graph.ShowOverDelayed();
            ASF_PlayOneShot(graph.circuitsOut);  //           play zoom out
        }

        /// <summary>
        /// animation for starting circuits mode, called by 3d building displays animation as coroutine
        /// </summary>
        public void ShowCircuits_from3Dcall()
        {
            // The slots start at zero scale so the showCards animation grows them from nothing.
            // Without this they would pop in at full size.
            foreach (var s in graph.circuitsSlots) s.transform.localScale = Vector3.zero; // putting slots size to zero for animation start
            // Normalized time 0 restarts the clip from its first frame on the CardsLayer, even if
            // it played before.
            graph.mainAnim.Play("scStatus_showCards", graph.mainAnim.GetLayerIndex("CardsLayer"), 0f);
            graph.UpdateCircuits();
        }

        /// <summary>
        /// animation for exiting circuits mode, called by 3d building displays animation as coroutine
        /// </summary>
        public void HideCircuits_from3Dcall()
        {
            graph.mainAnim.Play("scStatus_hideCards", graph.mainAnim.GetLayerIndex("CardsLayer"), 0f);
        }

        /// <summary>
        /// open notebook and show calibration required sentences, get called when the supercalculator is unlocked
        /// </summary>
        public void CheckUpdateTo_RequiredConfig()
        {
            // update is rendered on window open or at load, not button press
            if (IsOpen(true) && !SaveGameManager.isLoadingSavedGameData && GameScene.initEnd && SupercCircuitsManager.Instance != null && SupercCircuitsManager.Instance.initEnd)
            {
                //open display

                graph.recalibrationRequired.SetActive(confirmCalibrationRequired);
                if (confirmCalibrationRequired)
                {
                    string s = "";
                    foreach (var c in SupercCircuitsManager.Instance.requiredConfig.circuits)
                    {
                        // Each circuit becomes one line with the "Mk4" substring removed, so
                        // "XMk4" becomes "X". Every line ends with a newline, including the last.
                        // An empty circuit list gives an empty text.
                        s += c.ToString().Replace("Mk4", "") + "\n";
                    }
                    graph.recalibrationSucceded_scConfigTXT.text = s;
                    graph.recalibrationRequired_scConfigTXT.text = s;
                }
                // The success panel is hidden on every check. Only the calibration flow can show
                // it again.
                graph.recalibrationSucceded.SetActive(false);

                // call notebook
                if (!IsCalibrationMatching())
                {
                    Debug.Log("sccircuit CALL NOTEBOOK, calibration not matching");
                    string s = "";
                    int i = 0;
                    foreach (var c in SupercCircuitsManager.Instance.requiredConfig.circuits)
                    {
                        s += c.ToString().Replace("Mk4", "") + "\n";
                        // Each circuit also gets its own indexed key: "notebook_circuitConfig 0",
                        // "notebook_circuitConfig 1", and so on. The full list is stored under a
                        // separate key below.
                        StringValue.GetAndSet("notebook_circuitConfig " + i, c.ToString().Replace("Mk4", ""));
                        i++;
                    }
                    StringValue.GetAndSet("notebook_circuitsConfig", s);

                    // call notebook after delay
                    GameSceneTime.instance.AddDelayNotebook();
                }
            }
        }

        //================================================================//CONSOMATION RAPIDE

        /// <summary>
        /// lance la recalibration des circuits
        /// </summary>
        /// <param name="withMsgResult"></param>
        public void CallCalibration(bool withMsgResult)
        {
            // calibration rejected
            if (IsConfirmCalibrationRequired() == false)
            {
                // When withMsgResult is false the refusal is silent.
                if (withMsgResult == true) AffSentence("circuitsRecalibrationNotNecessary", MSGcolor.red);
                return;
            }

            // calibration accepted
            if (SupercCircuitsManager.Instance.config_sc_CURRENT.IsEqualTo(SupercCircuitsManager.Instance.requiredConfig))     // la config actuelle correspond a la config à atteindre
            {
                // config complete no cinématique
                graph.OnRecalibrate(true, withMsgResult);

            }
            else
            {
                // calibration partielle
                graph.OnRecalibrate(false, withMsgResult);

            }
        }

        /// <summary>
        /// Affiche l'état actuel de la température dans la fenetre
        /// </summary>
        public void OnTemperatureUpdate()
        {
            if (!IsOpen(false)) return;
            graph.UpdateTemperature(SupercTemperature.instance.currentTemp);
        }

        //================================================================//CLIM

        /// <summary>
        /// active la clim peut être appellé via OnHack
        /// </summary>
        public void Activer(bool withMessage = true)
        {
            // A toggle is ignored while the on/off animation is running. SetWorkingCooldown
            // returning false is reported as a lack of energy, and the cooling stays off.
            if (!SupercTemperature.instance.GetWorkingCooldown() && graph.isAnimatingCooldownChange == false)                                // if the clim is disable
            {
                if (SupercTemperature.instance.SetWorkingCooldown(true))
                {
                    if (withMessage == true) Aff("inversClim", MSGcolor.blue);
                    // MAJanim runs only on success, so a failed start leaves the window animation
                    // and sound unchanged.
                    MAJanim();
                }
                else
                {
                    if (withMessage == true) CompositeAnomaly(MSG.GetWord("notEnoughEnergy"), "");
                }
            }
            else if (withMessage == true) AffMultiple(MSG.GetWord("inversClim") + " " + MSG.GetWord("indispo"), MSGcolor.blue);           // if clim is already active 
        }

        /// <summary>
        /// desactive la clim peut être appellé via OnHack
        /// </summary>
        public void Desactiver()
        {
            if (SupercTemperature.instance.GetWorkingCooldown() && graph.isAnimatingCooldownChange == false)                                // if the clim is enable
            {
                // The return value of SetWorkingCooldown is not checked when switching cooling
                // off.
                SupercTemperature.instance.SetWorkingCooldown(false);
                // Unlike Activer, this always shows its message. It has no flag to run silently.
                Aff("inversClim", MSGcolor.blue);
                MAJanim();
            }
            else AffMultiple(MSG.GetWord("inversClim") + " " + MSG.GetWord("indispo"), MSGcolor.blue);           // if clim is already inactive 
        }

        /// <summary>
        /// animate with sound at the end of the animation
        /// </summary>
        public void AnimEnd()
        {
            // The end of the animation releases the toggle lock. The idle sound loops only if
            // cooling is still on at that moment.
            graph.isAnimatingCooldownChange = false;
            if (SupercTemperature.instance.GetWorkingCooldown() == true)
            {
                audioSourceFenetre.loop = true;
                audioSourceFenetre.clip = BanqueSonore.instance.data.scStatusIdle; audioSourceFenetre.Play();
            }
        }

        /// <summary>
        /// resete la clim
        /// </summary>
        public void ResetClim()
        {
            if (SupercTemperature.instance.GetWorkingCooldown())
            {
                SupercTemperature.instance.SetWorkingCooldown(false);
                // The lock is cleared here because a reset can interrupt a running animation, and
                // the lock would otherwise block the next toggle.
                graph.isAnimatingCooldownChange = false;
            }
            if (IsOpen(false)) 
            {
                ScStatus3D.Instance.EnableLum(SupercTemperature.instance.GetWorkingCooldown(), false);
                // Normalized time 1 jumps straight to the final "off" frame with no visible
                // transition.
                graph.mainAnim.Play("scStatus_Off", -1, 1f);
            }
        }

        /// <summary>
        /// update clim state in windows and 3D building if opened
        /// </summary>
        public void MAJanim()
        {
            // When the window is closed, nothing animates and the lock is never set. This matters
            // because no AnimEnd would come to release it.
            if (!IsOpen(false)) return;
            graph.isAnimatingCooldownChange = true;
            if (SupercTemperature.instance.GetWorkingCooldown() == true)
            {
                graph.mainAnim.Play("scStatus_On", -1, 0f);
                ASF_PlayOneShot(BanqueSonore.instance.data.scStatusOn);
            }
            else
            {
                // The idle loop is stopped before the one-shot "off" sound plays, so the two do
                // not overlap.
                audioSourceFenetre.loop = false;
                audioSourceFenetre.Stop();
                ASF_PlayOneShot(BanqueSonore.instance.data.scStatusOff);
                graph.mainAnim.Play("scStatus_Off", -1, 0f);
            }
            ScStatus3D.Instance.EnableLum(SupercTemperature.instance.GetWorkingCooldown(), false);
        }

        //================================================================// Window

        public override void OnOpenStarted()
        {
            // Both locks are reset on open in case an animation was cut short when the window
            // closed.
            graph.isAnimatingCooldownChange = false;
            graph.isAnimatingCircuitsZoom = false;
            ScStatus3D.Instance.Show(false);
            //all displayed animation
            graph.ShowOverDelayed();
            ScStatus3D.Instance.EnableLum(SupercTemperature.instance.GetWorkingCooldown(), true);
            graph.UpdateCircuits();
            if (SupercTemperature.instance.GetWorkingCooldown())                     // si la clim et on au start
            {
                // Time 1 shows the "on" end state right away. Opening the window should not replay
                // the switch-on animation.
                graph.mainAnim.Play("scStatus_On", -1, 1f);
                audioSourceFenetre.loop = true;
                audioSourceFenetre.clip = BanqueSonore.instance.data.scStatusIdle; audioSourceFenetre.Play();
                // Fades the window audio volume to 0.5 over one second.
                audioSourceFenetre.DOFade(0.5f, 1f);
            }
            else                                                        // si la climatisation est off
            {
                audioSourceFenetre.loop = false;
                audioSourceFenetre.Stop();
                graph.mainAnim.Play("scStatus_Off", -1, 1f);
            }
        }

        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
            // The required-config check runs only once opening has finished, matching the
            // IsOpen(true) condition inside it.
            CheckUpdateTo_RequiredConfig();
        }


        public override void OnCloseStarted(bool direct = false)
        {
            ScStatus3D.Instance.Hide(false);
            circuitsDisplayed = false;
        }

        public static void OnRealCircuitsUpdated()
        {
            // This is a static entry point, so it can be called before the programs exist. It
            // returns early until they are all loaded.
            if (ProgramsF.allPrgLoaded == false) return;
            // Only the window on the real OS is refreshed, and only while it is open. Otherwise
            // the circuits are refreshed the next time it opens.
            if (ProgramsF.GetAByOS<PrgScStatus>(OSTarget.SC).IsOpen(false))
            {
                ProgramsF.GetAByOS<PrgScStatus>(OSTarget.SC).graph.UpdateCircuits();
            }
        }


    }
   

}
