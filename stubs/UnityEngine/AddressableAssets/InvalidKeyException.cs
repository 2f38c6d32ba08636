// Stand-in for Unity's UnityEngine.AddressableAssets.InvalidKeyException: the failure of a load whose key names no asset.
using System;

namespace UnityEngine.AddressableAssets
{
    public class InvalidKeyException : Exception
    {
        public InvalidKeyException(string message) : base(message)
        {
        }
    }
}
