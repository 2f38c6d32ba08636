/*
 * Makes a virtual-world zone event fire when a matching guide's trigger collider enters it.
 * Entries are checked against optional camp and guide filters before Resolve is called.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class OnZoneEventVirtual : OnZoneEvent
    {
        public RefLyokoLife triggerByLyokoLife;
        public Camp triggerByCamp = Camp.NONE;
        public Transform additionalTarget;

        /// <summary>
        /// Only entries whose exact runtime type is OnZoneEventVirtual are matched, so subclasses
        /// are skipped. Returns null when no UUID matches.
        /// </summary>
        public static OnZoneEventVirtual GetByUUID(string UUID)
        {
            foreach (OnZoneEvent item in liste)
            {
                if (item.GetType() == typeof(OnZoneEventVirtual))
                {
                    if (item.UUID == UUID)
                    {
                        return item.GetComponent<OnZoneEventVirtual>();
                    }
                }
            }
            return null;
        }

        public override void Start()
        {
            MalbersAnimationsExtensions.SetLayer(gameObject, LayerMaskParameterList.instance.triggerLayerID, true);
        }

        public override void OnTriggerEnter(Collider c)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            if (c.gameObject.GetComponent<TriggerCollider>() == null)
            {
                return;
            }
            // The collider's parent must have a name containing "lyokoguide_", compared in lower
            // case. That parent is then read as the LyokoGuide.
            if (!c.transform.parent.name.ToLower().Contains("lyokoguide_"))
            {
                return;
            }
            // Camp.NONE accepts any camp.
            if (triggerByCamp != Camp.NONE && c.transform.parent.GetComponent<LyokoGuide>().camp != triggerByCamp)
            {
                return;
            }
            // A null triggerByLyokoLife accepts any guide. Otherwise the names must match exactly.
            if (triggerByLyokoLife != null && triggerByLyokoLife.nom != c.transform.parent.GetComponent<LyokoGuide>().nom)
            {
                return;
            }
            Resolve();
        }
    }
}
