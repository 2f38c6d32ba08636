/*
 * Generic base for MonoBehaviour singletons: Awake stores the component as the instance. Instance
 * otherwise finds an active object of type T and caches it, with one cache for each T.
 */
using UnityEngine;

namespace IFSCL
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                }
                return _instance;
            }
            protected set
            {
                _instance = value;
            }
        }

        protected virtual void Awake()
        {
            _instance = this as T;
        }
    }
}
