/*
 * Location manager for this bedroom. Awake publishes the static instance before the base setup
 * runs. Start tells the bedroom PC desk, if it exists, that the location has loaded, and only then
 * runs the base start. Changing the ambiance refreshes the triggerable lights afterwards.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class BedroomNicoHerveLocManager : LocManager
    {
        public static BedroomNicoHerveLocManager instance;

        // ========================================= Informatique relatif aux objets

        public Chair pcChair;

        // ========================================= Informatique relatif aux objets

        public override void Awake()
        {
            instance = this;
            base.Awake();
        }

        public override void Start()
        {
            if (PupitrePc_Generic.instancePC_H)
            {
                PupitrePc_Generic.instancePC_H.OnLocationLoaded();
            }

            base.Start();
        }

        public override Chair GetPcChair()
        {
            return pcChair;
        }

        public override void SetAmbiance(SkyType skyType, WeatherType weatherType = WeatherType.Clear, bool doLerp = false)
        {
            base.SetAmbiance(skyType, weatherType, doLerp);
            UpdateTriggerableLights();
        }

        public override void UpdateTriggerableLights()
        {
            // Runs only in the editor and only while the desk reference is unset. It finds the
            // object named "Pupitre" plus the enum name and caches its PupitrePc_Generic, so
            // edit-mode code has the desk.
            if (!Application.isPlaying && PupitrePc_Generic.instancePC_H == null)
            {
                GameObject posPc = GameObject.Find("Pupitre" + PupitreType.Pc_bedroomHerve);

                if (posPc != null)
                {
                    PupitrePc_Generic.instancePC_H = posPc.GetComponent<PupitrePc_Generic>();
                }
            }
        }
    }
}
