/*
 * Turns game values into text for a text record, choosing an overload by each value's runtime
 * type. ToStringSlash passes every argument through the object overload, which forwards to a typed
 * overload.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using System;


namespace IFSCL.Save
{
    public class TxtFileRecorder
    {
        public static string ToString(LyokoGuerrier lg)
        {
            if (lg != null) return lg.character.ToString();
            else return "null";
        }
        public static string ToStringSlash(params object[] objects)
        {
            string res = "";
            foreach (object o in objects)
            {
                // Every value gets a leading slash, so (3, true) gives "/3/1" and no arguments
                // give "".
                res += "/" + ToString(o);
            }
            return res;
        }

        public static string ToString(int a){return a.ToString(); }
        public static string ToString(bool a){if(a){return "1";}return "0";}
        public static string ToString(UnityEngine.Vector3 a){return a.ToString(); }
        /// <summary>
        /// Only objects whose exact type is Territoire or TerritoireReplika give their nom; any
        /// other object, or null, gives "null".
        /// </summary>
        public static string ToString(UnityEngine.Object a){if(a!= null){if(a.GetType() == typeof(Territoire) || a.GetType() == typeof(TerritoireReplika)|| a.GetType() == typeof(TerritoireReplika)){return (a as Territoire).nom;}}return "null";}
        /// <summary>
        /// Camps is written as the integer value of its camp field.
        /// </summary>
        public static string ToString(Camps a){return ((int)a.camp).ToString();}
        public static string ToString(string a){return a; }
        public static string ToString(float a){return a.ToString(); }
        /// <summary>
        /// An unhandled type logs an error, then falls back to the type's own ToString, so
        /// recording still continues.
        /// </summary>
        public static string ToString(object obj){if(obj == null) return "null";if(obj is int)return ToString((int)obj);if(obj is bool)return ToString((bool)obj);if(obj is string)return ToString((string)obj);if(obj is float)return ToString((float)obj);if(obj is LyokoGuerrier)return ToString((LyokoGuerrier)obj);if(obj is UnityEngine.Vector3)return ToString((UnityEngine.Vector3)obj);if(obj is UnityEngine.Object)return ToString((UnityEngine.Object)obj);if(obj is Camps)return ToString((Camps)obj);if(obj is IFSCL.DnaModes)return ((IFSCL.DnaModes)obj).ToString();UnityEngine.Debug.LogError("value not handled on txt file recording, type of " + obj.GetType());return obj.ToString();}
    }
}
