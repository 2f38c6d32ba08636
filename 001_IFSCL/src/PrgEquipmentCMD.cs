using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    /// <summary>
    /// The terminal's equipment commands, tried by CommandsClassic.ClavierCMD: "equipment" toggles
    /// the equipment window of the console in use (its min/max forms first), "equipment.name" shows
    /// that warrior's equipment (PrgEquipment.SetLW) and opens the window.
    /// </summary>
    public static class PrgEquipmentCMD
    {
        public static bool CheckCMDmultiple(string[] parts, string main, string arg1, bool isNum1)
        {
            if (main != "equipment" && main != "equipement")
            {
                return false;
            }
            PrgEquipment prg = ProgramsF.GetAByOS<PrgEquipment>(Pupitre.GetCurrentlyUsedOS());
            if (prg.OnCmd_MinMax(arg1, parts.Length))
            {
                return true;
            }
            if (parts.Length == 1)
            {
                prg.ExecuteOrClose();
            }
            else if (parts.Length == 2 && !isNum1 && LyokoGuerrier.GetByName(arg1) != null)
            {
                prg.SetLW(arg1);
                if (!prg.IsOpen(false))
                {
                    prg.ExecuteOrClose();
                }
            }
            else
            {
                MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
            }
            return true;
        }
    }
}
