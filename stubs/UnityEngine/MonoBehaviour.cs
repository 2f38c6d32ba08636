// Stand-in for the game engine's UnityEngine.MonoBehaviour: the script life cycle messages (called by reflection, as the
// engine does, from EngineLoop), coroutines, Invoke timers and print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> s_pendingStart = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

        [NonSerialized]
        internal bool m_awoken;
        [NonSerialized]
        internal bool m_started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // ---- Life cycle ----

        internal override void OnActivated()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                CallMessage("Awake");
                if (m_destroyed || !m_gameObject.activeInHierarchy)
                {
                    return;
                }
            }
            base.OnActivated();
            if (enabled && !m_started && !m_destroyed && !s_pendingStart.Contains(this))
            {
                s_pendingStart.Add(this);
            }
        }

        internal override void CallEnable()
        {
            CallMessage("OnEnable");
        }

        internal override void CallDisable()
        {
            base.CallDisable();
            CallMessage("OnDisable");
        }

        internal override void CallDestroy()
        {
            s_pendingStart.Remove(this);
            EngineLoop.Invokes.RemoveAll(e => e.Owner == this);
            if (m_awoken)
            {
                CallMessage("OnDestroy");
            }
        }

        internal void CallStart()
        {
            m_started = true;
            MethodInfo m = FindMethod(GetType(), "Start");
            if (m == null)
            {
                return;
            }
            object result = null;
            EngineLoop.Guard(() => result = m.Invoke(this, null));
            if (result is IEnumerator routine)
            {
                StartCoroutine(routine);
            }
        }

        /// <summary>Calls the named method (any access) with no argument or the given one; says whether the script has it.</summary>
        internal bool CallMessage(string method, object arg = null)
        {
            MethodInfo m = FindMethod(GetType(), method, 0);
            object[] args = null;
            if (m == null)
            {
                m = FindMethod(GetType(), method, 1);
                if (m == null)
                {
                    return false;
                }
                args = new[] { arg };
            }
            object result = null;
            EngineLoop.Guard(() => result = m.Invoke(this, args));
            if (result is IEnumerator routine && m_gameObject != null && m_gameObject.activeInHierarchy)
            {
                StartCoroutine(routine);
            }
            return true;
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters = 0)
        {
            var key = (type, name, parameters);
            lock (s_methods)
            {
                if (s_methods.TryGetValue(key, out MethodInfo found))
                {
                    return found;
                }
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == parameters && !mi.ContainsGenericParameters);
                    if (found != null)
                    {
                        break;
                    }
                }
                s_methods[key] = found;
                return found;
            }
        }

        // ---- Coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (m_destroyed || m_gameObject == null || !m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine, null);
            EngineLoop.AddCoroutine(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, 0) ?? FindMethod(GetType(), methodName, 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            Coroutine c = StartCoroutine(routine);
            if (c != null)
            {
                c.m_methodName = methodName;
            }
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            if (routine != null)
            {
                EngineLoop.RemoveCoroutines(c => c.m_owner == this && c.m_root == routine);
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                EngineLoop.RemoveCoroutines(c => c == routine);
            }
        }

        public void StopCoroutine(string methodName)
        {
            EngineLoop.RemoveCoroutines(c => c.m_owner == this && c.m_methodName == methodName);
        }

        public void StopAllCoroutines()
        {
            EngineLoop.RemoveCoroutines(c => c.m_owner == this);
        }

        // ---- Invoke ----

        internal sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public double Due;
            public float Rate;
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.AddInvoke(new InvokeEntry { Owner = this, Method = methodName, Due = Time.timeAsDouble + Math.Max(0f, time) });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // Here a rate of zero or less throws ArgumentException. Unity instead throws
            // UnityException only for a nonzero rate of at most 0.00001, and takes a rate of zero
            // as a single call.
            if (repeatRate <= 0f)
            {
                throw new ArgumentException("Invoke repeat rate has to be larger than 0.00001F");
            }
            EngineLoop.AddInvoke(new InvokeEntry { Owner = this, Method = methodName, Due = Time.timeAsDouble + Math.Max(0f, time), Rate = repeatRate });
        }

        public void CancelInvoke()
        {
            EngineLoop.Invokes.RemoveAll(e => e.Owner == this);
        }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.Invokes.RemoveAll(e => e.Owner == this && e.Method == methodName);
        }

        public bool IsInvoking()
        {
            return EngineLoop.Invokes.Any(e => e.Owner == this);
        }

        public bool IsInvoking(string methodName)
        {
            return EngineLoop.Invokes.Any(e => e.Owner == this && e.Method == methodName);
        }
    }
}
