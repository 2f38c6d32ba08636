// The stand-in's only locator (not engine API): locates the assets of Game/Resources through Resources, the key being an
// asset's address or a label (a folder).
using System;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.ResourceLocations;

namespace UnityEngine.AddressableAssets.ResourceLocators
{
    internal sealed class ResourcesLocator : IResourceLocator
    {
        public string LocatorId => "Resources";

        public bool Locate(object key, Type type, out IList<IResourceLocation> locations)
        {
            locations = null;
            string path = Addressables.KeyOf(key);
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            Type assetType = type ?? typeof(Object);
            var found = new List<IResourceLocation>();
            Object single = Resources.Load(path, assetType);
            if (single != null)
            {
                found.Add(new ResourceLocationBase(path, path, single.GetType()));
            }
            else
            {
                foreach (Object asset in Resources.LoadAll(path, assetType))
                {
                    found.Add(new AssetLocation(path.TrimEnd('/') + "/" + asset.name, asset));
                }
            }
            if (found.Count == 0)
            {
                return false;
            }
            locations = found;
            return true;
        }
    }

    /// <summary>The location of one asset found under a label; it holds the asset already read.</summary>
    internal sealed class AssetLocation : ResourceLocationBase
    {
        public readonly Object Asset;

        public AssetLocation(string address, Object asset) : base(address, address, asset.GetType())
        {
            Asset = asset;
        }
    }
}
