/*
 * Drives a circuit status panel: it fills circuit slots from the current circuit configuration,
 * shows recalibration results with sounds and messages, and fades an overlay with DOTween.
 * Animation events call back into it to play slot sounds, clear the circuit-zoom flag and report
 * the end of a cooldown to the linked PrgScStatus, which SetActionLink must assign first.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

using IFSCL.RealWorld;
namespace IFSCL.Programs
{
    public class FScStatusPrefab : FContentPrefab
    {
        public Animator mainAnim;
        public PrgScStatus actionLink;
        public ScCircuit_Slot[] circuitsSlots;

        public CanvasGroup overs;
        public TextMeshProUGUI temperature;

        public AudioClip circuitsIn;
        public AudioClip circuitsOut;
        public AudioClip circuitAppear;
        public AudioClip circuitCalibrationSuccess;
        public AudioClip circuitCalibrationFail;

        public bool isAnimatingCooldownChange = false;
        public bool isAnimatingCircuitsZoom = false;
        public GameObject recalibrationSucceded;
        public TextMeshProUGUI recalibrationSucceded_scConfigTXT;
        public GameObject recalibrationRequired;
        public TextMeshProUGUI recalibrationRequired_scConfigTXT;

        public Vector2 temperatureBarY;
        public Image temperatureBar;
        public Image temperatureGradient;

        public GameObject temperatureSquare;
        public GameObject temperatureSquareRed;

        /// <summary>
        /// Exactly one of the two recalibration objects ends up active. The sound and message
        /// appear only when withMsgResult is true. The static confirmation flag is cleared on
        /// success only, so a failure leaves it as it was.
        /// </summary>
        public void OnRecalibrate(bool succeded, bool withMsgResult) 
        {
            if (withMsgResult)
            {
                if (succeded)
                {
                    PlayOneShot(circuitCalibrationSuccess);

                    logicAction.AffSentence("circuitsRecalibrationSuccessful", MSGcolor.blue);
                }
                else
                {
                    PlayOneShot(circuitCalibrationFail);

                    logicAction.CompositeAnomaly(MSG.GetSentence("circuitsRecalibrationFailed"));
                }
            }

            recalibrationSucceded.gameObject.SetActive(succeded);
            recalibrationRequired.gameObject.SetActive(!succeded);

            if (succeded)
                PrgScStatus.confirmCalibrationRequired = false;
        }

        public void UpdateCircuits()
        {
            // The slot index doubles as the index into circuits and damagedStatus, so both arrays
            // need at least as many entries as there are slots.
            int i = 0;
            foreach (var slot in circuitsSlots)
            {
                slot.SetItem(SupercCircuitsManager.Instance.config_sc_CURRENT.circuits[i], SupercCircuitsManager.Instance.config_sc_CURRENT.damagedStatus[i]);

                i++;
            }
        }

        #region CIRCUIT SLOTS BY ANIMATION
        //All anim events
        //_______________________________
        public void AnmOnSlotAppear()
        { 
            PlayOneShot(circuitAppear);
        }
        public void AnmOnAllSlotAppeared()
        {
            // Cleared here so other code can tell that the slot zoom animation has finished.
            isAnimatingCircuitsZoom = false;
        }


        public void AnmOnCooldownEnd()
        { 
            actionLink.AnimEnd();
        }


        //static start display
        public void Start()
        {
            // Both recalibration results start hidden until OnRecalibrate chooses one.
            overs.alpha = 0;
            UpdateTemperature(SupercTemperature.instance.currentTemp);
            recalibrationSucceded.gameObject.SetActive(false);
            recalibrationRequired.gameObject.SetActive(false);
        }


        //static fx display
        //_________________________  
        public void HideOver()
        {
            // DOKill(false) stops a running fade without jumping it to its end value, so the new
            // fade starts from the current alpha.
            overs.DOKill(false);
            overs.DOFade(0, 0.3f);
        }
        public void ShowOverDelayed()
        {
            // The overlay restarts from fully transparent, then fades in over 0.3 s after a 1.8 s
            // delay.
            overs.alpha = 0;
            overs.DOKill(false);
            overs.DOFade(1, 0.3f).SetDelay(1.8f);
        }
        public void UpdateTemperature(float temperatureValue)
        {
            // Both temperature squares are hidden whatever value is passed in.
            temperatureSquare.gameObject.SetActive(false);
            temperatureSquareRed.gameObject.SetActive(false);
        }

        public int GetAsFarenheit()
        {
            // Integer arithmetic truncates the division; for example, 37 gives 333 / 5 = 66, plus
            // 32 = 98.
            return SupercTemperature.instance.currentTemp * 9 / 5 + 32;
        }

        public void SetActionLink(PrgScStatus _a)
        {
            actionLink = _a;
        }
        #endregion
    }
}
