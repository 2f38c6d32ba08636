/*
 * Slides an eye texture opposite to this object's local position, clamped to set limits, by
 * writing the offset into the renderer's shared material every frame. It also runs in edit mode,
 * because of ExecuteInEditMode.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    [ExecuteInEditMode]
    public class EyeTrack : MonoBehaviour
    {
        public float eyeMaxOffset = 0.3f;
        public float eyeMaxOffsetY = 0.3f;
        public float eyeMinOffsetY = -0.3f;
        public Vector2 eyeOffset;
        public Renderer eyeRend;

        void Start()
        { }

        void Update()
        {
            if (eyeRend == null)
            {
                return;
            }

            if (eyeRend.sharedMaterial == null)
            {
                return;
            }
            // Negating the position moves the texture against the motion: localPosition (0.5,
            // -0.1) gives (-0.5, 0.1), and x is then clamped to -0.3 with the default limits.
            eyeOffset = new Vector2(-transform.localPosition.x, -transform.localPosition.y);

            if (eyeOffset.x < eyeMaxOffset || eyeOffset.x > -eyeMaxOffset)
            {
                eyeOffset.x = Mathf.Clamp(eyeOffset.x, -eyeMaxOffset, eyeMaxOffset);
            }

            if (eyeOffset.y < eyeMinOffsetY || eyeOffset.y > eyeMaxOffsetY)
            {
                eyeOffset.y = Mathf.Clamp(eyeOffset.y, eyeMinOffsetY, eyeMaxOffsetY);
            }

            // The shared material is written, so every renderer using that material shows the same
            // offset.
            eyeRend.sharedMaterial.SetTextureOffset("_MainTex", eyeOffset);
        }
    }
}
