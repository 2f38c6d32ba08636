/*
 * Drives a multi-agent panel through reset, propagation and transfer. OnOpenStarted resets the
 * visuals and sets the source to the NONE label. StartPropagate runs a timed coroutine that fills
 * seven squares and then sets isPropagating. CallTransfer sets the state to transfering and starts
 * the transfer animation. OnTransferCompleteAnm sets transfered and reports the stored
 * agentSource. OnCloseStarted stops the propagation coroutine if one was started.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FMultiagentPrefab : FContentPrefab
    {
        public bool isPropagating;
        /// <summary>
        /// Handle kept so OnCloseStarted can stop a running DoPropagate; it is null until
        /// StartPropagate first runs.
        /// </summary>
        public Coroutine propagateCC;
        public TextMeshProUGUI sourceTXT;
        public GameObject sourceIssue;
        public Color codeColorNormal;
        public Color codeColorIssue;
        /// <summary>
        /// Set through SetSourceTXT and read by OnTransferCompleteAnm to fill its [X] placeholder.
        /// </summary>
        public string agentSource = "";
        public CarreauxSept carreauxSept;
        public Image code;

        public GameObject chargePurple;
        public Animator doubleBars;

        public MultiAgentState state;

        public Animator mainAnimator;
        public AudioSource bgLoop;

        public void OnTransferCompleteAnm()
        {
            state = MultiAgentState.transfered; // change State
            logicAction.AffMultiple(MSG.GetSentence("entityXTransfered").Replace("[X]", agentSource), MSGcolor.blue);
        }

        public void CallTransfer()
        {
            sourceIssue.SetActive(false);
            chargePurple.SetActive(true);
            code.color = codeColorNormal;
            state = MultiAgentState.transfering;

            PlayOneShot(BanqueSonore.instance.data.multiagentTransfer);
            mainAnimator.Play("multiagent_transferSource", -1, 0f);
        }

        public void SetSourceTXT(string sourceName)
        {
            agentSource = sourceName;
            sourceTXT.text = "source = " + agentSource;
            code.gameObject.SetActive(true);
        }

        public void StartPropagate()
        {
            PlayOneShot(BanqueSonore.instance.data.multiagentVirt);
            mainAnimator.Play("multiagent_onVirt", -1, 0f);
            // Start propagate coroutine
            propagateCC = StartCoroutine(DoPropagate());
        }

        public IEnumerator DoPropagate()
        {
            // Squares 0 to 6 complete at 0.5 s intervals, so the last one completes at 3.5 s and
            // isPropagating turns true at 3.7 s.
            for (int i = 0; i < 7; i++)
            {
                yield return new WaitForSeconds(0.5f);
                carreauxSept.CompleteCarreau(i);
            }
            yield return new WaitForSeconds(0.2f);
            isPropagating = true;
            logicAction.AffSentence("propagatingMultiagent", MSGcolor.blue);
        }

        public void OnCloseStarted()
        {
            if (propagateCC != null) StopCoroutine(propagateCC);
        }

        public void OnOpenStarted()
        {
            chargePurple.gameObject.SetActive(false);
            code.gameObject.SetActive(false);
            code.color = codeColorNormal;
            sourceIssue.SetActive(false);

            SetSourceTXT(CdContentType.NONE.ToString());
            mainAnimator.Play("multiagent_idle", -1, 0f);

            carreauxSept.Raz(false);
            doubleBars.Play("doubleBars_multiAgent");
        }
    }
}
