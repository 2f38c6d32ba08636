using System.Collections.Generic;
using LanvoVo;
using IFSCL.Save;
using System.Linq;
using UnityEngine;
using IFSCL.UI;
using System;
using Object = System.Object;
using System.Threading.Tasks;

#if UNITY_EDITOR
using UnityEditor.AddressableAssets;
using UnityEditor;
#endif

namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "Holovis File", menuName = "Evdevo/Holovis File")]
    public class HolovisFile : ScriptableObject, ISequenceFile
    {
        public static HolovisFile[] liste = new HolovisFile[0];
        public string descr = "descr content";
        public Sprite itemSprite;
        public GameObject prefab3D;

        public void EditorUpdate()
        {
            name = "holoVis_" + identifiant;
        }

        #region public methods

        //ACTIONS ON THIS FILE
        public bool IsUnlocked()
        {
            return unlocked.Contains(identifiant);
        }

        public void Lock()
        {
            unlocked.Remove(identifiant);
        }
        
        public static void RAZ_FromRestart()
        {
            readOnce.Clear();
            unlocked.Clear();
        }
        
        public void Unlock(bool withFeedback = false)
        {
            if (unlocked.Contains(identifiant)) return;

            Debug.Log("Unlock Holovis: " + name);
            unlocked.Add(identifiant);
            if (withFeedback) RealWorldCanvas.instance.DisplayHolovisEntry(GetNom(),itemSprite);
        }

        public static HolovisFile GetFirstUnlocked()
        {
            return liste.FirstOrDefault(f =>  unlocked.Contains(f.identifiant));
        }

        public static HolovisFile GetByEnum(HolovisType _search)
        {
            return liste.FirstOrDefault(file => file.identifiant == _search);
        }

        public void AddToReadOnce()
        {
            if (!readOnce.Contains(identifiant)) readOnce.Add(identifiant);
        }

        public bool IsReadOnce()
        {
            return readOnce.Contains(identifiant);
        }

        #endregion

        #region load in database

        public static readonly List<HolovisType> readOnce = new List<HolovisType>();

        public static readonly List<HolovisType> unlocked = new List<HolovisType>();
        private static UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<
            System.Collections.Generic.IList<HolovisFile>> handle;
        public static async Task Task_LOAD(UnityEngine.Events.UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("Task_LOAD - List HolovisFile");
            handle = await AddressableDb.LoadList<HolovisFile>(handle,
                "holoVis", "HolovisFile", (result) =>
                {
                    liste = result.ToArray();
                    DirectEditorLoading.Log("Task_LOAD - HolovisFile COMPLETE: " + liste.Length);
                }, callback, null);
        }

        #endregion

        #region public methods

        public string GetNom()
        {
            return MSG.GetHolovis(identifiant.ToString());
        }

        public int GetEnum()
        {
            return (int) identifiant;
        }


        public string GetItemDescr()
        {
            return MSG.GetHolovis(identifiant + "DESCR");
        }

        public string GetIdentifiant()
        {
            return identifiant.ToString();
        }
        public Sprite GetItemSprite()
        {
            return itemSprite;
        }

        public static void LoadFromGameSave(HolovisFileData data)
        {
            foreach (var _unlocked in data.unlocked) GetByEnum((HolovisType)_unlocked).Unlock();
            foreach (var _readOnce in data.readOnce) GetByEnum((HolovisType)_readOnce).AddToReadOnce();
        }

        public static void SetLocksOnGameStart(int unlock45X)
        {
            if (VarG.gameMode == GameMode.Custom)
            {
                foreach (var f in liste.Where(f => !f.isWIP)) f.Unlock();
                if (unlock45X == 69340)
                    GetByEnum(HolovisType.dalrenor).Unlock();
                else
                    GetByEnum(HolovisType.dalrenor).Lock();
            }
            else
            {
                GetByEnum(HolovisType.dalrenor).Lock();
                GetByEnum(HolovisType.lyoko).Unlock();
                GetByEnum(HolovisType.tower).Unlock();
                GetByEnum(HolovisType.towerFOW).Unlock();
            }
        }
        #endregion

        #region files
        public HolovisType identifiant;
        public HolovisType isSubTypeOf;
        public bool isWIP;
        #endregion
    }
}
