/*
 * Holds the propulsion module's speeds: static maneuver, normal and damage-scale values shared by
 * all instances, plus each instance's own target and current speed.
 */
using UnityEngine;

namespace IFSCL.Skid
{
    public class SkidPropulsors : SkidModule
    {
        public static float maneuverSpeed = 15f;
        public static float normalSpeed = 60f;
        public static float damagedSpeedModifier = .6f;



        public float targetSpeed, currentSpeed;


        public SkidPropulsors(SkModule _module, string _cmdShortcut, string _bookClue) : base(_module, _cmdShortcut, _bookClue)
        {
        }

        public float GetNormalSpeed()
        {
            // With the default values, a damaged module gets 60 × 0.6 = 36.
            if (damaged) return normalSpeed * damagedSpeedModifier;

            return normalSpeed;
        }

        public void SetCurrentSpeed(float _speed)
        {
            currentSpeed = _speed;
        }
    }
}
