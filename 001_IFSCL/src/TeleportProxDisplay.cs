using UnityEngine;

namespace IFSCL
{
    [RequireComponent(typeof(BoxCollider))]
    public class TeleportProxDisplay : MonoBehaviour
    {
        public void Init(LocationProperty _destination, int _layer)
        {
            // Reparenting to the grandparent while adding one unit to the scale makes the growth
            // relative to the grandparent's space; restoring the parent keeps the enlarged world
            // size.
            Transform transform = base.transform.parent;
            base.transform.parent = base.transform.parent.transform.parent;
            base.transform.localScale += Vector3.one;
            base.gameObject.layer = _layer;
            base.transform.parent = transform;
            // A trigger reports entries without physically blocking them.
            GetComponent<Collider>().isTrigger = true;
            loc = _destination;
        }
        public void OnTriggerEnter(Collider c)
        {
            // Case-insensitive name match.
            if (!c.gameObject.name.ToLower().Contains("player")) return;
            Debug.Log("display teleporter name : " + loc.ToString());
        }
        public LocationProperty loc;
    }
}
