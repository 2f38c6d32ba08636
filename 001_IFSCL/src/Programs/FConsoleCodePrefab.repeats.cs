namespace IFSCL.Programs
{
    public partial class FConsoleCodePrefab
    {
        public void CloseOnOwnOs()
        {
            ProgramsF.GetAByOS<PrgConsoleCode>(base.__BB_OBFUSCATOR_19()).__BB_OBFUSCATOR_7();
        }

        public void CloseOnTarget()
        {
            ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).__BB_OBFUSCATOR_7();
        }

        public void NotifyProgram()
        {
            ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).__BB_OBFUSCATOR_1();
        }

        public void StartIntroOnOwnOs()
        {
            ProgramsF.GetAByOS<PrgConsoleCode>(base.__BB_OBFUSCATOR_19()).StartingCodeIntro();
        }

        /// <summary>
        /// Makes the same call as StartIntroOnOwnOs and BeginIntroFromOs.
        /// </summary>
        public void StartIntroFromOs()
        {
            ProgramsF.GetAByOS<PrgConsoleCode>(base.__BB_OBFUSCATOR_19()).StartingCodeIntro();
        }

        public void BeginIntroFromOs()
        {
            ProgramsF.GetAByOS<PrgConsoleCode>(base.__BB_OBFUSCATOR_19()).StartingCodeIntro();
        }
    }
}
