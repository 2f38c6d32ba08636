using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

namespace IFSCL.UI
{
    [RequireComponent(typeof(PupitreTooltipTrigger))]
    public class InfiniteWaitBar : MonoBehaviour
    {
        /// <summary>
        /// Holds the random value drawn on the previous tick; Loop displays it before drawing the
        /// next, so the text always shows the value one tick behind.
        /// </summary>
        public int blueSec; //variable d'Anm pendant attente ulterieure

        public TextMeshProUGUI timerRandom_TXT; //texte random attente ulterieure
        public bool isLooping; //sert a forcer fin une fois timer finit

        public Image fill; //l'image de la barre de chargement

        public bool isBlinking;
        public CanvasGroup blinkCanvas;

        Coroutine loopCC;

        void Start()
        {
            fill.fillAmount = 0; blinkCanvas.alpha = 1; //et opacité a 100

            timerRandom_TXT.text = "0000.00"; //resetter le texte de base
        }

        public void EndAll(bool isEND = false)
        {
            Debug.Log("infiniteWaitBar EndAll");
            if (loopCC != null) { StopCoroutine(loopCC); } //arreter de refresh le texte si jamais text.setActive(true) la redémarre

            timerRandom_TXT.text = "0000.00"; //resetter le texte de base

            // Killing both tweens before setting the end or reset state keeps a running looped
            // fill or fade from overwriting the values set below.
            blinkCanvas.DOKill(); fill.DOKill(); isLooping = false;

            if (isEND)
            {
                fill.fillAmount = 1; blinkCanvas.alpha = 0.5f;
                isBlinking = true;
                // The alpha was just set to 0.5, so this fades from 0.5 to 1 over half a second
                // and restarts forever until a later DOKill in EndAll or Raz.
                blinkCanvas.DOFade(1, 0.5f).SetLoops(-1);
            }
            else //pas fini, reviens a 0 
            {
                fill.fillAmount = 0; blinkCanvas.alpha = 1;
            }
        }

        public void Raz()
        {
            // This clears every flag, tween and coroutine, so StartTimerAnm can call it first
            // without stacking a second loop or tween.
            Debug.Log("infiniteWaitBar RAZ()"); isLooping = false; isBlinking = false; fill.DOKill(false); blinkCanvas.DOKill(false);

            if (loopCC != null) { StopCoroutine(loopCC); } //stopper ancienne Centrale, si elle existe
            blueSec = 0; timerRandom_TXT.text = "0000.00";
            fill.fillAmount = 0; blinkCanvas.alpha = 1;
        }

        IEnumerator Loop()
        {
            while (isLooping)
            {
                if (timerRandom_TXT != null)
                {
                    // Right after Raz blueSec is 0, so the first tick shows "0.00".
                    if (blueSec < 100000) { timerRandom_TXT.text = "0.00"; }
                    else
                    {
                        // Range below always gives six digits (100000 to 400000), so index 5
                        // exists; for example, 123456 gives "1234.6", skipping the fifth digit.
                        timerRandom_TXT.text = blueSec.ToString().Substring(0, 4) + "." + blueSec.ToString().Substring(5, 1);
                    }
                }

                blueSec = UnityEngine.Random.Range(100000, 400001);
                yield return new WaitForSeconds(0.2f);
            }
        }

        public bool TimerVisible()
        {
            return timerRandom_TXT.gameObject.activeInHierarchy;
        }

        public void SetFillColorByCode(Color newFillColor)
        {
            fill.color = newFillColor;
        }

        public void StartTimerAnm()
        {
            if (!gameObject.activeSelf) { Debug.LogWarning("cannot start timer on a deactivated infiniteBar"); }

            Raz();
            Debug.Log("infiniteWaitBar this.StartTimerAnm()"); isLooping = true;


            // The text loop only starts when the text is visible, but the fill tween below still
            // runs either way.
            if (timerRandom_TXT.gameObject.activeInHierarchy)
            {
                loopCC = StartCoroutine(Loop());
            }



            // After Raz the fill is 0, so it sweeps from 0 to 1 every half second, restarting
            // forever.
            fill.DOFillAmount(1, 0.5f).SetLoops(-1);

        }
    }
}
