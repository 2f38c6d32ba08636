/*
 * Holds the one active virtual-world component in a static, which Awake sets and uses to hide the
 * UHD light, sensor camera container and data sphere. Init then creates the shared objective line
 * and points the target effect and data sphere at the map camera. The data sphere and its tower ID
 * are set either live, above a tower, or restored from save data.
 */
using UnityEngine;
using IFSCL.Save;
using LanvoVo;

namespace IFSCL.VirtualWorld
{
    public class AbstractVirtualWorld : MonoBehaviour
    {
        #region Static

        public static AbstractVirtualWorld instance;

        /// <summary>
        /// Created in Init; OnVmapCleanFollow uses it without a null check, so Init must run first.
        /// </summary>
        public static ObjectiveLine objectiveLine;

        #endregion

        #region Public Fields

        public Camera sensorCamLOAD;
        public GameObject sensorCamContainer;
        public GameObject dataSphere;
        public GameObject directionalLightUHD;
        public TargetFX fxTarget;

        #endregion

        #region Data Sphere Fields
        
        /// <summary>
        /// -1 means no tower; it is reset whenever the sphere is hidden or the save has none.
        /// </summary>
        public int dataSphereTowerID = -1;
        /// <summary>
        /// A tower at (10, 0, 5) puts the sphere at (10, 26, 5).
        /// </summary>
        public Vector3 dataSphereOffset = new Vector3(0, 26, 0);

        #endregion

        #region Functions

        /// <summary>
        /// Calling with false and the default ID hides the sphere and clears its tower ID; the
        /// tower is looked up only when turning on.
        /// </summary>
        public void SetDataSphere(bool _onOff, int towerUnivID = -1)
        {
            dataSphere.SetActive(_onOff);
            dataSphereTowerID = towerUnivID;
            if (_onOff)
                dataSphere.transform.position = Tour.GetByUnivID(towerUnivID, null, false).transform.position + dataSphereOffset;
        }

        public void Init()
        {
            objectiveLine = Instantiate(GameSceneData.instance.ObjectiveLinePrefab).GetComponent<ObjectiveLine>();
            objectiveLine.transform.parent = gameObject.transform;
            fxTarget.GetComponent<FaceCam>().CamLink = VmapCam.instance.rtCam;
            dataSphere.GetComponent<FaceCam>().CamLink = VmapCam.instance.rtCam;
        }

        public static void LoadFromSavegame(VirtualWorldData data)
        {
            // No saved sphere data means hidden with no tower; otherwise the saved position is
            // used as is.
            if (data.dataSphereData == null)
            {
                instance.dataSphere.SetActive(false);
                instance.dataSphereTowerID = -1;
            }
            else
            {
                instance.dataSphere.SetActive(data.dataSphereData.active);
                instance.dataSphere.transform.position = data.dataSphereData.pos;
                instance.dataSphereTowerID = data.dataSphereData.towerIdUniv;
            }
        }

        public static void OnVmapCleanFollow()
        {
            // Unity's bool check is false for a destroyed or unset instance.
            if (instance)
                instance.fxTarget.FX_at(null);

            objectiveLine.SetNull();
            DebugLogList.LogCarteVirtuelle("OnVmapCleanFollow");
        }

        public void Awake()
        {
            instance = this;
            if (directionalLightUHD)
            {
                directionalLightUHD.SetActive(false);
            }
            else
            {
                Debug.LogWarning("directionalLightUHD not found");
            }
            sensorCamContainer.SetActive(false);
            dataSphere.SetActive(false);
        }

        public void OnDestroy()
        {
            sensorCamLOAD = null;
        }

        #endregion
    }
}
