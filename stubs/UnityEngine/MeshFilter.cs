// Stand-in for Unity's UnityEngine.MeshFilter: keeps its mesh; reading mesh gives this filter its own copy
// of the shared mesh, as the engine does.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        private Mesh shared;
        private bool instanced;

        public Mesh sharedMesh
        {
            get => shared;
            set
            {
                shared = value;
                instanced = false;
            }
        }

        public Mesh mesh
        {
            get
            {
                if (shared != null && !instanced)
                {
                    shared = new Mesh { name = shared.name + " Instance" };
                    instanced = true;
                }
                return shared;
            }
            set
            {
                shared = value;
                instanced = value != null;
            }
        }
    }
}
