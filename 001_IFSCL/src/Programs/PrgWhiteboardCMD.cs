/*
 * Handles the buildcode and buildcodes commands for the whiteboard program, but only when the
 * current OS is PC_J or LP. A shared basic check runs first: True means handled, Continue goes on,
 * and any other state means not handled. With exactly two values, the command selects a surface
 * territory by name on the SC whiteboard, or reports an incorrect value.
 */
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine.Events;

namespace IFSCL.Programs
{
    public static class PrgWhiteboardCMD
    {
        private static readonly string[] cmdNames = {"buildcode","buildcodes"};

        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if(RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.PC_J && RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.LP)
            {return false;}

            PrgWhiteboard prA = ProgramsF.GetA_SC<PrgWhiteboard>();

            // In a built game outside Story mode the basic check gets this flag and the callback shows
            // a popup saying the command is unavailable.
            bool condition_normalPlay_outsideStory = !UnityEngine.Application.isEditor && VarG.gameMode != GameMode.Story;
            CmdState cmdState = prA.OnCmd_Basic(cmdNames, cutDebut, cutValeur0, cmdValues.Length, condition_normalPlay_outsideStory, () => {PopupManager.DisplayImpossible(TypePopup.indispoOutsideStoryTemp);});
            // The default branch covers every CmdState other than True and Continue.
            switch (cmdState)
            {
                default:
                    return false;
                case CmdState.True:
                    return true;
                case CmdState.Continue:
                    break;
            }
            // Example: "buildcode" plus one sector name has two values. A name that is not a
            // surface territory gets incorrectValue but still returns true. Any other value count
            // returns false.
            if(cmdValues.Length == 2)
            {
                if(Territoire.IsATerritoire(cutValeur0) && Territoire.GetByName(cutValeur0).tType == TerritoireType.surface)
                {
                    ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SC).SelectSector(Territoire.GetByName(cutValeur0));
                }
                else
                {
                    prA.Aff("incorrectValue", MSGcolor.yellow);
                }
                return true;
            }
            return false;
        }

    }

}
