// Stand-in for the RTS camera package's RTSCam.RtsCameraKeys: the keyboard control of the RtsCamera on its object. Each
// frame the held keys move the camera's look-at point on the ground plane (W/A/S/D or the arrows, through
// RtsCamera.AddToPosition), turn it (Q/E) and zoom it (Z/X), at speeds per second of unscaled time. The package's
// RtsCamera is built with the game (001-RTSCam), so it is reached by its members' names.
using System.Reflection;
using UnityEngine;

namespace RTSCam
{
    public class RtsCameraKeys : MonoBehaviour
    {
        public bool AllowMove = true;
        public float MoveSpeed = 35f;
        public bool AllowRotate = true;
        public float RotateSpeed = 180f;
        public bool AllowZoom = true;
        public float ZoomSpeed = 40f;

        private Component _rtsCamera;
        private MethodInfo _addToPosition;
        private FieldInfo _rotation;
        private FieldInfo _distance;

        protected void Start()
        {
            foreach (Component c in GetComponents<Component>())
            {
                if (c != null && c.GetType().Name == "RtsCamera")
                {
                    _rtsCamera = c;
                    _addToPosition = c.GetType().GetMethod("AddToPosition");
                    _rotation = c.GetType().GetField("Rotation");
                    _distance = c.GetType().GetField("Distance");
                }
            }
        }

        protected void Update()
        {
            if (_rtsCamera == null)
            {
                return;
            }
            float dt = Time.unscaledDeltaTime;
            if (AllowMove)
            {
                float x = Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
                float z = Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
                if (x != 0f || z != 0f)
                {
                    _addToPosition.Invoke(_rtsCamera, new object[] { x * MoveSpeed * dt, 0f, z * MoveSpeed * dt });
                }
            }
            if (AllowRotate)
            {
                Add(_rotation, (Axis(KeyCode.E, KeyCode.E) - Axis(KeyCode.Q, KeyCode.Q)) * RotateSpeed * dt);
            }
            if (AllowZoom)
            {
                Add(_distance, (Axis(KeyCode.X, KeyCode.X) - Axis(KeyCode.Z, KeyCode.Z)) * ZoomSpeed * dt);
            }
        }

        private void Add(FieldInfo field, float delta)
        {
            if (delta != 0f)
            {
                field.SetValue(_rtsCamera, (float)field.GetValue(_rtsCamera) + delta);
            }
        }

        private static float Axis(KeyCode key, KeyCode alternative)
        {
            return Input.GetKey(key) || Input.GetKey(alternative) ? 1f : 0f;
        }
    }
}
