/*
 * Runs in edit mode as well as play mode. On Awake it takes the PedestrianNode from the same
 * object when none is assigned, switches off gravity on the Rigidbody, and turns the collider into
 * a trigger.
 */
using UnityEngine;


[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode]
public class PedestrianVehicleCheckTrigger : MonoBehaviour
{
    public PedestrianNode m_node;

    void Awake()
    {
        if (!m_node && GetComponent<PedestrianNode>())
        {
            m_node = GetComponent<PedestrianNode>();
        }

        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().useGravity = false;
        }

        if (GetComponent<Collider>())
        {
            GetComponent<Collider>().isTrigger = true;
        }
    }

    void OnTriggerEnter(Collider a_obj)
    {
        if(m_node) { }
    }

    void OnTriggerExit(Collider a_obj)
    {
        if (m_node) { }        
    }
}
