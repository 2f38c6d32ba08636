// Stand-in for Unity's UnityEngine.Camera: keeps its settings and converts points with a plain projection
// (perspective by fieldOfView, or orthographic by orthographicSize) over the screen size; renders nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static readonly List<Camera> All = new List<Camera>();

        public Camera()
        {
            lock (All)
            {
                All.Add(this);
            }
        }

        // The first enabled camera, in an active object, tagged "MainCamera".
        public static Camera main
        {
            get
            {
                lock (All)
                {
                    All.RemoveAll(c => c == null);
                    foreach (Camera c in All)
                    {
                        if (c.isActiveAndEnabled && c.CompareTag("MainCamera"))
                        {
                            return c;
                        }
                    }
                }
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;

        public float orthographicSize { get; set; } = 5f;

        public bool orthographic { get; set; }

        public float nearClipPlane { get; set; } = 0.3f;

        public float farClipPlane { get; set; } = 1000f;

        public float depth { get; set; }

        public int cullingMask { get; set; } = -1;

        public float[] layerCullDistances { get; set; } = new float[32];

        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);

        public RenderTexture targetTexture { get; set; }

        public TransparencySortMode transparencySortMode { get; set; } = TransparencySortMode.Default;

        public float focalLength { get; set; } = 50f;

        public static Camera current { get; private set; }

        public static void SetupCurrent(Camera cur)
        {
            current = cur;
        }

        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        /// <summary>
        /// Private in this stub, and it ignores rect; Unity's public pixelWidth and pixelHeight
        /// give the size of the camera's viewport rectangle.
        /// </summary>
        private int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;

        private int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;

        public float aspect
        {
            get => aspectSet ? aspectValue : pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;
            set
            {
                aspectValue = value;
                aspectSet = true;
            }
        }

        private float aspectValue;
        private bool aspectSet;

        /// <summary>
        /// Empty in this stub, so nothing is drawn; Unity's Render draws the camera's view at once.
        /// </summary>
        public void Render()
        {
        }

        // Screen point (pixels, z = distance in front of the camera) to world space.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 local = ViewToLocal(position.x / pixelWidth, position.y / pixelHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        // World point to screen pixels (z = distance in front of the camera).
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = LocalToView(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        /// <summary>
        /// Private in this stub, though Unity's Camera offers ViewportToWorldPoint as a public
        /// method.
        /// </summary>
        private Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 local = ViewToLocal(position.x, position.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(new Vector3(position.x / pixelWidth, position.y / pixelHeight, 0f));

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }

        private Vector3 ViewToLocal(float vx, float vy, float distance)
        {
            float halfHeight = orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * aspect;
            return new Vector3((vx * 2f - 1f) * halfWidth, (vy * 2f - 1f) * halfHeight, distance);
        }

        private Vector3 LocalToView(Vector3 world)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float halfHeight = orthographic ? orthographicSize : local.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * aspect;
            if (halfHeight == 0f || halfWidth == 0f)
            {
                return new Vector3(0.5f, 0.5f, local.z);
            }
            return new Vector3((local.x / halfWidth + 1f) * 0.5f, (local.y / halfHeight + 1f) * 0.5f, local.z);
        }
    }
}
