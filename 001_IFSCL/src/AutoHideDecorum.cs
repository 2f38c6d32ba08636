/*
 * Hides a container object while the camera is inside this object's collider, and shows it
 * otherwise. Each instance adds itself to a shared static list on Awake, and the static
 * OnCameraTypeChange passes a camera-mode change to every live entry. In fps and pupitre modes the
 * container is shown. In tps mode it is hidden only when the CameraBrain position lies within the
 * collider bounds. Trigger enter and exit by an object named "CameraBrain" hide and show it.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld;
using UnityEngine;

/// <summary>
/// Cache uniquement le container quand la camera se trouve trop proche
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Collider))]
public class AutoHideDecorum : MonoBehaviour
{
    public GameObject container;

    public static List<AutoHideDecorum> liste = new List<AutoHideDecorum>();

    public bool enabledOnAwake = true;

    public void Awake()
    {
        liste.Add(this);
        // Unity objects compare false once destroyed, so entries left by unloaded scenes are
        // pruned each time an instance registers.
        liste.RemoveAll(x => !x);
        if (container)
        {
            container.SetActive(enabledOnAwake);
        }
    }
    /// <summary>
    /// Empties the registry; only instances awakened afterwards receive camera-mode changes.
    /// </summary>
    public static void RAZ_FromRestart()
    {
        liste.Clear();
    }
    public void OnCameraTypeChanged(RealCameraType cameraType)
    {
        switch (cameraType)
        {
            case RealCameraType.fps:
            case RealCameraType.pupitre:
                container.SetActive(true);
                break;

            case RealCameraType.tps:
                // Collider.bounds is a world-space axis-aligned box, so for rotated or non-box
                // colliders this test covers a larger region than the collider itself.
                if (GetComponent<Collider>().bounds.Contains(CameraBrain.instance.gameObject.transform.position))
                {
                    container.SetActive(false);
                }
                else
                    container.SetActive(true);


                break;

            default:
                throw new System.ArgumentOutOfRangeException(nameof(cameraType), cameraType, null);
        }
    }

    public void SetActiveFalse(Collider c)
    {
        // The camera is recognised by its object name, so a renamed camera object never toggles
        // the container.
        if (c.gameObject.name == "CameraBrain")
        {
            container.SetActive(false);
        }
    }
    public void SetActiveTrue(Collider c)
    {
        if (c.gameObject.name == "CameraBrain")
        {
            container.SetActive(true);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("other " + other);
        if (container)
        {
            SetActiveFalse(other);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (container)
        {
            SetActiveTrue(other);
        }
    }

    private void OnApplicationQuit()
    {
        if (container)
        {
            container.SetActive(true);
        }
    }

    private void Hide()
    {
        if (container)
        {
            container.SetActive(false);
        }
    }

    private void Show()
    {
        if (container)
        {
            container.SetActive(true);
        }
    }

    public static void OnCameraTypeChange(RealCameraType cameraType)
    {
        foreach (var h in liste.Where(h => h != null))
        {
            h.OnCameraTypeChanged(cameraType);
        }
    }

}
