// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs (in CodeStage.AntiCheat.ObscuredTypes, where the toolkit's 1.x
// versions keep it and where its caller looks): forwards to PlayerPrefs, with no encryption.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }
    }
}
