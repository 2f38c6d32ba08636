/*
 * Press animation: DoAnimDown tweens the given element 0.05 below the Y this component recorded in
 * Awake over 0.15 s, then back over 0.2 s.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.RealWorld {
    public class ElevatorBoxButtonY : MonoBehaviour {
        public float baseY;

        public void Awake() {
            baseY = transform.localPosition.y;
        }

        // appellé uniqument par le script
        public void DoAnimDown(InteractiveElement iElement) {
            iElement.transform.DOLocalMoveY(baseY - 0.05f, 0.15f).OnComplete(() => {
                iElement.transform.DOLocalMoveY(baseY, 0.2f);
            });
        }
    }
}
