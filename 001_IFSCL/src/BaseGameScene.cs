/*
 * Awake stores the most recently awakened scene in the static Instance.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Audio;



namespace IFSCL
{
    public abstract class BaseGameScene : MonoBehaviour
    {
        public Camera mainCam;

        public static BaseGameScene Instance;
        public static bool qualityPopupAuthorized = true;

        /// <summary>
        /// Overrides must call base.Awake, or Instance is not updated.
        /// </summary>
        public virtual void Awake()
        {
            Instance = this;
        }
    }

}
