/*
 * Holds the references a debug overlay needs: text fields, command and log lists, button arrays,
 * prefabs, colours and a static instance slot, all as fields with no behaviour of their own.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL {
    /// <summary>
    /// Overlay de debug du jeu. Il permet d'afficher des informations importantes concernant l'état interne du jeu.
    /// </summary>
    public class DbgOverlay : SerializedMonoBehaviour {
        /// <remarks> Le TMPro Text du débug overlay.</remarks>
        public TextMeshProUGUI debugTXT = default;
        public TextMeshProUGUI inventoryTXT = default;
        public TextMeshProUGUI buildCodesTXT = default;
        public TextMeshProUGUI studyStatusTXT = default;
        public Transform commandsList = default;
        public Button[] buttonList = default;
        /// <summary>
        /// Static, so every DbgOverlay shares one value, which starts as null.
        /// </summary>
        private static RealObjectif sc = default;
        /// <summary>
        /// Created empty with each instance, so it is not null until reassigned; keys and values
        /// are both strings.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> cmdList = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Static slot that stays null until some code assigns it.
        /// </summary>
        public static DbgOverlay Instance;

        public GameObject recenterCharaBtn = default;
        public Color colorCerise = default;
        public Color colorOlive = default;
        public GameObject skipStoryStepBtn = default;
        /// <summary>
        /// Has no initializer, so it starts false.
        /// </summary>
        public bool gameScene_canContinueTests;
        public GameObject debugLogTogglePrefab = default;
        public GameObject buttonDebugPrefab = default;
        public CommonTooltip tooltip = default;
        public GameObject debugLogListScroll = default;
        public Transform debugLogListContent = default;
    }
}
