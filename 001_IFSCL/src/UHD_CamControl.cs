/*
 * Rotates a target transform by mouse drag: while the chosen button is held, mouse motion adds to
 * pitch and yaw, pitch is optionally clamped, and every frame the transform eases toward that
 * rotation. In UHD mode the target is the VisuelAelita3D instance, and the cursor toggles between
 * map and map-hold.
 */
using UnityEngine;
using IFSCL;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    public class UHD_CamControl : MonoBehaviour
    {
        private float baseSpeed = 1f;
        public float rotationSpeed = 6f;
        /// <summary>
        /// The per-frame Lerp weight is 1 - smoothness, so 0.85 closes 15% of the remaining angle
        /// each frame; 1 freezes the transform and 0 snaps it.
        /// </summary>
        public float smoothness = 0.85f;

        public bool doClamp = true;
        public bool isUHD = true;
        public bool invertY = true;

        public Quaternion targetRotation;
        private float targetRotationY = 0.0f;
        private float targetRotationX = 0.0f;

        public Transform transformTarget;

        [SerializeField] private int mouseButton;
        void Start()
        {
            if (isUHD)
            {
                transformTarget = AbstractWorld.VisuelAelita3D.Instance.transform;
            }

            targetRotation = transformTarget.rotation;
            // Euler angles read back in 0..360, so a tilt of -30 starts as 330; the tilt is
            // brought back to -180..180 before the first clamp.
            targetRotationY = transformTarget.localRotation.eulerAngles.y;
            targetRotationX = Mathf.DeltaAngle(0f, transformTarget.localRotation.eulerAngles.x);
        }



        void Awake()
        {
            // Awake runs before Start, so this keeps the inspector speed for ResetSpeed.
            baseSpeed = rotationSpeed;
        }

        public void ResetSpeed()
        {
            rotationSpeed = baseSpeed;
        }

        void Update()
        {
            if (!gameObject.activeSelf) return;

            if (Input.GetMouseButton(mouseButton))
            {
                if (invertY)
                {
                    targetRotationX -= Input.GetAxis("Mouse Y") * rotationSpeed;
                }
                else
                {
                    targetRotationX += Input.GetAxis("Mouse Y") * rotationSpeed;
                }
                targetRotationY += Input.GetAxis("Mouse X") * rotationSpeed;

                // Only pitch is limited; for example, 25 becomes 20. Yaw grows without bound.
                if (doClamp) targetRotationX = Mathf.Clamp(targetRotationX, -60, 20);

                targetRotation = Quaternion.Euler(targetRotationX, targetRotationY, 0f);

                if (isUHD) CursorManager.Set_MapHold();
            }
            else
            {
                if (isUHD) CursorManager.Set_Map();
            }

            // This runs even with the button released, so the transform keeps settling after a
            // drag ends.
            transformTarget.rotation = Quaternion.Lerp(transformTarget.rotation, targetRotation, 1 - smoothness);
        }
    }
}
