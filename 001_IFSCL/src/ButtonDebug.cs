/*
 * Labels a debug command button and tints it by keywords in the command name. Setup writes the
 * name into the child TextMeshPro label, stores name and description, then runs three substring
 * checks in order, so a later match overrides an earlier colour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using System;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine.AI;
using Cinemachine;
using DG.Tweening;
using UnityEngine.Analytics;
using UnityEngine.UI.Extensions;


using UnityEngine.Playables;
using UnityEngine.Rendering.Universal;
using Debug = UnityEngine.Debug;

namespace IFSCL
{
    public class ButtonDebug : MonoBehaviour
    {
        /// <summary>
        /// NonSerialized keeps Unity from saving these, so each instance holds these defaults until
        /// Setup runs.
        /// </summary>
        [System.NonSerialized] public string           cmdName  = "unknowncommand";
        [System.NonSerialized] public string           cmdDescr = "";

        public void Setup(string _cmdName, string _cmdDescr)
        {
            GetComponentInChildren<TextMeshProUGUI>().text = _cmdName;

            cmdName  = _cmdName;
            cmdDescr = _cmdDescr;

            // Matching is case-sensitive; a name with no keyword keeps the Image's existing
            // colour.
            if (cmdName.Contains("arena") || cmdName.Contains("bridge") || cmdName.Contains("tunnel") ||
                cmdName.Contains("core") || cmdName.Contains("maze") || cmdName.Contains("carthage") ||
                cmdName.Contains("skid") || cmdName.Contains("garage"))
            {
                GetComponent<Image>().color = Color.cyan;
            }
            // Runs after the cyan check, so "killarena" ends cerise; needs DbgOverlay.Instance
            // set.
            if (cmdName.Contains("atk") || cmdName.Contains("kill") || cmdName.Contains("drain"))
            {
                GetComponent<Image>().color = DbgOverlay.Instance.colorCerise;
            }
            // Checked last, so "testatk" ends olive.
            if (cmdName.Contains("test"))
            {
                GetComponent<Image>().color = DbgOverlay.Instance.colorOlive;
            }
        }

        public void OnPointerDown (BaseEventData _bed)
        {
            
        }
        public void OnPointerEnter(BaseEventData _bed)
        {
            
        }
        public void OnPointerExit (BaseEventData _bed)
        {
            
        }
    }
}
