// The stand-in's own operation behind an AsyncOperationHandle (not engine API): runs its work on the next frame (or at once when
// waited for), then reports its status and result, calls the Completed handlers and completes its Task.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    internal sealed class AssetOperation<TObject>
    {
        Func<TObject> m_work;
        readonly List<Action<AsyncOperationHandle<TObject>>> m_completed = new List<Action<AsyncOperationHandle<TObject>>>();
        readonly TaskCompletionSource<TObject> m_task = new TaskCompletionSource<TObject>();

        public AsyncOperationStatus Status { get; private set; }
        public TObject Result { get; private set; }
        public Exception OperationException { get; private set; }
        public bool IsDone { get; private set; }
        public bool Released { get; set; }
        public string DebugName { get; }

        public Task<TObject> Task => m_task.Task;

        /// <summary>Work that returns the result, or throws when the operation fails; it runs on the next frame.</summary>
        public AssetOperation(string debugName, Func<TObject> work, bool startNow = true)
        {
            DebugName = debugName;
            m_work = work;
            if (startNow)
            {
                EngineLoop.OnNextFrame(Execute);
            }
        }

        public void AddCompleted(AsyncOperationHandle<TObject> handle, Action<AsyncOperationHandle<TObject>> action)
        {
            if (action == null)
            {
                return;
            }
            if (IsDone)
            {
                EngineLoop.OnNextFrame(() => action(handle));
            }
            else
            {
                m_completed.Add(action);
            }
        }

        public void RemoveCompleted(Action<AsyncOperationHandle<TObject>> action)
        {
            m_completed.Remove(action);
        }

        /// <summary>Runs the work now if it has not run yet.</summary>
        public void Execute()
        {
            if (IsDone || m_work == null)
            {
                return;
            }
            Func<TObject> work = m_work;
            m_work = null;
            TObject result = default;
            Exception error = null;
            try
            {
                result = work();
            }
            catch (Exception e)
            {
                error = e;
            }
            Finish(result, error);
        }

        /// <summary>Ends the operation with a result (error null) or a failure.</summary>
        public void Finish(TObject result, Exception error)
        {
            if (IsDone)
            {
                return;
            }
            m_work = null;
            Result = error == null ? result : default;
            OperationException = error;
            Status = error == null ? AsyncOperationStatus.Succeeded : AsyncOperationStatus.Failed;
            IsDone = true;
            if (error != null)
            {
                Debug.LogError(DebugName + ": " + error.Message);
            }
            var handle = new AsyncOperationHandle<TObject>(this);
            foreach (Action<AsyncOperationHandle<TObject>> action in m_completed.ToArray())
            {
                EngineLoop.Guard(() => action(handle));
            }
            m_completed.Clear();
            m_task.TrySetResult(Result);
        }
    }
}
