/*
 * On Awake, switches on every direct child whose own active flag is off; deeper descendants are
 * not touched.
 */
using UnityEngine;

public class AwakeIfContentDisabled : MonoBehaviour
{
    void Awake()
    {
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf)
                t.gameObject.SetActive(true);
        }
    }
}
