/*
 * Animates a button press by dipping an element below the height this component recorded at Awake.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using UnityEngine;

public class ElevatorBoxButtonY : MonoBehaviour
{
    public float baseY;

    public void Awake()
    {
        baseY = transform.localPosition.y;
    }

    public void DoAnimDown(InteractiveElement iElement)
    {
        // Drops 0.05 over 0.15s, then returns over 0.2s.
        iElement.transform.DOLocalMoveY(baseY - 0.05f, 0.15f).OnComplete((() => { iElement.transform.DOLocalMoveY(baseY, 0.2f); }));
    }
}
