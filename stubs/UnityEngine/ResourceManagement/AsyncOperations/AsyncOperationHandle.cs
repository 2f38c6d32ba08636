// Stand-in for Unity's UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<TObject>: a handle on an asset
// operation; yieldable in a coroutine (it waits until the operation is done); the default handle is not valid.
using System;
using System.Collections;
using System.Threading.Tasks;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public struct AsyncOperationHandle<TObject> : IEnumerator
    {
        readonly AssetOperation<TObject> m_op;

        internal AsyncOperationHandle(AssetOperation<TObject> op)
        {
            m_op = op;
        }

        internal AssetOperation<TObject> Operation => m_op;

        AssetOperation<TObject> Valid
        {
            get
            {
                if (!IsValid())
                {
                    throw new Exception("Attempting to use an invalid operation handle");
                }
                return m_op;
            }
        }

        public bool IsValid()
        {
            return m_op != null && !m_op.Released;
        }

        public AsyncOperationStatus Status => Valid.Status;

        public TObject Result => Valid.Result;

        public bool IsDone => !IsValid() || m_op.IsDone;

        public float PercentComplete => IsDone ? 1f : 0f;

        public Exception OperationException => Valid.OperationException;

        public string DebugName => IsValid() ? m_op.DebugName : "InvalidHandle";

        public Task<TObject> Task => Valid.Task;

        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add => Valid.AddCompleted(this, value);
            remove => Valid.RemoveCompleted(value);
        }

        /// <summary>Finishes the operation now (on the calling frame) and returns its result.</summary>
        public TObject WaitForCompletion()
        {
            Valid.Execute();
            return m_op.Result;
        }

        object IEnumerator.Current => null;

        bool IEnumerator.MoveNext()
        {
            return !IsDone;
        }

        void IEnumerator.Reset()
        {
        }
    }
}
