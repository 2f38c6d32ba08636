using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Cutscenes
{
    [ExecuteInEditMode]
    public class DynamicTrackBinding : MonoBehaviour
    {
        public TrackTypeTag[] trackTags;
        
        public static List<DynamicTrackBinding> liste = new List<DynamicTrackBinding>();

        public string uniqueID = "NO_UNIQUE_ID";

        void OnEnable()
        {
            if(!liste.Contains(this))
                liste.Add(this);
            liste.RemoveAll(item => item == null);
        }

        public static DynamicTrackBinding GetDynamic(string _ID, TrackTypeTag activationTrack)
        {
            foreach (var vDTB in liste)
            {
                if (vDTB.uniqueID == _ID && vDTB.trackTags.Contains(activationTrack))
                    return vDTB;
            }
            
#if UNITY_EDITOR
            Debug.Log("dynamic binding not found"); // complains in T110 for active character, that's expected
#endif
            return null;
        }
        
        public static void Raz_FromRestart()
        {
            liste.Clear();
        }

        void OnDisable()
        {
            liste.Remove(this);
        }

        void OnDestroy()
        {
            liste.Remove(this);
        }
    }
}
