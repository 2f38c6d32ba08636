namespace IFSCL.Programs
{
    /// <summary>
    /// The string constants that PrgUltrascanCMD.OnCmdLocateSearch.cs names by number (an obfuscated build's names). Each holds its own
    /// name, as the texts issue keys an unknown text by its name; the switch cases stay distinct.
    /// </summary>
    public static class Static
    {
        public const string _var_1123_ = "_var_1123_";
        public const string _var_1126_ = "_var_1126_";
        public const string _var_1127_ = "_var_1127_";
        public const string _var_1274_ = "_var_1274_";
    }
}
