/*
 * Tracks whether a displayable under a LocManager has been loaded and whether it counts as valid.
 * Loading runs through FirstLoad, called by RegisterFromLoc or, for multipleLoc references only,
 * by Awake, which skips once the shared awakened flag is set. Validity passes for multipleLoc
 * references, for objects outside the manager's displayOnEnterGroup subtree, and inside it only
 * when listed in locDisplayables.
 */
using IFSCL.RealWorld;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL
{
    public class DisplayableOfLoc : Displayable
    {
        public LocDisplayable locDisplayable;

        public bool awakened = false;


        public bool IsRegisteredInLoc()
        {
			// Passing true also finds inactive managers.
			LocManager locManager = this.transform.GetComponentInParent<LocManager>(true);
					
			if(locManager != null)
			{
				if(locManager.locDisplayables.Contains(this))
				{
					return true;
				}
			}
					
			return false;
        }


        public void RegisterFromLoc()
        {
            awakened = true;

            FirstLoad();
        }


        public bool IsValidated()
        {
			if(LocDisplayableREF.GetREFByUUID(UUID).multipleLoc)
			{
				return true;
			}


            if (!IsInEnterGroup())
            {
                return true;
            }
            else
            {
                if(IsInEnterGroup() && IsRegisteredInLoc())
                {
                    return true;
                }
            }
            return false;
        }


        public override void Awake()
        {
			// Other references wait for RegisterFromLoc to load them.
			if(!LocDisplayableREF.GetREFByUUID(UUID).multipleLoc)
			{
				return;
			}
            if (awakened)
            {
                return;
            }

            awakened = true;

            FirstLoad();
        }


        public bool IsInEnterGroup()
        {
			if (transform.GetComponentInParent<LocManager>(true))
			{
				Transform target = transform.GetComponentInParent<LocManager>(true).displayOnEnterGroup.transform;
				
				if (target != null)
				{
					// The result includes this transform itself, so the group root counts as
					// inside.
					Transform[] trans = transform.GetComponentsInParent<Transform>(true);
					foreach (Transform parent in trans)
					{
						if (parent == target)
						{
							return true;
						}
					}
				}
			}

			
            return false;
        }


        public override void OnValidate()
        {
            // Skips objects that are not part of a scene.
            if (gameObject.scene.name == null)
            {
                return;
            }

            if (UUID == "")
            {
                UUID = LanvoVo.TargetMarker.GenerateUUID();
            }

            // The name is rebuilt on every validation as "LDP_" plus locDisplayable's text.
            title = "";
            name = "LDP_" + locDisplayable.ToString();
        }
    }
}
