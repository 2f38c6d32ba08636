// Stand-in for the game engine's UnityEngine.AsyncOperation: progress and completion of a background operation
// (a scene load here), yieldable from a coroutine.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        bool m_done;
        Action<AsyncOperation> m_completed;

        public bool isDone => m_done;

        public float progress { get; internal set; }

        /// <summary>
        /// This stub only stores the value, while in Unity it orders queued async operations.
        /// </summary>
        public int priority { get; set; }

        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_done)
                {
                    value?.Invoke(this);
                }
                else
                {
                    m_completed += value;
                }
            }
            remove
            {
                m_completed -= value;
            }
        }

        /// <summary>
        /// Sets progress to 1 and isDone to true without reading allowSceneActivation, while in
        /// Unity a scene load with that flag false holds at progress 0.9 with isDone false.
        /// </summary>
        internal void Complete()
        {
            if (m_done)
            {
                return;
            }
            progress = 1f;
            m_done = true;
            Action<AsyncOperation> handlers = m_completed;
            m_completed = null;
            handlers?.Invoke(this);
        }
    }
}
