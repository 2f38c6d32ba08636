/*
 * Registers itself as a static singleton on Awake, looks up two scene objects by name, and drives
 * an arrow marker on the map, setting its position directly and picking its heading from a maze
 * move direction.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class AbstractWorldStage : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so it holds whichever instance woke last and is null before any has.
        /// </summary>
        public static AbstractWorldStage instance;

        public GameObject transporter3D_camLOAD;
        public GameObject camLocatorParentLOAD;
        public GameObject camLocatorLOAD;
        public GameObject RTCam_LyokoMap;

        [HideInInspector]
        public GameObject lyokoMap;

        [HideInInspector]
        public GameObject CamLocator_parent;

        public GameObject replikaFactory_parent;
        public GameObject vmapMazeArrow;
        public MeshRenderer skidMR;
        public MeshRenderer navskidMR;
        public MeshRenderer damagedMR;

        #region Initialisation
        public void Awake()
        {
            instance = this;

            // GameObject.Find returns only active objects with this exact name, and null if none
            // matches.
            lyokoMap = GameObject.Find("lyokoMap");
            CamLocator_parent = GameObject.Find("CamLocator_parent");
            // The arrow starts hidden, though its position and rotation can still be set while
            // inactive.
            vmapMazeArrow.SetActive(false);
        }

        public void UpdateMazeArrowPosition(Vector3 _position)
        {
            vmapMazeArrow.transform.position = _position;
        }

        public void SetMazeArrowRotation(MazeMoveAction _maze)
        {
            // Yaw about Y per direction: left 0, forward 90, right 180, back -90 degrees; other
            // values leave rotation unchanged.
            switch(_maze)
            {
                case MazeMoveAction.right:
                    {
                        vmapMazeArrow.transform.rotation = Quaternion.Euler(0, 180, 0);
                        break;
                }

                case MazeMoveAction.left:
                    {
                        vmapMazeArrow.transform.rotation = Quaternion.Euler(0, 0, 0);
                        break;
                }

                case MazeMoveAction.back:
                    {
                        vmapMazeArrow.transform.rotation = Quaternion.Euler(0, -90, 0);
                        break;
                }

                case MazeMoveAction.forward:
                    {
                        vmapMazeArrow.transform.rotation = Quaternion.Euler(0, 90, 0);
                        break;
                }
            }
        }
        #endregion

        #region Render Display
        /// <summary>
        /// Activates this GameObject, which also shows children whose own active flag is set.
        /// </summary>
        public void Init() => gameObject.SetActive(true);
        #endregion
    }
}
