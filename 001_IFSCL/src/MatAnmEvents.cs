/*
 * A component whose start and per-frame hooks are empty, so it does nothing.
 */
using UnityEngine;
using DG.Tweening;

public class MatAnmEvents : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
