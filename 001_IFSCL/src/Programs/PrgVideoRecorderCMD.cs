/*
 * Handles console commands for the video recorder and returns true when the input was consumed,
 * even if only an error was shown, or false so other handlers can try it.
 */
using UnityEngine;
using TMPro;
using IFSCL.RealWorld;

namespace IFSCL.Programs {
   public class PrgVideoRecorderCMD {
      public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0) {
         // Only the SC operating system accepts these commands.
         if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
            return false;
         #region cmdES
         if (cutDebut == "recorder" || cutDebut == "record" || cutDebut == "videor" || cutDebut == "videorecorder")
         #endregion
         {
            // Outside story mode the alias is left unhandled.
            if (VarG.gameMode != GameMode.Story) return false;

            // Any chapter other than id 0 only gets a thought bubble.
            if (ChapterManager.currentChapter.id != 0) {
               BubbleThoughtManager.Call(BubbleT._0_CHAPTER_DONTEXIST, "", "");
               return true;
            }

            PrgVideoRecorder p = ProgramsF.GetAByClosestOS<PrgVideoRecorder>();
            // When this returns true the command ends here.
            if (p.OnCmd_MinMax(cutValeur0, cmdValues.Length))
               return true;
            // A bare alias toggles the program.
            if (cmdValues.Length == 1) {
               p.ExecuteOrClose();
               return true;
            }

            switch (cmdValues.Length) {
               case 2: {
                     // An argument needs the program already open.
                     if (!p.IsOpen(true)) {
                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        return true;
                     }
                     else if (PlaybackCMD.GetFromCMD(cutValeur0) != PlaybackActions.none) {
                        p.graph.CallPlaybackAction(PlaybackCMD.GetFromCMD(cutValeur0));
                        return true;
                     }
                     break;
                  }
            }
         }
         return false;
      }
   }
}
