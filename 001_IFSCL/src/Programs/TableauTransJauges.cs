/*
 * Plays a gauge animation on each Animator in the list in turn, one step every 0.8 seconds, then
 * sweeps the list again with the reverse clip, alternating until stopped. Restart resets every
 * animator and launches the single coroutine held in animCC, while Stop and Kill halt it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public class TableauTransJauges : MonoBehaviour
    {
        public List<Animator> tableauListe = new List<Animator>();

        private void Start()
        {
        }

        public void Stop()
        {
            if (animCC != null) StopCoroutine(animCC);
        }

        public void Kill()
        {
            Stop();
            gameObject.SetActive(false);
        }

        public void Restart()
        {
            gameObject.SetActive(true);
            Raz();
            // Stopping any running sweep first keeps only one coroutine driving the animators.
            if (animCC != null) StopCoroutine(animCC);
            animCC = StartCoroutine(AnimationTableaux());
        }

        public IEnumerator AnimationTableaux()
        {
            int i = 0;
            int n = tableauListe.Count;
            bool reverse = false;
            // i is reset to 0 whenever it reaches n, so the loop only ends when the coroutine is
            // stopped.
            while (i <= n)
            {
                // While paused, i stays put but the wait below still runs, so the sweep resumes
                // where it stopped.
                if (!VarG.modePause) // hors pause
                {
                    // With n = 3, the step after index 2 flips direction and starts again at index
                    // 0.
                    if (i == n)
                    {
                        reverse = !reverse;
                        i = 0;
                    }

                    if (reverse)
                        tableauListe[i].Play("trans_tableauJaugeAnimReverse", -1, 0f);
                    else
                        tableauListe[i].Play("trans_tableauJaugeAnim", -1, 0f);

                    i++;
                }

                yield return new WaitForSeconds(0.8f);
            }
        }

        public void Raz()
        {
            // Normalized time 1f jumps each animator to the final frame of the reverse clip.
            foreach (var anim in tableauListe)
                anim.Play("trans_tableauJaugeAnimReverse", -1, 1f);
        }

        private Coroutine animCC;

        void Update()
        {
        }
    }
}
