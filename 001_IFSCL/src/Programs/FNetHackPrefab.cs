/*
 * Drives the panel for a relay-based network hack. It mirrors the relay list held by
 * NetHack3D.instance into a fixed row of relay blocks, plays a seven-square configuration
 * animation, and judges the result when a countdown ends. DoConfigure either fills the squares at
 * once or starts DoComplete, and both paths end in OnCarreauxComplete, which runs NetHack3D's
 * final configuration. Configure, unconfigure and completion share the one coroutine handle
 * carreauxCC, so any of them can stop a running animation.
 */
using IFSCL.AbstractWorld;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FNetHackPrefab : FContentPrefab
    {
        public void ClearRelayList()
        {
            PlayOneShot(BanqueSonore.instance.data.webPasswordHide);
            NetHack3D.instance.addedRelays.Clear();
            UpdateRelaysDisplay();
        }

        public void DoConfigure(bool _direct)
        {
            UpdateRelaysDisplay();

            // Once configuration is done, the squares are left as they are and only the relay
            // display is refreshed.
            if (VarG.otherData.netHack_configDone)
            {
                return;
            }

            // Any earlier animation is stopped before Raz resets the squares, so two runs never
            // fill them at once.
            if (carreauxCC != null)
            {
                carreaux.StopCoroutine(carreauxCC);
            }
            carreaux.Raz(false);

            if (_direct)
            {
                carreaux.Complete(false);
                OnCarreauxComplete();
                return;
            }
            carreauxCC = carreaux.StartCoroutine(DoComplete());
        }

        public void DoUnConfigure()
        {
            NetHack3D.instance.DoUnsetup();
            UpdateRelaysDisplay();

            carreaux.Raz(false);
            if (carreauxCC != null)
            {
                carreaux.StopCoroutine(carreauxCC);
            }
        }

        public void OnCarreauxComplete()
        {
            NetHack3D.instance.DoFinalConfiguration(false);
            if (carreauxCC != null)
            {
                carreaux.StopCoroutine(carreauxCC);
            }
        }

        public void OnCountdownComplete()
        {
            if (NetHack3D.instance.AreAddressCorresponding())
            {
                PlayOneShot(BanqueSonore.instance.data.webPasswordCrack);
                logicAction.AffMultiple(MSG.GetWord("relaysResult").Replace("[X]", MSG.GetWord("succeded")), MSGcolor.blue);
            }
            else
            {
                // On failure the relay list is emptied, so the relays must be added again.
                PlayOneShot(BanqueSonore.instance.data.webPageDisconnected);
                logicAction.AffMultiple(MSG.GetWord("relaysResult").Replace("[X]", MSG.GetWord("failed")), MSGcolor.red);
                ClearRelayList();
                UpdateRelaysDisplay();
            }
        }

        public void OnCountdownStart()
        {
            // Levels 0, 1 and 2 give 99, 80 and 40 seconds. Any other level sets no timer here.
            switch (DifficultyManager.GetLevel())
            {
                case 0:
                    countdownUnit.SetTimer(99f, false, true);
                    break;
                case 1:
                    countdownUnit.SetTimer(80f, false, true);
                    break;
                case 2:
                    countdownUnit.SetTimer(40f, false, true);
                    break;
            }
            NetHack3D.instance.ZoomOut();
        }

        public void OnOpenStarted()
        {
            // On opening, the squares show the saved configuration state: all filled if done,
            // reset otherwise.
            if (VarG.otherData.netHack_configDone)
            {
                carreaux.Complete(false);
            }
            else
            {
                carreaux.Raz(false);
            }
            UpdateRelaysDisplay();
        }

        public void UpdateRelaysDisplay()
        {
            int i = 0;
            // Blocks past the end of the list are set to an empty string. With 2 relays and 4
            // blocks, blocks 2 and 3 show nothing.
            foreach (NetRelayBlock block in relayBlocks)
            {
                if (NetHack3D.instance.addedRelays.Count > i)
                {
                    relayBlocks[i].Set(NetHack3D.instance.addedRelays[i]);
                }
                else
                {
                    relayBlocks[i].Set("");
                }
                i++;
            }
            // The ready indicator fills only at exactly four relays. Three or five leave it empty.
            if (NetHack3D.instance.addedRelays.Count == 4)
            {
                readyToExe.fillAmount = 1;
            }
            else
            {
                readyToExe.fillAmount = 0;
            }
        }

        public void AddRelay(string _s)
        {
            PlayOneShot(BanqueSonore.instance.data.webItemSelect);
            NetHack3D.instance.AddRelay(_s);
            UpdateRelaysDisplay();
        }
        #region carreaux
        private Coroutine carreauxCC;
        public Countdown countdown;
        public CountdownUnit countdownUnit;
        public CarreauxSept carreaux;
        public Image readyToExe;

        public NetRelayBlock[] relayBlocks = new NetRelayBlock[0];

        /// <summary>
        /// Squares 0 to 6 fill one every half second. After a further 0.2 s, OnCarreauxComplete is
        /// called, about 3.7 s in all.
        /// </summary>
        public IEnumerator DoComplete()
        {
            int _ibca628 = 0;
            while (_ibca628 < 7)
            {
                carreaux.CompleteCarreau(_ibca628);
                _ibca628++;
                yield return new WaitForSeconds(0.5f);
            }
            yield return new WaitForSeconds(0.2f);
            OnCarreauxComplete();
        }
        #endregion
    }

}
