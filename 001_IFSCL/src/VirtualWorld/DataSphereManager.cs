/*
 * Single-instance manager that creates, finds and restores data spheres. Create reuses a listed
 * sphere whose interfaceID is -1 or instantiates the prefab, then Setup places it. GetByVPack and
 * RetrieveAnyData only consider spheres in use. Static handlers tie a timed sphere to a warrior's
 * xana translation, and LoadFromGameSave rebuilds spheres from saved data.
 */
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;
using UnityEngine;

using IFSCL.Save;
using IFSCL.Programs;
using IFSCL.Programs.VPack;

namespace IFSCL.VirtualWorld
{
    public class DataSphereManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; the static handlers use ?. on it, so they do nothing before a manager has
        /// woken.
        /// </summary>
        public static DataSphereManager instance;
        public DataSphere prefab;
        public List<DataSphere> liste = new List<DataSphere>();
        public void Awake()
        {
            instance = this;
        }


        #region DEBUG

        [UsedImplicitly]
        bool CanShowBTN()
        {
            return Application.isPlaying && GameScene.Instance != null && Tour.GetVmapTower() != null;
        }


        public void CreateDataSphereOnSelected()
        {
            // Debug helper that places a random test pack at the tower returned by GetVmapTower.
            Create(Tour.GetVmapTower().inUniverseID, new VPackFile("testData", -1, VPackFile.VPackFileType.random, ""),
                "", 0f);
        }
        #endregion

        public DataSphere Create(int _interfaceID, VPackFile _file, string CUName = "", float CUseconds = 0f)
        {
            //Instancier dataSphere si n'existe pas deja
            DataSphere ds = liste.FirstOrDefault(ds => ds != null && ds.interfaceID == -1);
            if (ds == null)
            {
                ds = Instantiate(prefab).GetComponent<DataSphere>();
                liste.Add(ds);
            }
            
            //Positionner celle-ci
            ds.Setup(_interfaceID, _file, CUName, CUseconds);
            return ds;
        }

        #region DEBUG


        #endregion

        public static void OnXanaLwTranslated(int _towerUniverseID, CharacterBase _character)
        {
            VPackFile xanaFile = new VPackFile("xanatrs_insphere", 2,
                VPackFile.VPackFileType.xanaTranslationCodeLiberator, "");

            // The countdown is named after the character and set to 30 seconds;
            // OnXanaLwDetranslated starts it, and when it ends the sphere deletes the pack.
            instance?.Create(_towerUniverseID, xanaFile, "xanaficationData_" + _character, 30f);
        }
        
        public static void OnXanaLwDetranslated()
        {
            VPackFile xanaFile = VPackFile.GetByName("xanatrs_insphere");
            // Finds the pack by name, then the sphere holding it by UUID, and starts that sphere's
            // countdown.
            if (xanaFile != null) instance?.GetByVPack(xanaFile)?.StartCU();
        }

        public DataSphere GetByVPack(VPackFile vPackFile)
        {
            // Only occupied spheres are compared, and each must hold a pack because its UUID is
            // read.
            return liste.Where(ds => ds != null && ds.interfaceID != -1).FirstOrDefault(ds => ds.pack.UUID == vPackFile.UUID);
        }

        public void RetrieveAnyData()
        {
            // Runs backwards because each RetrieveData ends in KillData, which removes that sphere
            // from this list.
            for (var i = liste.Count - 1; i >= 0; i--)
            {
                var tDataSphere = liste[i];
                if (tDataSphere != null && tDataSphere.interfaceID != -1)
                {
                    tDataSphere.RetrieveData(false);
                }
            }
        }


        public void LoadFromGameSave(VirtualWorldSaveData saveData)
        {
            // Dataspheres require their VPackFile to be loaded first
            if (!VPackFile.loadedFromSaveGame)
            {
                MSG.AffCriticalInfo("dataSpheres loaded from gameSave before vpack files");
                return;
            }
            
            foreach (var s in saveData.spheres)
            {
                // Restored spheres get no countdown.
                Create(s.interfaceUnivID, VPackFile.GetByUUID(s.vpackFileUUID), "");
            }
        }
    }
}
