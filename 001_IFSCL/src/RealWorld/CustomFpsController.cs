// The player's first-person controller in the real world: walks from the movement axes through the
// character controller, turns the body and the camera with the mouse (m_MouseLook), and owns the
// footsteps (stepsController), which can be switched off.
using System;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

namespace IFSCL.RealWorld
{
    public class CustomFpsController : MonoBehaviour
    {
        /// <summary>Turns the body round the vertical axis and the camera up and down, within its limits.</summary>
        [Serializable]
        public class MouseLook
        {
            public bool enabled = true;
            public float XSensitivity = 2f;
            public float YSensitivity = 2f;
            public float MinimumX = -80f;
            public float MaximumX = 80f;

            private float pitch;

            public void LookRotation(Transform character, Transform cameraTransform)
            {
                character.Rotate(0f, Input.GetAxis("Mouse X") * XSensitivity, 0f);
                pitch = Mathf.Clamp(pitch - Input.GetAxis("Mouse Y") * YSensitivity, MinimumX, MaximumX);
                cameraTransform.localRotation = Quaternion.Euler(pitch, 0f, 0f);
            }
        }

        public MouseLook m_MouseLook = new MouseLook();
        public StepsController stepsController;
        public Camera m_Camera;
        public float walkSpeed = 2f;
        public bool footstepsEnabled = true;

        private CharacterController m_CharacterController;

        public float GetHorizontalInput()
        {
            return Input.GetAxis("Horizontal");
        }

        public float GetVerticalInput()
        {
            return Input.GetAxis("Vertical");
        }

        private void Start()
        {
            m_CharacterController = GetComponent<CharacterController>();
            if (m_Camera == null)
            {
                m_Camera = GetComponentInChildren<Camera>();
            }
        }

        private void Update()
        {
            if (m_MouseLook.enabled && m_Camera != null)
            {
                m_MouseLook.LookRotation(transform, m_Camera.transform);
            }
            if (m_CharacterController == null)
            {
                return;
            }
            Vector3 move = transform.forward * GetVerticalInput() + transform.right * GetHorizontalInput();
            if (move.sqrMagnitude > 1f)
            {
                move.Normalize();
            }
            m_CharacterController.Move(move * walkSpeed * Time.deltaTime);
            if (stepsController != null)
            {
                stepsController.footstepsEnabled = footstepsEnabled;
            }
        }
    }
}
