// Stand-in for the Pedestrian System package's PedestrianNode: a waypoint component of a walking path; it holds nothing and moves no one.
using UnityEngine;

public class PedestrianNode : MonoBehaviour
{
}
