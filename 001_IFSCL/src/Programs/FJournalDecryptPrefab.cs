/*
 * Runs a decryption grid animation: appearCall resets every case, zooms and fades the group in,
 * shuffles the cases, and fills three work lists from them. StartAppear then reveals the cases at
 * random, one per wait. Once every case has appeared, Update compares each case's position in the
 * shuffled order with decryptageTaux and moves cases to unlocking, then unlocked, playing a sound
 * for each.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public class FJournalDecryptPrefab : FContentPrefab
    {
        /// <summary>
        /// Shuffled in place by appearCall, so after it runs, this order decides which cases unlock
        /// first in Update.
        /// </summary>
        public List<Animator> caseDecryptList = new List<Animator>();
        /// <summary>
        /// Each of the three work lists receives every case in appearCall; StartAppear empties this
        /// one, and Update empties the other two.
        /// </summary>
        [HideInInspector] public List<Animator> caseDecryptListToActivate = new List<Animator>();
        [HideInInspector] public List<Animator> caseDecryptListToUnlock = new List<Animator>();
        [HideInInspector] public List<Animator> caseDecryptListToUnlocking = new List<Animator>();
        public GameObject ensemble;

        /// <summary>
        /// Update sets this to 2.83 on every unpaused frame, so any other value set beforehand only
        /// holds until then.
        /// </summary>
        public float eachC = 2.8f;
        public int decryptageTaux = 0;

        public void appearCall()
        {
            foreach (var case_ in caseDecryptList)
                case_.Play("decryptCase_Init");

            ensemble.transform.localScale = Vector3.one * 2;
            ensemble.GetComponent<CanvasGroup>().alpha = 0;

            ensemble.transform.DOScale(Vector3.one, 4);

            ensemble.GetComponent<CanvasGroup>().DOFade(1, 3.5f);

            for (int i = 0; i < caseDecryptList.Count; i++)
            {
                Animator box = caseDecryptList[i];
                // Integer Random.Range excludes its upper bound, so dest runs from i to Count-1,
                // and the case swapped into slot i is drawn from the not yet placed ones.
                int dest = Random.Range(i, caseDecryptList.Count);
                caseDecryptList[i] = caseDecryptList[dest];
                caseDecryptList[dest] = box;
            }

            foreach (Animator case_ in caseDecryptList)
            {
                caseDecryptListToActivate.Add(case_);
                caseDecryptListToUnlock.Add(case_);
                caseDecryptListToUnlocking.Add(case_);
            }

            StartCoroutine(StartAppear());
        }



        public IEnumerator StartAppear()
        {
            // If logicAction closes, the loop ends with cases left in the list, and Update will
            // not start unlocking.
            while (caseDecryptListToActivate.Count > 0 && logicAction.IsOpen())
            {
                int ranCase = Random.Range(0, caseDecryptListToActivate.Count - 1);

                caseDecryptListToActivate[ranCase].Play("decryptCase_Appear");
                caseDecryptListToActivate.RemoveAt(ranCase);

                if (logicAction.IsOpen(true))
                    yield return new WaitForSeconds(0.1f);
                else yield return new WaitForSeconds(0.4f);
            }
        }


        private void Start()
        {
            foreach (var case_ in caseDecryptList)
                case_.Play("decryptCase_Init");
        }

        private void Update()
        {
            if (VarG.modePause || RAZ.restarting)
                return;

            eachC = 2.83f;
            // Unlocking waits until every case has appeared, and it stops once the unlocking list
            // is empty.
            if (caseDecryptListToActivate.Count == 0 && caseDecryptListToUnlocking.Count != 0)
            {
                float i = 0;
                foreach (Animator case_ in caseDecryptList)
                {
                    // With decryptageTaux 10, positions 0 to 3 (0, 2.83, 5.66, 8.49) are below 10
                    // and unlock; positions 4 to 7 (up to 19.81, within 20) start unlocking;
                    // position 8 (22.64) is left as it is.
                    if (i * eachC < decryptageTaux)
                    {
                        if (caseDecryptListToUnlock.Contains(case_))
                        {
                            case_.Play("decryptCase_Unlocked");
                            PlayOneShot(BanqueSonore.instance.data.sonjournalTaldalorDecrypt_unlockCadenas);
                            caseDecryptListToUnlock.Remove(case_);
                        }
                    }
                    else if (i * eachC <= decryptageTaux * 2)
                        if (caseDecryptListToUnlocking.Contains(case_))
                        {
                            PlayOneShot(BanqueSonore.instance.data.sonjournalTaldalorDecrypt_unlockCadenas2);
                            case_.Play("decryptCase_Unlocking");
                            caseDecryptListToUnlocking.Remove(case_);
                        }

                    i++;
                }
            }
        }
        
        public void OnStopDecryptage()
        {
            StopCoroutine(StartAppear());
        }
    }
}
