// Stand-in for Unity's UnityEngine.ISerializationCallbackReceiver: hooks an object gets before it is written and after it is read.
namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }
}
