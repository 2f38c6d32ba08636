/*
 * Opening shows the 3D journal with zoom turned off, then turns zoom on only when the shared
 * diaryLockState is 2. It reaches 2 either before opening or through Debloquer, when the SC
 * decrypt program reports a rate of at least 100 while the state is 0. Otherwise a grey message
 * and the locked sound play. Closing resets state 1 to 0 and closes the picture viewer, the
 * decrypt program and the video program.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.AbstractWorld;

namespace IFSCL.Programs
{
    public class PrgJournalTaldalor : ProgramsF
    {
        public FJournalTaldalorPrefab graph;
        public int indexBarre;
        public List<GameObject> barresListe = new List<GameObject>();

        #region constructeur et Initialisation
        public PrgJournalTaldalor(params object[] args) : base(args)
        {

        }
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FJournalTaldalorPrefab>();

        }
        #endregion

        #region FONCTIONS Open / Close
        public override void OnOpenStarted()
        {
            JournalTaldalor3D.Instance.Show(false);
            ProgramsF journalTaldalor = GetAByOS<PrgJournalDecrypt>(OSTarget.SC);
            PrgJournalDecrypt journalTaldalorDecrypt = (PrgJournalDecrypt)journalTaldalor;
            // Every opening restarts the idle animation with CanZoom false, so only the unlocked
            // branches re-enable zoom.
            JournalTaldalor3D.Instance.GetComponent<Animator>().Play("journalTaldalor_idleStart");
            JournalTaldalor3D.Instance.GetComponent<Animator>().SetBool("CanZoom", false);
            if (VarG.otherData.diaryLockState == 2)
            {
                CallDisplayFiles();
            }
            else if (journalTaldalorDecrypt.graph.decryptageTaux >= 100 && VarG.otherData.diaryLockState == 0)
                Debloquer();

            else
            {
                AffMultiple(MSG.GetSentence("decryptIncomplete"), MSGcolor.grey);
                ASF_PlayOneShot(BanqueSonore.instance.data.sonJournalFH_openButLocked);
            }
        }
        public void CallDisplayFiles()
        {
            JournalTaldalor3D.Instance.GetComponent<Animator>().SetBool("CanZoom", true);
        }
        public override void OnCloseFinished()
        {
            JournalTaldalor3D.Instance.Hide();
            base.OnCloseFinished();
        }
        #endregion

        #region Methode de déblockage via Blackmat
        public void Rebloquer()
        {
            // Setting 0 re-arms the unlock check in OnOpenStarted, so the next opening unlocks
            // again if decryption is still at 100 or more.
            VarG.otherData.diaryLockState = 0;
            CloseWin();
        }

        public void Debloquer()
        {
            // Calls made when the state is already 2 do nothing, and zoom is enabled only while
            // the window is open.
            if (VarG.otherData.diaryLockState == 0 || VarG.otherData.diaryLockState == 1)
            {
                VarG.otherData.diaryLockState = 2;
                if (IsOpen())
                    CallDisplayFiles();
            }
        }
        #endregion

        #region US 1 modifications visuelles 04/01/20
        public override void OnCloseStarted(bool direct = false)
        {
            // State 1 does not survive a close, so the next opening can unlock through the
            // decryption check.
            if (VarG.otherData.diaryLockState == 1)
            {
                VarG.otherData.diaryLockState = 0;
            }
            PrgPictureViewer.CloseHoppersPictures(osTarget);
            PrgJournalDecrypt prgJoDecryptB = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.SC);
            prgJoDecryptB.CloseWin();
            PrgVideoPlayer prgHopperHaut = ProgramsF.GetAByOS<PrgVideoPlayer>(OSTarget.SC);
            prgHopperHaut.CloseWin();
        }
        #endregion

        public override void Raz_FromRestart()
        {
            indexBarre = 0;
        }
    }
}
