using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    /// <summary>
    /// Button for maze minigame with highlight.
    /// </summary>
    public class BtnMaze : MonoBehaviour
    {
        public GameObject btn;

        /// <summary>
        /// Button's highlight.
        /// </summary>
        public Image highlightSelected;

        public MazeMoveAction mazeAction;

        /// <summary>
        /// Updates highlight only on selected button.
        /// </summary>
        public void UpdateHighlight(MazeMoveAction ma)
        {
            // Each button compares only its own action, so calling this on every button leaves
            // exactly the button matching ma highlighted and turns off the rest.
            highlightSelected.enabled = mazeAction == ma;
        }

        private void Start()
        {
            // Starts with no highlight until a movement is chosen.
            highlightSelected.enabled = false;
        }
    }
}
