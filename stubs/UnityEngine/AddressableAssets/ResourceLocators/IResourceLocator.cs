// Stand-in for Unity's UnityEngine.AddressableAssets.ResourceLocators.IResourceLocator: finds the locations of a key.
using System;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.ResourceLocations;

namespace UnityEngine.AddressableAssets.ResourceLocators
{
    public interface IResourceLocator
    {
        string LocatorId { get; }

        bool Locate(object key, Type type, out IList<IResourceLocation> locations);
    }
}
