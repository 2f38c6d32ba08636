/*
 * On Awake, moves this object under the loaded elevator location and zeroes its local position.
 */
using IFSCL.RealWorld;
using UnityEngine;

public class ParentToElevator : MonoBehaviour
{
    public void Awake()
    {
        transform.SetParent(LocManager.GetInLoadedList(LocationProperty.elevator).transform);
        transform.localPosition = Vector3.zero;
    }
}
