/*
 * Location manager for a dorm that applies the base ambiance first and then sets its light setup.
 * The lights go on for day, dawn and dusk skies and off for night and moonlight skies.
 */
using System;
using IFSCL;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class DormGenericLocManager : LocManager
    {
        public override void SetAmbiance(SkyType skyType, WeatherType weatherType = WeatherType.Clear, bool doLerp = true)
        {
            base.SetAmbiance(skyType, weatherType, doLerp);

            switch (skyType)
            {
                case SkyType.Day:
                case SkyType.Dawn:
                case SkyType.Dusk:
                    if (lightSetup)
                    {
                        lightSetup.Setup_Lights();
                    }

                    break;

                case SkyType.Night:
                case SkyType.MoonLight:
                    if (lightSetup)
                    {
                        lightSetup.Setup_Lights(onOff:false);
                    }

                    break;

                // Any other sky value throws here, but only after the base ambiance has already
                // been applied.
                default:
                    throw new ArgumentOutOfRangeException(nameof(skyType), skyType, null);
            }
        }
    }
}
