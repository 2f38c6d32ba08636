namespace DesignPattern
{
    /// <summary>
    /// The string hash that a compiled string switch tests its cases by (PrgLecteurCdCMD.ObfuscatedHandleLecteurCommand.cs):
    /// 32-bit FNV-1a over the UTF-16 code units, 0 for null, as CommandsOther.ComputeStringHash.
    /// </summary>
    public static class StringLib
    {
        public static uint ComputeStringHash(string s)
        {
            uint hash = 0u;
            if (s != null)
            {
                hash = 2166136261u;
                for (int i = 0; i < s.Length; i++)
                {
                    hash = (s[i] ^ hash) * 16777619u;
                }
            }
            return hash;
        }
    }
}
