// Stand-in for the game engine's UnityEngine.Coroutine: a running routine stepped by EngineLoop, waiting on what it yields.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait
        {
            Frame,
            FixedUpdate,
            EndOfFrame,
        }

        static long s_pass;

        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_root;
        internal string m_methodName;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        Wait m_phase;
        long m_setInPass;
        int m_resumeFrame;
        double m_resumeTime;
        object m_waitOn;

        internal bool Done { get; private set; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_owner = owner;
            m_root = routine;
            m_methodName = methodName;
            m_stack.Push(routine);
        }

        internal static void BeginPass()
        {
            s_pass++;
        }

        internal void Stop()
        {
            Done = true;
        }

        internal bool Resumes(Wait phase)
        {
            if (m_owner != null && (m_owner.m_destroyed || !m_owner.gameObject.activeInHierarchy))
            {
                Done = true;
                return false;
            }
            if (phase != m_phase || m_setInPass >= s_pass || Time.frameCount < m_resumeFrame)
            {
                return false;
            }
            switch (m_waitOn)
            {
                case WaitForSeconds:
                    return Time.timeAsDouble + 1e-6 >= m_resumeTime;
                case Coroutine c:
                    return c.Done;
                case AsyncOperation a:
                    return a.isDone;
                case YieldInstruction y:
                    return !y.KeepWaiting;
                default:
                    return true;
            }
        }

        internal void Step()
        {
            while (!Done)
            {
                if (m_stack.Count == 0)
                {
                    Done = true;
                    return;
                }
                IEnumerator top = m_stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Done = true;
                    return;
                }
                if (Done)
                {
                    return;
                }
                if (!more)
                {
                    m_stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is Coroutine))
                {
                    m_stack.Push(nested);
                    continue;
                }
                SetWait(current);
                return;
            }
        }

        void SetWait(object current)
        {
            m_waitOn = current;
            m_setInPass = s_pass;
            m_phase = Wait.Frame;
            m_resumeFrame = Time.frameCount + 1;
            if (current is WaitForSeconds w)
            {
                m_resumeTime = Time.timeAsDouble + w.m_Seconds;
            }
            else if (current is WaitForFixedUpdate)
            {
                m_phase = Wait.FixedUpdate;
                m_resumeFrame = 0;
            }
            else if (current is WaitForEndOfFrame)
            {
                m_phase = Wait.EndOfFrame;
                m_resumeFrame = 0;
            }
            else if (current is Coroutine || current is AsyncOperation)
            {
                m_resumeFrame = 0;
            }
        }
    }
}
