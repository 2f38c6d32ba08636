/*
 * Two bases for tying scene objects together by UUID strings. GPE_Override is an abstract target
 * marker that stores the UUID it refers to and a position. Overridable carries its own UUID, can
 * generate a new one, and reports whether an override object for it exists in the scene.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public abstract class GPE_Override : LanvoVo.TargetMarker
    {
        public string refUUID = "";
        public Vector3 positionIe;
        [UsedImplicitly]
        bool IsRefUUIDnull() => refUUID == "";

        protected virtual string GetPrefix() => "UNKNOWN";
    }
	
    public class Overridable : MonoBehaviour
    {
        public string UUID = "";
        [UsedImplicitly]
        public bool IsUUIDValidated() => true;

        /// <summary>
        /// The format is whole seconds since the Unix epoch, then two random numbers in 0..999999
        /// (the int Range upper bound is exclusive), joined by colons.
        /// </summary>
        public static string GenerateUUID()
        {
            System.DateTime epochStart = new System.DateTime(1970,1,1,0,0,0,System.DateTimeKind.Utc);
            int timestamp = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
            int randomOne = UnityEngine.Random.Range(0,1000000);
            int randomTwo = UnityEngine.Random.Range(0,1000000);
            return timestamp+":"+randomOne+":"+randomTwo;
        }

        [UsedImplicitly]
        public virtual bool HideUUID() => false;

        [UsedImplicitly]
        public string GetOverrideInfo()
        {
            if (IsOverriden()) return "IS OVERRIDEN";
            return "NOT OVERRIDEN";
        }

        public virtual string GetPrefix() => "UNKNOWN";

        /// <summary>
        /// Example: prefix STT and name Door look up STT_Ov_Door; only a found and active object
        /// counts as an override.
        /// </summary>
        bool IsOverriden()
        {
            GameObject isOv = GameObject.Find(GetPrefix()+"_Ov_"+name);
            return isOv != null && isOv.activeInHierarchy;
        }
    }
}
