/*
 * Lets the ship's turbohelix module turn a requested speed into movement. The control program's
 * speed slider sets the target each frame through ManageUpdate, which runs SetSpeedTarget
 * silently. ManageUpdate then starts or stops using the module based on that target. While the
 * module is in use, one travel coroutine runs on the Skidbladnir instance; otherwise the current
 * speed eases toward zero.
 */
using UnityEngine;
using TMPro;
using IFSCL.Skid;
using IFSCL.Programs;

namespace IFSCL.Skid
{
    public class SkidTurbohelix : SkidModule
    {
        //Module - Turbohelix--------------------------------------------------------------
        
        [SerializeField]
        public static float maxTargetSpeed = 5f;
        public static float maxTargetSpeedReadme = 100f;
        public static float damagedSpeedModifier = 0.6f;
        public float targetSpeed;
        public float targetSpeedChange_threshold = 1.1f;

        public float currentSpeed;
        /// <summary>
        /// Holds the travel coroutine, which runs on Skidbladnir. Null means none is running, so
        /// ManageUpdate never starts a second one.
        /// </summary>
        Coroutine lerpMoveCC;
        
        public SkidTurbohelix(SkModule _module, string _cmdShortcut, string _bookClue) : base(_module, _cmdShortcut, _bookClue)
        {
        }

        public void SetSpeedTarget(float _speed, bool _withMsg, bool _direct = false)
        {
            if (_speed == targetSpeed) return;

            Debug.Log("SetSpeedTarget " + _speed.ToString());

            // In transition, docked, ready to enter a hub or world, or in battle, the request
            // becomes zero and the slider and current speed are reset. This zero then passes the
            // range check below.
            if (Skidbladnir.instance.linkedLGuide.IsInTransition() || Skidbladnir.instance.IsDocked() || Skidbladnir.instance.IsReadyToEnterHubOrWorld() || Skidbladnir.instance.linkedLGuide.battleProfile.inBattle)
            {
                Debug.Log("SetSpeedTarget force ZERO");
                ProgramsF.GetA_SC<PrgSkidControl>().graph.menu.SetSpeedSlider_ByCode(0f);
                _speed = 0f;
                currentSpeed = 0f;
            }

            float speedFloatParse = _speed;

            // Out-of-range requests leave targetSpeed unchanged; with the limit at 5, a request of
            // 6 is rejected.
            if (speedFloatParse < 0f || speedFloatParse > maxTargetSpeed)
            {
                if (_withMsg) MSG.AffMultiple(MSG.GetWord("valuesError"), OSTarget.SC, MSGcolor.grey);
                return;
            }

            targetSpeed = speedFloatParse;
            if (_direct) currentSpeed = _speed;
            if (_withMsg) MSG.AffMultiple(MSG.GetSentence("skidSetHelixSpeed").Replace("[SPEEDVALUE]", speedFloatParse.ToString()), OSTarget.SC, MSGcolor.blue);
            ProgramsF.GetA_SC<PrgSkidControl>().graph.menu.SetSpeedSlider_ByCode(targetSpeed);
        }

        public void ManageUpdate()
        {
            // Does nothing when the slider already equals the target, because of the equality
            // return at the top of SetSpeedTarget.
            SetSpeedTarget(ProgramsF.GetA_SC<PrgSkidControl>().graph.menu.GetTurboSpeedSlider(), false);

            if (targetSpeed > 0f && !inUse)
            {
                StartUsing();
            }
            if (targetSpeed <= 0f && inUse)
            {
                StopUsing();
            }

            if (inUse)
            {
                if (lerpMoveCC == null)
                {
                    lerpMoveCC = Skidbladnir.instance.StartCoroutine(Skidbladnir.instance.TravelTurbohelix());
                }
            }
            else
            {
                // For example, with deltaTime 0.02, timeScale 1 and threshold 1.1, t is 0.022, so
                // a current speed of 5 falls to 4.89 this frame.
                currentSpeed = Mathf.Lerp(currentSpeed, 0f, Time.deltaTime * Time.timeScale * targetSpeedChange_threshold);
                if (lerpMoveCC != null)
                {
                    Skidbladnir.instance.StopCoroutine(lerpMoveCC);
                    lerpMoveCC = null;
                }
            }
        }
    }
}
