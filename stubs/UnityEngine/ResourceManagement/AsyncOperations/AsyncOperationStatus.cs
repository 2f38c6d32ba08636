// Stand-in for Unity's UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus: the state of an asset operation.
namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus
    {
        None,
        Succeeded,
        Failed
    }
}
