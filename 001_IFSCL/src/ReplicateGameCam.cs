/*
 * Keeps this object's position and rotation, and camRT's culling mask, matching the camera held by
 * a RealWorld.CameraBrain. Update copies them every frame once the CameraBrain singleton exists.
 * Replicate does the same copy on demand, first resolving cc if unset: from the singleton in play
 * mode, or by scene object name in the editor.
 */
using UnityEngine;

namespace IFSCL
{
    public class ReplicateGameCam : MonoBehaviour
    {
        public RealWorld.CameraBrain cc;
        public Camera camRT;

        public void Replicate() 
        {
            if(cc == null) 
            {
                if(Application.isPlaying)
                {
                    cc = RealWorld.CameraBrain.instance;
                    if(RealWorld.CameraBrain.instance.cineBrain == null)
                    {
                        Debug.LogError("CameraBrain.instance.cineBrain");
                    }
                }
                else
                {
                    cc = GameObject.Find("CameraBrain").GetComponent<RealWorld.CameraBrain>();
                }
            }
            // cc stays set after the first lookup, so later calls skip the search.
            transform.position = cc.cam.transform.position;
            transform.rotation = cc.cam.transform.rotation;
            camRT.cullingMask = cc.cam.cullingMask;
        }

        void Update()
        {
            // Unlike Replicate, Update reads the singleton directly and ignores cc.
            if(RealWorld.CameraBrain.instance == null)
            {
                return;
            }

            transform.position = RealWorld.CameraBrain.instance.cam.transform.position;
            transform.rotation = RealWorld.CameraBrain.instance.cam.transform.rotation;
            camRT.cullingMask = RealWorld.CameraBrain.instance.cam.cullingMask;
        }
    }
}
