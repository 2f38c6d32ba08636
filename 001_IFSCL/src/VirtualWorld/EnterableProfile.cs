/*
 * Base for profiles that let a guide enter and leave a place. It stores the guide given to Setup
 * and the ID of the reachable target, with -1 meaning none. Subclasses implement the entry, exit
 * and expulsion steps. The shared Expulser and ExpulseBase helpers handle leaving a vehicle and
 * finishing an entry.
 */
using UnityEngine;
using DG.Tweening;
namespace IFSCL.VirtualWorld
{
    public abstract class EnterableProfile : MonoBehaviour
    {
        protected LyokoGuide lg;
        /// <summary>
        /// -1 means no target is in reach. HasProximity returns true for any other value.
        /// </summary>
        public int univID_accessible = -1;
        public int tempSave_univID = -1;
        public bool inside;
        public bool HasProximity()
        {
            return (univID_accessible != -1 );
        }

        public abstract bool AnyAccessibleNear();
        public void Setup(LyokoGuide _lg)
        {
            lg = _lg;
        }

        public virtual void SetInside_False()
        {
            inside = false;
        }
        public abstract void GetInside_End();
        public virtual void GetOutside(bool direct = false, bool manual = false) { }
        public abstract void GetOutside_End();

        public abstract void UpdateID();

        /// <summary>
        /// Tweens are killed first so a running move cannot fight the exit. The guide leaves its
        /// vehicle before the vehicle is devirtualised.
        /// </summary>
        public void Expulser()
        {
            lg.DebugLyokoGuide("Expulser");

            lg.transform.DOKill();
            if (lg.vehicleProfile.current != null)
            {
                LyokoGuide vehLG = lg.vehicleProfile.current;
                lg.vehicleProfile.GetOut_OverVehicle(true);
                vehLG.Devirtualiser();
            }

            GetOutside();
        }

        /// <summary>
        /// Finishes an entry. It makes the map icon background fully opaque, clears the transition
        /// and marks the guide as inside.
        /// </summary>
        public void ExpulseBase()
        {
            Color newIconMapColor = lg.Mcarte.GetBgColor();
            newIconMapColor.a = 1;
            lg.Mcarte.SetBgColor(newIconMapColor);

            lg.SetTransition(LgTransitions.none);
            inside = true;
        }

        public abstract void GetInside_Suite(bool direct = false);
        public abstract void GetInside(bool direct = false, bool manual = false, bool redo = false);

        public abstract void ExpulserStart();
        public abstract void ExpulserComplete();

        public abstract void SetUnivID(int _a);
    }
}
