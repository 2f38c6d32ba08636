/*
 * Declares a Unity component with no fields or behaviour.
 */
using UnityEngine;

namespace IFSCL {
public class MultiverseManager : MonoBehaviour {
}
}
