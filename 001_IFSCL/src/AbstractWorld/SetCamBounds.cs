using UnityEngine;

/// <summary>
/// Set camera bounds per level
/// </summary>
namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// Each call replaces both camera bounds at once from the fields below, so changes to the
    /// margins take effect on the next floor switch.
    /// </summary>
    public class SetCamBounds : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned before Set or any per-floor setter runs; every setter writes MinBounds
        /// and MaxBounds on it.
        /// </summary>
        public RTSCam.RtsCamera rtsCam;

        // height of the camera
        public float boundsAdditionalY = 50f;
        // offset to set the camera close to the building
        public float boundsOffsetZ = 50f;
        // distance between the min and max bounds from the z axis
        public float boundsAdditionalZ = 50f;

        /// <summary>
        /// Index 0 is the lowest corner and index 1 the highest. Each array needs at least two
        /// elements, or the floor's setter throws IndexOutOfRangeException.
        /// </summary>
        public Vector3[] boundsMinMax_level_down2 = new Vector3[2];
        public Vector3[] boundsMinMax_level_down1 = new Vector3[2];
        public Vector3[] boundsMinMax_level_0 = new Vector3[2];
        public Vector3[] boundsMinMax_level_1 = new Vector3[2];
        public Vector3[] boundsMinMax_level_2 = new Vector3[2];

        // possibilities for values of level
        //        "Level_0": 0,
        //        "Level_1": 1,
        //        "Level_2": 2,
        //        "Level_Down_2": -2,
        //        "Level_Down_1": -1

        public void Set(int levelValue)
        {
            // Any value other than -2 to 2 matches no case, so the previous floor's bounds stay in
            // force.
            switch (levelValue)
            {
                case -2:
                    SetCamBounds_Level_down2();
                    break;
                case -1:
                    SetCamBounds_Level_down1();
                    break;
                case 0:
                    SetCamBounds_Level_0();
                    break;
                case 1:
                    SetCamBounds_Level_1();
                    break;

                case 2:
                    SetCamBounds_Level_2();
                    break;
            }
        }

        #region 5 levels
        /// <summary>
        /// Z moves both corners by boundsOffsetZ, then pushes them apart by boundsAdditionalZ: min
        /// z gets offsetZ - additionalZ and max z gets offsetZ + additionalZ. Only the max corner
        /// gains boundsAdditionalY. With the defaults, min (0,0,0) and max (10,5,20) become min
        /// (0,0,0) and max (10,55,120).
        /// </summary>
        public void SetCamBounds_Level_0()
        {
            // Set the minimum bounds
            rtsCam.MinBounds = boundsMinMax_level_0[0] + Vector3.forward * boundsOffsetZ + Vector3.back * boundsAdditionalZ;

            // Set the maximum bounds
            rtsCam.MaxBounds = boundsMinMax_level_0[1] + Vector3.up * boundsAdditionalY + Vector3.forward * boundsOffsetZ + Vector3.forward * boundsAdditionalZ;
        }

        public void SetCamBounds_Level_1()
        {
            // Set the minimum bounds
            rtsCam.MinBounds = boundsMinMax_level_1[0] + Vector3.forward * boundsOffsetZ + Vector3.back * boundsAdditionalZ;

            // Set the maximum bounds
            rtsCam.MaxBounds = boundsMinMax_level_1[1] + Vector3.up * boundsAdditionalY + Vector3.forward * boundsOffsetZ + Vector3.forward * boundsAdditionalZ;
        }

        public void SetCamBounds_Level_2()
        {
            // Set the minimum bounds
            rtsCam.MinBounds = boundsMinMax_level_2[0] + Vector3.forward * boundsOffsetZ + Vector3.back * boundsAdditionalZ;

            // Set the maximum bounds
            rtsCam.MaxBounds = boundsMinMax_level_2[1] + Vector3.up * boundsAdditionalY + Vector3.forward * boundsOffsetZ + Vector3.forward * boundsAdditionalZ;
        }

        public void SetCamBounds_Level_down1()
        {
            // Set the minimum bounds
            rtsCam.MinBounds = boundsMinMax_level_down1[0] + Vector3.forward * boundsOffsetZ + Vector3.back * boundsAdditionalZ;

            // Set the maximum bounds
            rtsCam.MaxBounds = boundsMinMax_level_down1[1] + Vector3.up * boundsAdditionalY + Vector3.forward * boundsOffsetZ + Vector3.forward * boundsAdditionalZ;
        }

        public void SetCamBounds_Level_down2()
        {
            // Set the minimum bounds
            rtsCam.MinBounds = boundsMinMax_level_down2[0] + Vector3.forward * boundsOffsetZ + Vector3.back * boundsAdditionalZ;

            // Set the maximum bounds
            rtsCam.MaxBounds = boundsMinMax_level_down2[1] + Vector3.up * boundsAdditionalY + Vector3.forward * boundsOffsetZ + Vector3.forward * boundsAdditionalZ;
        }
        #endregion
    }
}
