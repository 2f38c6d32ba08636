/*
 * A UI button holding one video diary file and a lock flag: a click on a locked button shows an
 * "unlock in story mode" popup with a locked sound, otherwise it plays an open sound and queues
 * the file in the video player for the closest OS.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class TaldalorFileButton : Button
    {
        /// <summary>
        /// Starts locked, so a new button only shows the popup until SetLockedStatus(false) is
        /// called.
        /// </summary>
        bool isLocked = true;
        public VideoDiaryFile diaryFile;
        #region Public Methods
        public void SetDiaryFile(VideoDiaryFile df = null)
        {
            diaryFile = df;
            // Clearing first means repeated SetDiaryFile calls still leave one click handler, so
            // each click queues the file once.
            onClick.RemoveAllListeners();
            onClick.AddListener(BindLocalVariable);
        }
        public void SetLockedStatus(bool onOff)
        {
            isLocked = onOff;
        }
        public bool IsLocked()
        {
            return isLocked;
        }
        public void SetSprite(UnityEngine.Sprite s)
        {
            // Requires an Image component on the same GameObject.
            gameObject.GetComponent<Image>().sprite = s;
        }
        #endregion
        #region Button Handlers
        private void BindLocalVariable()
        {
            OnClickFile();
        }
        #endregion
        #region Other Functions
        public void OnClickFile()
        {
            if (IsLocked())
            {
                IFSCL.UI.PopupManager.DisplayImpossible(IFSCL.UI.TypePopup.unlockInStoryMode, "");
                ProgramsF.GetAByOS<IFSCL.Programs.PrgJournalTaldalor>(IFSCL.RealWorld.Pupitre.GetClosestOs())
                    .PlayOneShot(BanqueSonore.instance.data.sonJournalFH_openFileLocked);
            }
            else
            {
                ProgramsF.GetAByOS<IFSCL.Programs.PrgJournalTaldalor>(IFSCL.RealWorld.Pupitre.GetClosestOs())
                    .PlayOneShot(BanqueSonore.instance.data.sonJournalFH_openFile);
                ProgramsF.GetAByOS<IFSCL.Programs.PrgVideoPlayer>(IFSCL.RealWorld.Pupitre.GetClosestOs()).QueueVideo(diaryFile);
            }
        }
        #endregion
    }
}
