/*
 * Shrinks an object until its renderer's world bounds fit inside a collider's bounds on every
 * axis, cutting its local scale by ten percent per pass. FitToBox first snaps the object onto a
 * reference renderer's position and rotation, then measures against the assigned collider.
 * ModelPicker instead measures against the collider on the object's parent.
 */
using UnityEngine;

public class FitIntoTest : MonoBehaviour
{
    public void FitToBox()
    {
        this.itemGb = base.gameObject;
        this.itemGb.transform.position = this.rendererContainer.gameObject.transform.position;
        this.itemGb.transform.rotation = this.rendererContainer.gameObject.transform.rotation;
        // Resetting to unit scale first makes each fit start from full size rather than from an
        // earlier shrink.
        this.itemGb.transform.localScale = new Vector3(1f, 1f, 1f);
        Vector3 size = this.colliderContainer.bounds.size;
        // For example, an object 1.5 wide in a box 1.0 wide shrinks to 1.35, then 1.215, then
        // 1.09, then 0.98, where the loop stops.
        while (this.itemGb.transform.GetComponent<Renderer>().bounds.size.x > size.x || this.itemGb.transform.GetComponent<Renderer>().bounds.size.y > size.y || this.itemGb.transform.GetComponent<Renderer>().bounds.size.z > size.z)
        {
            this.itemGb.transform.localScale *= 0.9f;
        }
    }

    public void ModelPicker()
    {
        this.itemGb.transform.localScale = new Vector3(1f, 1f, 1f);
        // itemGb must already be assigned, either by FitToBox or in the inspector.
        Vector3 size = this.itemGb.transform.parent.GetComponent<Collider>().bounds.size;
        while (this.itemGb.transform.GetComponent<Renderer>().bounds.size.x > size.x || this.itemGb.transform.GetComponent<Renderer>().bounds.size.y > size.y || this.itemGb.transform.GetComponent<Renderer>().bounds.size.z > size.z)
        {
            this.itemGb.transform.localScale *= 0.9f;
        }
    }

    public Collider colliderContainer;

    public Renderer rendererContainer;

    public GameObject itemGb;
}
