// Stand-in for Unity's UnityEngine.ResourceManagement.ResourceLocations.IResourceLocation: where an asset is found.
using System;

namespace UnityEngine.ResourceManagement.ResourceLocations
{
    public interface IResourceLocation
    {
        string PrimaryKey { get; }
        string InternalId { get; }
        Type ResourceType { get; }
    }
}
