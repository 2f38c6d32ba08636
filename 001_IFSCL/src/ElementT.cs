/*
 * Caches the collider and mesh renderer at Start so the kill methods can disable collision and
 * fade the mesh out.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class ElementT : MonoBehaviour
{
    private Collider cl;
    private MeshRenderer meshRenderer;
    void Start()
    {
        cl = GetComponent<Collider>();
        meshRenderer = GetComponent<MeshRenderer>();
    }

    void kill()
    {
        if (cl)
            cl.enabled = false;
    }

    void killSuite()
    {
        if (cl)
            cl.enabled = false;

        // DOTween fades the material's alpha to zero over three seconds.
        meshRenderer.material.DOFade(0.0f, 3.0f);
    }

    public void Detruire(bool direct = false)
    {
        if (meshRenderer != null)
        {
        }
    }
}
