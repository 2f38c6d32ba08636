/*
 * Shows and hides a 3D view by switching its render camera and container object together, with the
 * live component reachable through the static Instance that Awake sets.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.AbstractWorld
{
    public class EyeCatch3D : Camera3D_Manager
    {
        #region Fields

        public static EyeCatch3D Instance;

        #endregion
        [SerializeField] public LG_3dSwap lgSwapper;
        public GameObject container;

        #region Methods core

        public override void Awake()
        {
            Instance = this;
            // The camera starts off, so nothing renders until Show runs.
            rtCam.enabled = false;
            base.Awake();
        }

        #endregion

        #region Methods Play


        public override void Show(bool direct = false)
        {
            rtCam.enabled = true;
            container.SetActive(true);

        }

        public override void Hide(bool direct = false)
        {
            rtCam.enabled = false;
            container.SetActive(false);
        
        }

        #endregion

        #region Methods Token

        /// <summary>
        /// Left empty, so only Show and Hide switch the camera.
        /// </summary>
        public override void CheckRtCam_Visibility()
        {
        }

        #endregion
    }
}
