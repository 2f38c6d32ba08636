// Stand-in for Unity's UnityEngine.AddressableAssets.AssetReference: a serialized reference to an addressable asset; its key
// (m_AssetGUID) is the asset's address under Game/Resources in the stand-in.
using System;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    [Serializable]
    public class AssetReference
    {
        [SerializeField]
        string m_AssetGUID = "";

        [SerializeField]
        string m_SubObjectName;

        Object m_asset;

        public AssetReference()
        {
        }

        public AssetReference(string guid)
        {
            m_AssetGUID = guid;
        }

        public string AssetGUID => m_AssetGUID;

        public virtual object RuntimeKey => string.IsNullOrEmpty(m_SubObjectName) ? m_AssetGUID : m_AssetGUID + "[" + m_SubObjectName + "]";

        public string SubObjectName
        {
            get => m_SubObjectName;
            set => m_SubObjectName = value;
        }

        /// <summary>The asset this reference has loaded, or null.</summary>
        public Object Asset => m_asset;

        public AsyncOperationHandle<TObject> LoadAssetAsync<TObject>()
        {
            AsyncOperationHandle<TObject> handle = Addressables.LoadAssetAsync<TObject>(RuntimeKey);
            handle.Completed += h => m_asset = h.Status == AsyncOperationStatus.Succeeded ? h.Result as Object : null;
            return handle;
        }

        public override string ToString()
        {
            return "[" + m_AssetGUID + "]";
        }
    }
}
