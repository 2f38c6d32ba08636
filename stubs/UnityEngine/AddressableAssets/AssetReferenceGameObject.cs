// Stand-in for Unity's UnityEngine.AddressableAssets.AssetReferenceGameObject: an asset reference to a prefab.
using System;

namespace UnityEngine.AddressableAssets
{
    [Serializable]
    public class AssetReferenceGameObject : AssetReference
    {
        public AssetReferenceGameObject(string guid) : base(guid)
        {
        }
    }
}
