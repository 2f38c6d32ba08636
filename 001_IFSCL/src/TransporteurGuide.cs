/*
 * Declares an empty MonoBehaviour component that has no fields and runs no code.
 */
using UnityEngine;
using UnityEngine.Events;
using IFSCL;
using UnityEngine.SceneManagement;

#pragma warning disable 1591
public class TransporteurGuide : MonoBehaviour {
}
#pragma warning restore 1591
