/*
 * Attaches to a Unity GameObject, but its Start and Update methods run no logic.
 */
using UnityEngine;

namespace IFSCL
{
    public class DestinationFeedback : MonoBehaviour
    {
        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
