/*
 * On-screen toggle that retags the pathfinding nodes inside this object's collider bounds. Start
 * captures the bounds, applies the tag once and hides the mesh, and each press of the GUI button
 * applies it again.
 */
using UnityEngine;
using Pathfinding;

namespace IFSCL
{
    public class OnlySurvol : MonoBehaviour
    {
        public int survoltag = 1;
        public bool updateGraphsWithGUO = true;
        public float yOffset = 5;

        bool open;
        Bounds bounds;

        public void Start()
        {
            // The bounds are read only once here, so moving or resizing the collider later does
            // not change the area that gets updated.
            bounds = GetComponent<Collider>().bounds;

            SetState(true);

            GetComponent<MeshRenderer>().enabled = false;
        }

        void OnGUI()
        {
            if (GUI.Button(new Rect(5, yOffset, 100, 22), "Toggle Door"))
            {
                SetState(!open);
            }
        }

        public void SetState(bool open)
        {
            this.open = open;

            if (updateGraphsWithGUO)
            {
                // Only the tags of nodes inside the bounds change; with updatePhysics off, the
                // graph is not rescanned.
                GraphUpdateObject guo = new GraphUpdateObject(bounds);

                int tag = 1;

                // Pathfinding tags are limited to the range 0 to 31.
                if (tag > 31)
                {
                    Debug.LogError("tag > 31");
                    return;
                }
                guo.modifyTag = true;
                guo.setTag = new PathfindingTag((uint)tag);

                guo.updatePhysics = false;

                AstarPath.active.UpdateGraphs(guo);
            }
        }
    }
}
