/*
 * Switches a cable location between two looks, each pairing a mesh material, a post-processing
 * profile and a transfer sound on the interior's audio source, and plays that sound when the
 * player enters; the static Instance points at whichever component last ran Awake or Start.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace IFSCL.RealWorld
{
    public class CableLocManager : LocManager
    {
        public static CableLocManager Instance;

        [Header("SPECIFICS")]
        public CableType currentType = CableType.classic;

        public Material MAT_classic;
        public VolumeProfile PP_classic;
        public Material MAT_white;
        public VolumeProfile PP_white;
        public MeshRenderer cableMesh;
        public Volume PP_volume;

        public VirtualWorld.CableInterior cableInterior;

        public AudioClip cableTransfert;
        public AudioClip cableWhiteTransfert;

        /// <summary>
        /// currentType is stored before the switch, so a CableType value matching neither case is
        /// recorded while material, profile and clip keep their previous values.
        /// </summary>
        public void SetCableType(CableType _newCableType)
        {
            currentType = _newCableType;

            switch (currentType)
            {
                case CableType.classic:
                    cableMesh.sharedMaterial = MAT_classic;
                    PP_volume.profile = PP_classic;
                    cableInterior.audioSource.clip = cableTransfert;
                    break;
                case CableType.white:
                    cableMesh.sharedMaterial = MAT_white;
                    PP_volume.profile = PP_white;
                    cableInterior.audioSource.clip = cableWhiteTransfert;
                    break;
            }
        }

		public override void OnPlayerEnter()
		{
            base.OnPlayerEnter();
            // Plays whichever clip SetCableType last assigned.
            cableInterior.audioSource.Play();
        }

		public override void Start()
		{
            Instance = this;
            base.Start();
        }

		public override void Awake()
		{
            Instance = this;
            base.Awake();
        }
    }
}
