/*
 * Models a meteor on the real-world map whose countdown decides when it strikes. Each instance
 * registers in the static liste and owns a CountdownUnit that calls OnCountdownComplete. A new
 * meteor gets a random delay, while a loaded one restores its saved countdown and fields. Once
 * SetupAttackTarget picks it, the meteor runs a 690-second countdown, and DoUpdate raises weather,
 * camera shake and earthquake audio as the progress percentage climbs. Completion ends the game
 * for the attack target, and Raz undoes the ambiance and rearms the timer for any meteor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using LanvoVo;
using IFSCL.RealWorld;
using IFSCL.Save;

namespace IFSCL.Programs
{
	public class RealMeteore : RealMapItem
    {
        /// <summary>
        /// Static registry shared by all meteors. It is typed as RealMapItem, and its size feeds
        /// the countdown name.
        /// </summary>
        public static List<RealMapItem> liste = new List<RealMapItem>();
        public int departMinute = 0;
        public int departSeconde = 0;

        /// <summary>
        /// Saved progress percentage, overwritten by every GetPourcentageRestant call.
        /// </summary>
        float pourcentageRestant = 0;

        /// <summary>
        /// Five letters for GetRandomIdentifier; indexes 0 to 4 match Range(0, 5).
        /// </summary>
        public static readonly string[] randomletters = new string[]
        {
            "A", "G", "X", "C", "P"
        };
        public CountdownUnit CU_Base;

        /// <summary>
        /// Copied from save data on load; otherwise it stays at 1 here.
        /// </summary>
        public int cible = 1;

        public RealMeteore(RealMapItemMeteoreData _data = null)
        {
            if (!liste.Contains(this))
            {
                liste.Add(this);
                BasicLoad(_data);
            }
            BasicLoad(_data);

            // The name counts the list at this point, so with one meteor registered the unit is
            // "meteor1"; OnCountdownComplete is the completion callback.
            CU_Base = CountdownUnit.CreateNew("meteor"+liste.Count.ToString(), OnCountdownComplete);

            // A new meteor only gets a delay of 360 to 3599 seconds (integer Range excludes its
            // max) and is not launched. A saved one with countdownSec of 0 or less keeps an unset,
            // unlaunched timer.
            if(_data == null)
            {
                // new meteor
                CU_Base.SetTimer(UnityEngine.Random.Range(360, 3600));
            }
            else
            {
                if (_data.countdownSec > 0)
                {
                    CU_Base.SetTimer(_data.countdownSec);
                    CU_Base.Launch();
                }
                departMinute = _data.departMinute;
                departSeconde = _data.departSeconde;
                pourcentageRestant = _data.pourcentageRestant;
                cible = _data.cible;
            }
        }

        public override RealMapItemType GetItemType()
        {
            return RealMapItemType.meteor;
        }

        public override string GetRandomIdentifier()
        {
            int rx = UnityEngine.Random.Range(0, 5);
            // For example, index 2 and 512 give "VX512"; the number runs from 100 to 998 because
            // the max is exclusive.
            return "V" + randomletters[rx] + UnityEngine.Random.Range(100, 999);
        }

        /// <summary>
        /// Being the attack target is what lets OnCountdownComplete end the game and DoUpdate drive
        /// the effects; the countdown restarts at 690 seconds and runs.
        /// </summary>
        public override void SetupAttackTarget()
        {
            attackTarget = this;
            CU_Base.SetTimer(690);
            CU_Base.Launch();
            ended = false;
        }

        public override void ResetCountdown()
        {
            // Only resets the length; unlike SetupAttackTarget it does not call Launch.
            CU_Base.SetTimer(690);
        }

        public override void AlmostEndCountdown()
        {
            // Leaves 30 seconds, so the impact follows shortly.
            CU_Base.SetTimer(30);
        }

        public override void OnCountdownComplete()
        {
            // Only the attack target ends the game; every meteor then resets through Raz.
            if (this == attackTarget)
            {
                ended = true;
                GameEnd.CallGameEnded("gameOver_meteor", true, UI.ResultType.Fail);
            }
                

            Raz();
        }

        public override void SetNDecelerated(bool onOff)
        {
            // The base call updates ndecelerated, which is read just below.
            base.SetNDecelerated(onOff);

            if (CU_Base != null)
            {
                if (ndecelerated)
                {
                    // While slowed, the countdown is paused through PauseButStillRunning, and
                    // UnPauseButStillRunning resumes it when the flag clears.
                    CU_Base.PauseButStillRunning();
                }
                else
                {
                    CU_Base.UnPauseButStillRunning();
                }
            }
        }

        public override void Raz()
        {
            // Only the attack target changed the ambiance in DoUpdate, so only it restores it:
            // earthquake audio goes off and the pre-storm wind returns to clear under the same
            // sky.
            if (this == attackTarget)
            {
                // soundscape
                if (EarthquakeSoundscape.instance)
                    EarthquakeSoundscape.instance.DoSetAudio(false, 0);

                // weather
                if (AmbianceManager.instance
                    && AmbianceManager.instance.GetCurrentWeather() == WeatherType.WindBeforeStorm)
                {
                    AmbianceManager.instance.SetAmbiance(AmbianceManager.instance.GetCurrentSky(), WeatherType.Clear);
                }
            }

            base.Raz();
            

            // The timer is set after base.Raz, so the meteor starts over with 690 seconds.
            CU_Base.SetTimer(690);
        }

        public override void DoUpdate()
        {
            // Effects run only when the bridge delegate exists and returns true for this meteor.
            if (ProgramsBridge.gmapMeteorDisplayTick == null || !ProgramsBridge.gmapMeteorDisplayTick(this)) return;

            if (attackTarget == this)
            {
                // *    Weather 
                if (AmbianceManager.instance.GetCurrentWeather() == WeatherType.Clear
                    || AmbianceManager.instance.GetCurrentWeather() == WeatherType.Mist)
                {
                    // Weather moves from clear or mist to pre-storm wind once progress is under 40
                    // percent; other weathers are left alone.
                    if (GetPourcentageRestant() < 40)
                    {
                        AmbianceManager.instance.SetAmbiance(AmbianceManager.instance.GetCurrentSky(), WeatherType.WindBeforeStorm);
                    }
                }

                // *    Camera shake
                CameraBrain.instance.SetCameraShake(true);
                // Thresholds are checked lowest first, so 25 percent gives level 2 and 2 percent
                // gives level 4. At 40 or more the audio is left unchanged, and each check
                // recomputes the percentage.
                if (GetPourcentageRestant() < 3)
                {
                    EarthquakeSoundscape.instance.DoSetAudio(true, 4);
                }
                else if (GetPourcentageRestant() < 20)
                {
                    EarthquakeSoundscape.instance.DoSetAudio(true, 3);
                }
                else if (GetPourcentageRestant() < 30)
                {
                    EarthquakeSoundscape.instance.DoSetAudio(true, 2);
                }
                else if (GetPourcentageRestant() < 40)
                {
                    EarthquakeSoundscape.instance.DoSetAudio(true, 1);
                }
            }
                
        }

        public int GetPourcentageRestant()
        {
            // on recupere la progression entre 0 et 1 puis multiplie par 100 pour avoir un pourcentage
            pourcentageRestant = CU_Base.GetSpanTimeSinceStartupPoint() * 100f;

            // The cast truncates, so a span of 0.257 gives 25.7 and returns 25.
            return (int)pourcentageRestant;
        }

        public static void LoadFromGameSave(RealMapItemMeteoreData _data)
        {
            // The constructor registers the instance in liste, so it stays reachable even though
            // the reference is discarded here.
            new RealMeteore(_data);
        }
    }
}
