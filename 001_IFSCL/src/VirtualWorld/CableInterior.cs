namespace IFSCL.VirtualWorld
{
    using UnityEngine;
#if BEEBYTE
    using Beebyte.Obfuscator;
#endif

#if BEEBYTE
    [Skip]
#endif
    public class CableInterior : MonoBehaviour
    {
        public static CableInterior Instance;

        public Vector3 rotationDirection;

        public AudioSource audioSource;
        
        public int smoothTime = 1;


        /// <summary>Actions that happens when the <see cref="PowerManager.FreezeTimeEnabled"/> event is called.</summary>
        public static void OnFreezeTimeEnabled()
        {
            if (Instance)
            {
                Instance.audioSource.Pause();
            }
            
        }

        /// <summary>Actions that happens when the <see cref="PowerManager.FreezeTimeDisabled"/> event is called.</summary>
        public static void OnFreezeTimeDisabled()
        {
            if (Instance)
            {
                Instance.audioSource.UnPause();
            }
        }

        void Awake()
        {
            Instance = this;
        }

        void Update()
        {
            transform.Rotate(rotationDirection * (Time.deltaTime * smoothTime));
        }
    }
}
