/*
 * Models a lockable factory door whose locked state gates pathfinding through a child NavmeshCut,
 * picks its animation and is reported to the parent room. Unlocking also plays a sound, notifies
 * any linked terminal and refreshes all destination arrays.
 */
using IFSCL.Programs;
using Pathfinding;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.AbstractWorld
{
    public class ReplikaFactoryDoor : ReplikaFactoryElement
    {
        public int securityLevel;

        public Transform entrancePos;

        public bool locked = true;

        public ReplikaFactoryTerminalLink linkedTerminal;

        public void LockCurrent()
        {
            locked = true;
            // The cut is enabled exactly while locked, so only a locked door blocks navigation.
            GetComponentInChildren<NavmeshCut>().enabled = locked;
            GetComponent<Animator>().Play("securityDoorIdle", -1, 0f);
            if (GetComponentInParent<ReplikaFactoryRoom>())
            {
                GetComponentInParent<ReplikaFactoryRoom>().OnDoorLocked();
            }
        }

        public void DoUnlock()
        {
            // Repeated unlock calls do nothing, so the sound and notifications fire once per
            // unlock; LockCurrent has no such guard.
            if (!locked)
            {
                return;
            }
            locked = false;
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().PlayOneShot(BanqueSonore.instance.data.inhibitorsCorrection);
            GetComponentInChildren<NavmeshCut>().enabled = locked;
            GetComponent<Animator>().Play("securityDoorOpen", -1, 0f);
            if (GetComponentInParent<ReplikaFactoryRoom>() != null)
            {
                GetComponentInParent<ReplikaFactoryRoom>().OnDoorUnlocked();
            }
            if (linkedTerminal != null)
            {
                linkedTerminal.OnDoorUnlocked();
            }
            // Runs last, after the room and terminal have been notified.
            FactoryDestinationArray.UpdateAllContents();
        }

        public override bool IsLocked()
        {
            return locked;
        }

        public override void Init()
        {
            base.Init();
            // Activates the door's GameObject after the base initialisation.
            gameObject.SetActive(value: true);
        }
    }
}
