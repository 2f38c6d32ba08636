using UnityEngine;
using UnityEngine.UI;
using Lyoko.Memory.Environments;
using Lyoko.Memory;
using Lyoko.Memory.Objects;
using Lyoko.Memory.Networks;
using DG.Tweening;
using Lyoko;
using Lyoko.Memory.Languages;
using Lyoko.Memory.Other.WebServices;
using TMPro;
using UnityEngine.Video;

namespace IFSCL.Programs
{
    /// <summary>
    /// Panel holding three TextMeshPro fields; public fields are serialized, so Unity fills them
    /// from the prefab's inspector.
    /// </summary>
    public class FSystemInfoPrefab : FContentPrefab
    {
        public TMPro.TextMeshProUGUI history;
        public TMPro.TextMeshProUGUI explication;
        public TMPro.TextMeshProUGUI energieTxt;

        /// <summary>
        /// Empty Start still makes Unity call it once before the first frame.
        /// </summary>
        public void Start()
        {
        }
    }
}
