/*
 * Handles the virtual packer console command under any of four aliases, acting on the SC instance
 * of PrgVirtualPacker. Outside the Unity editor the command counts as disabled and shows an
 * impossible popup. In the editor the only argument accepted is "test", which prints a debug line.
 */
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
    public static class PrgVirtualPackerCMD
    {
        private static readonly string[] cmdNames = { "vpacker", "vpack", "virtualpacker", "virtualpack" };

        /// <summary>
        /// Command of the virtual packer, only available in the editor.
        /// </summary>
        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1) {
            PrgVirtualPacker _action = ProgramsF.GetA_SC<PrgVirtualPacker>();
            // The story-lock slot is used as an editor-only lock, since Application.isEditor is
            // false in builds.
            bool disabledInStory = !Application.isEditor;
            
            var cmdState = _action.OnCmd_Basic(cmdNames, cutDebut, cutValeur0, cmdValues.Length, disabledInStory,
                () => { PopupManager.DisplayImpossible(TypePopup.indispoOutsideStoryTemp); });
            
            switch (cmdState)
            {
                case CmdState.False: return false;
                case CmdState.True: return true;
            }

            // Any other argument, or count, returns false as not handled.
            if (cmdValues.Length == 2) { //1 argument
                if (cutValeur0 == "test") {
                    MSG.AffDebugInfo("do test something");
                    return true;
                }
            }
            return false;
        }
    }
}
