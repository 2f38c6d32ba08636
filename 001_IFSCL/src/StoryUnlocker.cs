/*
 * Records chapter completion in the saved profile and, on a chapter's first completion, shows a
 * popup for the chapter that requires it.
 */
using IFSCL.Save;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
    public class StoryUnlocker
    {
        public StoryUnlocker()
        {
        }

        public static void OnUncompletingChapter(int _chID)
        {
            SavedProfileOptions.RemoveChFromCompletedList(_chID);
        }

        public static void OnCompletingChapter(int _chID)
        {
            // The chapter that requires _chID to be completed; -1 means none, so no popup is
            // shown.
            int completedCh = ChapterConfig.Get(_chID, false).GetChapterRequiringThisOneCompleted();
            UnityEngine.Debug.Log("chapterUnlocked " + _chID);
            // The completed-list check runs before the add below, so only a first completion shows
            // a popup; rework and next-dev chapters are skipped.
            if (!SavedProfileOptions.IsChInCompletedList(_chID) && completedCh != -1
                && !ChapterConfig.Get(completedCh, false).IsRework() && !ChapterConfig.IsNextDev(completedCh))
            {
                if (completedCh == 0)
                {
                    IFSCL.UI.PopupManager.DisplaySimple("youveUnlockedPrologue", null, null);
                }
                else
                {
                    // For chapter 3, "[X]" becomes "3".
                    IFSCL.UI.PopupManager.DisplaySimplePretranslated(MSG.GetPopupSentence("youveUnlockedChapterX").Replace("[X]", completedCh.ToString()), null, null);
                }
            }
            SavedProfileOptions.AddChInCompletedList(_chID);
        }
    }
}
