/*
 * Handles console commands for the Taldalor diary program, returning true when the command is
 * consumed and false so other handlers can try it. Checks run in order: the diary must be
 * possessed, the program installed when no OS is in use, and the command must match one of the
 * aliases. After that come min/max handling, a bare toggle, a lock-state gate, and then either a
 * numeric day that queues a video or a playback word that drives the video player.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgJournalTaldalorCMD
    {
        public PrgJournalTaldalorCMD()
        {

        }

        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0,
           bool cutValeur0_isINT, int cutValeurX0)
        {
            if (!VarG.otherData.diaryF_possessed)
                return false;
            // The installed check applies only when no OS is in use.
            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.NONE && !ProgramsF.GetAByClosestOS<PrgJournalTaldalor>().installed)
                return false;

            if (cutDebut is not ("df" or "diaryf" or "journalf" or "diary_f" or "journal_f" or "diaryfranz" or "journalfranz" or "diary_taldalor" or "journal_taldalor"))
                return false;

            PrgJournalTaldalor diaryF = ProgramsF.GetAByClosestOS<PrgJournalTaldalor>();
            PrgVideoPlayer videoPlayerP = ProgramsF.GetAByClosestOS<PrgVideoPlayer>();
            // If min/max handling claims the argument, nothing below runs.
            if (diaryF.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            if (cmdValues.Length == 1)
            {
                diaryF.ExecuteOrClose();
                return true;
            }

            // Any argument given before lockState reaches 2 gets the decrypt message but is still
            // consumed.
            if (VarG.otherData.diaryLockState != 2)
            {
                diaryF.AffMultiple(MSG.GetSentence("decryptIncomplete"), MSGcolor.grey);
                return true;
            }

            //:: MONITAGE STANDARD
            if (cmdValues.Length != 2)
                return false;

            if (!diaryF.IsOpen(true))
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return true;
            }

            // For example, "df 3" gives cutValeurX0 = 3 and queues the first unlocked Taldalor
            // file for day 3.
            if (cutValeur0_isINT)
            {
                bool notFound = true;
                // Only the first unlocked Taldalor entry for that day is queued; entries from other
                // diary sources with the same day are ignored.
                foreach (VideoDiaryFile f in VideoDiaryFile.filesList)
                {
                    if (f.GetDayNumber() == cutValeurX0 && f.unlocked && (f.source == DiarySource.diaryTaldalor))
                    {
                        videoPlayerP.QueueVideo(f);
                        notFound = false;
                        break;
                    }
                }
                // The error is shown, yet true is still returned.
                if (notFound)
                    MSG.AffMultiple(MSG.GetWord("valuesError"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);

                return true;
            }
            else if (PlaybackCMD.GetFromCMD(cutValeur0) != PlaybackActions.none)
            {
                videoPlayerP.graph.CallPlaybackAction(PlaybackCMD.GetFromCMD(cutValeur0));
                return true;
            }

            // A non-numeric argument that is not a playback word falls through to other handlers.
            return false;
        }
    }
}
