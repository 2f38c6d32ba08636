/*
 * Hides the placeholder images of the combat layout and animates a container's scale and position
 * with DOTween. Init and InitEnd disable the Image on the anchors and card slots. Rescale picks a
 * tween duration, a scale from GetValueRescale, a Y target from the same count and, optionally, an
 * X target. A callback passed to Rescale fires through dnk when the scale tween ends.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld
{ 
    public class CombatScenePositioning : MonoBehaviour
    {
        
        public RectTransform JeremiePosBig;
        public RectTransform XanaPosBig;
        public RectTransform JeremiePosBigCombo1;
        public RectTransform JeremiePosBigCombo2;
        public RectTransform JeremiePosBigCenter;
        public RectTransform XanaPosBigCenter;
        public List<Transform> CartesPosJeremie;
        public List<Transform> CartesPosXana;
        public List<Transform> CartesPosOverV;

        [SerializeField]
        float rescaleSpeed = 0;
        public float overvOffset;

        public delegate void RescaleCompletingDelegate();
        public event RescaleCompletingDelegate OnRescaleCompleteEvent;

        public void Init()
        {
            this.JeremiePosBig.GetComponent<Image>().enabled = false;
            this.XanaPosBig.GetComponent<Image>().enabled = false;
        }

        public void InitEnd()
        {

            for (int i = 0; i < CartesPosJeremie.Count; i++)
            {
                CartesPosJeremie[i].gameObject.GetComponent<Image>().enabled = false;
            }

            for (int i = 0; i < CartesPosXana.Count; i++)
            {
                CartesPosXana[i].gameObject.GetComponent<Image>().enabled = false;
            }

            for (int i = 0; i < CartesPosOverV.Count; i++)
            {
                CartesPosOverV[i].gameObject.GetComponent<Image>().enabled = false;
            }
        }


        /// <summary>
        /// conteneur is used with no null check, so callers must pass one even though it defaults
        /// to null.
        /// </summary>
        public void Rescale(bool firstTurnOfBattle, int lbgCount, RectTransform conteneur = null, RectTransform overvRef = null, int lbgCountJ = 0, RescaleCompletingDelegate _onRescaleCompleteEvent = null)
        {
            // Replaces any earlier callback, so passing null leaves no completion action.
            OnRescaleCompleteEvent = _onRescaleCompleteEvent;

            DebugLogList.LogBattleSystem(conteneur.name + " lbgCount : " + lbgCount);

            if (firstTurnOfBattle == true)
            {
                // A zero duration makes the first layout snap into place. Later turns take 1 s to
                // scale and 0.5 s to move in Y, since the Y tweens use half this value.
                this.rescaleSpeed = 0; // /!\ 1ER SCALE DOIT AVOIR 0
            }
            else
            {
                this.rescaleSpeed = 1f;
            }

            float rescaleValue = GetValueRescale(lbgCount);

            if (overvRef != null)
            {
                Debug.Log("overvRef.sizeDelta.x " + overvRef.sizeDelta.x);
                Debug.Log("GetValueRescale(lbgCountJ) " + GetValueRescale(lbgCountJ));
                // For example, an overvRef width of 400 with lbgCountJ 2 gives a target of 400 *
                // 1.8 + overvOffset = 720 + overvOffset, tweened over 1 s whatever rescaleSpeed
                // is.
                conteneur.DOAnchorPosX(overvRef.sizeDelta.x * GetValueRescale(lbgCountJ) + (overvOffset), 1.0f);
            }

            // Counts 0 and 1 move to Y 100 and count 2 to 180. Every other value, including
            // negatives, moves to 240.
            switch (lbgCount)
            {
                case 0: //1v1
                case 1: //1v2
                    conteneur.transform.DOLocalMoveY(100, this.rescaleSpeed/2);
                    break;
                case 2: //1v3
                    conteneur.transform.DOLocalMoveY(180, this.rescaleSpeed/2);
                    break;
                default:
                    conteneur.transform.DOLocalMoveY(240, this.rescaleSpeed/2);
                    break;
            }

            // OnComplete is attached only when a callback exists, so dnk never invokes a null
            // event.
            if (OnRescaleCompleteEvent != null)
            {
                conteneur.transform.DOScale(rescaleValue, rescaleSpeed).OnComplete(dnk);
            }
            else
            {
                conteneur.transform.DOScale(rescaleValue, rescaleSpeed);
            }
        }

        void dnk()
        {
            OnRescaleCompleteEvent();
        }

        /// <summary>
        /// The scale shrinks as the count grows, for example 5 gives 1.0. Counts 0 and 1, and any
        /// value outside 2 to 6, fall back to 2.
        /// </summary>
        float GetValueRescale(int _lbgCount)
        {
            switch (_lbgCount)
            {
                case 2: //1v3
                    return 1.80f;
                case 3:
                    return 1.65f;
                case 4:
                    return 1.25f;
                case 5:
                    return 1.0f;
                case 6:
                    return 0.85f;
                case 0: //1v1
                case 1: //1v2
                default:
                    return 2f;
            }
        }
    }
}
