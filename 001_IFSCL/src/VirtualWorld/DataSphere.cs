/*
 * Reusable marker for a VPack file placed at a data interface. Setup activates it at the
 * interface's Transform, shows the Carthage or tower shape, stores the pack and can attach a
 * countdown. RetrieveData hands the pack over, and KillData returns the sphere to its unused
 * state, deleting the pack unless it was retrieved. An interfaceID of -1 marks an unused sphere.
 */
using System.Collections.Generic;

using UnityEngine;

using IFSCL.Save;
using IFSCL.Programs;
using IFSCL.Programs.VPack;

using Debug = UnityEngine.Debug;

namespace IFSCL.VirtualWorld
{
    public class DataSphere : MonoBehaviour
    {
        public int interfaceID = -1;

        public GameObject shapeCarthageInterface;
        public GameObject shapeTowerInterface;
        public VPackFile pack = null;
        public CountdownUnit dataCU = null;
        public GameObject pulse;

        public void Start()
        {
            pulse.GetComponent<LanvoVo.FaceCam>().CamLink = VmapCam.instance.rtCam;
        }


        public void Setup(int _interfaceID, VPackFile _file, string CUName = "", float CUseconds = 0f)
        {
            pulse.GetComponent<LanvoVo.FaceCam>().CamLink = VmapCam.instance.rtCam;

            gameObject.SetActive(true);
            interfaceID = _interfaceID;
            // The ID must match a registered DataInterface, because the GetByID result is
            // dereferenced here without a null check.
            gameObject.transform.position = DataInterface.GetByID(interfaceID).interfacePos.position;
            gameObject.transform.rotation = DataInterface.GetByID(interfaceID).interfacePos.rotation;
            shapeCarthageInterface.SetActive(DataInterface.GetByID(interfaceID).IsBridgeInterface());
            // Exactly one shape is active: the tower shape is the inverse of the bridge check.
            shapeTowerInterface.SetActive(!shapeCarthageInterface.activeSelf);
            pack = _file;

            if (pack == null)
            {
                Debug.LogWarning("dataSphere created without vpackFile, is it intended ?");
            }
            

            // Views are notified only once all programs are loaded, so spheres created before that
            // raise no notification.
            if (ProgramsBridge.allPrgLoaded)
            {
                // Refresh global script des dataInterfaces pour notif
                if (shapeCarthageInterface.activeSelf)
                {
                    ProgramsBridge.carthageDataInterfaceScView().OnPackAdded();
                }
                else
                {
                    ProgramsBridge.towerDataInterfaceScView().OnPackAdded();
                }
            }

            if (CUName != "")
            {
                // Both countdown callbacks call KillData(false), so a countdown that ends deletes
                // the pack; StartCU launches it.
                dataCU = CountdownUnit.CreateNew(CUName, () => { KillData(false); }, () => { KillData(false); });
                dataCU.SetTimer(CUseconds);
            }
        }


        /// <summary> Retrouver les données
        /// withFeedback : fait aussi effet visuel et ouvre le fichier avec app </summary>
        public void RetrieveData(bool withFeedbackAndFolderOpen = false)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }

            // The effect looks up a tower with the interface ID, so it is only created when
            // feedback is requested and an interface is set.
            if (interfaceID != -1 && withFeedbackAndFolderOpen)
            {
                VmapVfx.Create(FxType.dataRetrieved, transform.position,
                    Tour.GetByUnivID(interfaceID).GetTerritoire(), gameObject.layer);
            }

            pack.Retrieve(withFeedbackAndFolderOpen);
            // true keeps the pack, which Retrieve has just handed over, from being deleted.
            KillData(true);
        }


        public void KillData(bool onRetrieve)
        {
            Debug.Log("KillData | onRetrieve" + onRetrieve);

            // Resetting position, active state and ID to -1 puts the sphere back in its unused
            // state.
            transform.position = Vector3.zero;
            gameObject.SetActive(false);
            interfaceID = -1;


            dataCU?.Reset();

            if (!onRetrieve)
            {
                pack.Delete();
            }

            // Removing itself from the manager's list during iteration is why RetrieveAnyData
            // loops backwards.
            DataSphereManager.instance.liste.Remove(this);
        }

        public void StartCU()
        {
            dataCU?.Launch();
        }
    }
}
