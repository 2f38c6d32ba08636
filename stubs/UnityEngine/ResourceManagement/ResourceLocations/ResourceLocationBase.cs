// Stand-in for Unity's UnityEngine.ResourceManagement.ResourceLocations.ResourceLocationBase: an asset's key, path and type.
using System;

namespace UnityEngine.ResourceManagement.ResourceLocations
{
    public class ResourceLocationBase : IResourceLocation
    {
        public string PrimaryKey { get; }
        public string InternalId { get; }
        public Type ResourceType { get; }

        /// <summary>
        /// Takes no provider id or dependencies, unlike Addressables' constructor, which does.
        /// </summary>
        public ResourceLocationBase(string name, string id, Type resourceType)
        {
            PrimaryKey = name;
            InternalId = id;
            ResourceType = resourceType;
        }

        public override string ToString()
        {
            return InternalId;
        }
    }
}
