/*
 * Holds references to three TextMeshPro text fields and adds no behaviour beyond FContentPrefab.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using UnityEngine.Video;

namespace IFSCL.Programs
{
    public class FSystemInfoPrefab : FContentPrefab
    {
        public TMPro.TextMeshProUGUI history;
        public TMPro.TextMeshProUGUI explication;
        public TMPro.TextMeshProUGUI energieTxt;

        /// <summary>
        /// Empty body, so this startup hook changes nothing.
        /// </summary>
        public void Start()
        {
        }
    }
}
