/*
 * Holds launcher scene state: an Inspector text field, a mobile flag hidden from the Inspector,
 * and static fields shared by all instances.
 */
using System.Diagnostics;
using DG.Tweening;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Debug = System.Diagnostics.Debug;
using Random = UnityEngine.Random;

namespace IFSCL.UI
{
    public partial class LauncherScene : MonoBehaviour
    {
        /// <summary>
        /// The Inspector shows this as a multi-line text box of three to four lines.
        /// </summary>
        [TextArea(3, 4)] public string LogUnityConfigTXT;
        [HideInInspector] public bool IsonMobile;
        public static LauncherScene Instance;
        public static bool locationIsRefreshed;
    }
}
