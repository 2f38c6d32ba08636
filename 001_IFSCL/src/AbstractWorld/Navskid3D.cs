/*
 * Tracks a grey and a base camera manager in static fields, each set in Awake by its
 * isGreyInstance flag; UpdateCams shows or hides each by whether PrgNavskidControl needs its
 * render target.
 */
using IFSCL.Programs;
using UnityEngine;



namespace IFSCL.AbstractWorld
{
    public class Navskid3D : Camera3D_Manager
    {
        #region Singleton
        public static Navskid3D greyInstance;
        public static Navskid3D baseInstance;
        #endregion

        public bool isGreyInstance;

        public override void Awake()
        {
            if (isGreyInstance) { greyInstance = this; } else { baseInstance = this; }
            base.Awake();
        }

        public static void UpdateCams()
        {
            // Both instances must have run Awake before this is called.
            if (PrgNavskidControl.IsNavskidCamNeeded("RT_navskidControlGrey")) { greyInstance.Show(false); } else { greyInstance.Hide(false); }
            if (PrgNavskidControl.IsNavskidCamNeeded("RT_navskidControl")) { baseInstance.Show(false); } else { baseInstance.Hide(false); }
        }
    }
}
