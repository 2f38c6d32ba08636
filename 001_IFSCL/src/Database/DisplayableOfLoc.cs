/*
 * Displayable whose loading depends on the reference entry for its UUID. Objects marked
 * multipleLoc load themselves once in Awake. The others wait for RegisterFromLoc. IsValidated is
 * always true for multipleLoc. Otherwise the object is valid when it sits outside the LocManager's
 * enter group, or when it is registered in that LocManager's list.
 */
using IFSCL.RealWorld;
using System;
using System.Linq;
using UnityEngine;

namespace IFSCL.Database
{
    public class DisplayableOfLoc : Displayable
    {
        public LocDisplayable locDisplayable;
        public bool awakened;

        public override void Awake()
        {
            if (!LocDisplayableREF.GetREFByUUID(UUID).multipleLoc) { return; }
            // Skips the load if RegisterFromLoc has already run it.
            if (awakened) { return; }
            awakened = true;
            FirstLoad();
        }

        public bool IsValidated()
        {
            if (LocDisplayableREF.GetREFByUUID(UUID).multipleLoc) { return true; }
            // Same as: not in the enter group, or registered in the LocManager.
            return !IsInEnterGroup() || IsInEnterGroup() && IsRegisteredInLoc();
        }

        public bool IsInEnterGroup()
        {
            // The true argument makes the search include inactive parents.
            if (!transform.GetComponentInParent<IFSCL.RealWorld.LocManager>(true)) { return false; }
            Transform t = transform.GetComponentInParent<IFSCL.RealWorld.LocManager>(true).displayOnEnterGroup.transform;
            if (t != null)
            {
                // Walks the object and all its ancestors, looking for the enter group's transform.
                foreach (Transform c in transform.GetComponentsInParent<Transform>(true))
                {
                    if (c == t) { return true; }
                }
            }
            return false;
        }

        public bool IsRegisteredInLoc()
        {
            IFSCL.RealWorld.LocManager lm = transform.GetComponentInParent<IFSCL.RealWorld.LocManager>(true);
            if(lm != null && lm.locDisplayables.Contains(this)) { return true; }
            return false;
        }

        public void RegisterFromLoc()
        {
            awakened = true;
            FirstLoad();
        }

        public override void OnValidate()
        {
            // Skips objects whose scene has no name, so only scene instances get a UUID and a new
            // name.
            if(gameObject.scene.name == null) { return; }
            // A UUID is generated only while the field is empty, so an existing one is kept.
            if (UUID == "") { UUID = LanvoVo.TargetMarker.GenerateUUID(); }
            title = "";
            name = "LDP_" + locDisplayable.ToString();
        }
    }

}
