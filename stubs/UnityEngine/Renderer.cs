// Stand-in for Unity's UnityEngine.Renderer: keeps materials, enabled flag, sorting and shadow values; draws nothing.
// As in the engine, reading material (or materials) gives this renderer its own copies of the shared materials.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] shared = new Material[0];
        private bool[] instanced = new bool[0];

        public bool enabled { get; set; } = true;

        /// <summary>
        /// Here visibility only means enabled and active in the hierarchy. In Unity, isVisible is
        /// true only while some camera actually sees the renderer.
        /// </summary>
        public bool isVisible => enabled && gameObject != null && gameObject.activeInHierarchy;

        public int sortingOrder { get; set; }

        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;

        public bool receiveShadows { get; set; } = true;

        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;

        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;

        public bool forceRenderingOff { get; set; }

        public bool allowOcclusionWhenDynamic { get; set; } = true;

        // No mesh is measured, so the bounds are a point at the object's position.
        public Bounds bounds
        {
            get => new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero);
            set { }
        }

        public Material sharedMaterial
        {
            get => shared.Length > 0 ? shared[0] : null;
            set
            {
                if (shared.Length == 0)
                {
                    shared = new Material[1];
                    instanced = new bool[1];
                }
                shared[0] = value;
                instanced[0] = false;
            }
        }

        public Material[] sharedMaterials
        {
            get => (Material[])shared.Clone();
            set
            {
                shared = value != null ? (Material[])value.Clone() : new Material[0];
                instanced = new bool[shared.Length];
            }
        }

        public Material material
        {
            get
            {
                if (shared.Length == 0)
                {
                    return null;
                }
                return Instance(0);
            }
            set
            {
                sharedMaterial = value;
                if (value != null)
                {
                    instanced[0] = true;
                }
            }
        }

        public Material[] materials
        {
            get
            {
                Material[] result = new Material[shared.Length];
                for (int i = 0; i < shared.Length; i++)
                {
                    result[i] = Instance(i);
                }
                return result;
            }
            set
            {
                sharedMaterials = value;
                for (int i = 0; i < instanced.Length; i++)
                {
                    instanced[i] = true;
                }
            }
        }

        private readonly MaterialPropertyBlock block = new MaterialPropertyBlock();

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            if (properties == null)
            {
                block.Clear();
            }
            else
            {
                block.CopyFrom(properties);
            }
        }

        public void GetPropertyBlock(MaterialPropertyBlock properties)
        {
            properties.CopyFrom(block);
        }

        private Material Instance(int index)
        {
            if (!instanced[index] && shared[index] != null)
            {
                Material copy = new Material(shared[index]);
                copy.name = shared[index].name + " (Instance)";
                shared[index] = copy;
                instanced[index] = true;
            }
            return shared[index];
        }
    }
}
