/*
 * Holds the subtitle banner's UI references and dismisses it: FadeAndRecycle either fades the
 * canvas group to zero over half a second and then calls Recycle, or calls Recycle at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using IFSCL.UI;
using System;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public partial class SubtitleBanner : MonoBehaviour
    {
        public CanvasGroup canvasObject;
        /// <summary>
        /// Static, so it applies to every banner; false makes FadeAndRecycle skip the tween.
        /// </summary>
        public static bool useFadeAnimations = true;
        public TextMeshProUGUI textfield;
        public TextMeshProUGUI namefield;
        public Image portraitField;
        public bool isEnding;
        public CharacterBase characterBase;
        public float waitToEnd;
        Coroutine textAppearEndCC = null;
        public Image subtitleBg;
        public Image borderBg;
        public Image inputIcon;
        public bool waitForInput;
        PlayableGraph graph;
        int playAsOneID = 0;
        bool doPlayAsOne;
        public CineExchange playAsOneExchange;
        int playAsOneID_max = 0;
        public TextMeshProUGUI debugInfoTXT;

        public void FadeAndRecycle(bool direct = false, bool hideElements = true)
        {
            // Killing a running tween without completing it keeps that tween's OnComplete from
            // firing a second Recycle.
            canvasObject.DOKill();

            // Tweens run only in play mode, so any other case recycles directly.
            if (!direct && Application.isPlaying && useFadeAnimations)
            {
                // Set only on the animated path, and it stays set while the fade runs.
                isEnding = true;
                canvasObject.DOKill();

                canvasObject.DOFade(0,
                    0.5f).OnComplete(() =>
                    {
                        Recycle(hideElements);
                    });
            }
            else
            {
                Recycle(hideElements);
            }
        }


        public const float sizeStart = 0.95f;
        public const float appearAnimSpeed = 0.1f;
        public const float appearAnimBounceSpeed = 0.05f;
        public PortraitEmotion portraitEmotion_ToShow;


    }
}
