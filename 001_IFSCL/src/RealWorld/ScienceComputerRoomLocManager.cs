/*
 * Location manager that keeps a static handle to its latest instance and supplies its chair. On
 * Start, it notifies the PC_R desk that the location has loaded before base start-up runs. After
 * each ambiance change it refreshes triggerable lights. Here that refresh only looks up the desk
 * reference by object name, and only outside play mode when the reference is unset.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class ScienceComputerRoomLocManager : LocManager
    {
        public static ScienceComputerRoomLocManager instance;
        
        public Chair pcChair;

        public override void Awake()
        {
            // Each later instance overwrites this handle.
            instance = this;
            base.Awake();
        }

        public override void Start()
        {
            if (PupitrePc_Generic.instancePC_R)
            {
                PupitrePc_Generic.instancePC_R.OnLocationLoaded();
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
            if (!Application.isPlaying && PupitrePc_Generic.instancePC_R == null)
            {
                GameObject pcRoomPC = GameObject.Find("Pupitre" + PupitreType.PC_R);
                if (pcRoomPC != null)
                {
                    PupitrePc_Generic.instancePC_R = pcRoomPC.GetComponent<PupitrePc_Generic>();
                }
            }
        }
    }
}
