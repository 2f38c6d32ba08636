/*
 * Puts a debug command's name on a button and tints the button by keywords found in that name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.EventSystems;
namespace IFSCL.UI
{
    public class ButtonDebug : MonoBehaviour
    {
        #region Variables
        public string cmdName = "unknowncommand";
        public string cmdDescr = "";
        #endregion

        #region Awake
        private void Awake()
        {
            Destroy(gameObject);
        }
        #endregion

        #region Setup
        public void Setup(string _cmdName,string _cmdDescr)
        {
            GetComponentInChildren<TextMeshProUGUI>().text = _cmdName;
            cmdName = _cmdName;
            cmdDescr = _cmdDescr;

            // The checks run in order and each later match overwrites the color, so test wins over
            // attack words, which win over map names. For example, "testarena" ends olive, not
            // cyan. A name matching none keeps the image's existing color. Matching is
            // case-sensitive, so "Arena" stays untinted.
            if (cmdName.Contains("arena") || cmdName.Contains("bridge") || cmdName.Contains("tunnel") || 
                cmdName.Contains("core") || cmdName.Contains("maze") || cmdName.Contains("carthage") || 
                cmdName.Contains("skid") || cmdName.Contains("garage"))
                GetComponent<Image>().color = Color.cyan;

            if (cmdName.Contains("atk") || cmdName.Contains("kill") || cmdName.Contains("drain"))
                GetComponent<Image>().color = DbgOverlay.Instance.colorCerise;

            if (cmdName.Contains("test"))
                GetComponent<Image>().color = DbgOverlay.Instance.colorOlive;
        }
        #endregion

        #region MouseEvents
        public void OnPointerEnter(BaseEventData _bed)
        {
        }

        public void OnPointerDown(BaseEventData _bed)
        {
        }

        public void OnPointerExit(BaseEventData _bed)
        {
        }
        #endregion
    }
}
