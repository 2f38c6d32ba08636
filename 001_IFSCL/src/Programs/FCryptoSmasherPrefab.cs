/*
 * Drives the look of a panel whose text animation, colour theme, digit tints and reload indicator
 * change with its state. A boosted flag, flipped by OnBoost and OnUnboost, decides which bar
 * animations PlayTxt and StopTxt start and which colour UpdateColor gives some digits. Init must
 * run before SetCountdownReady or DBG_EndReload, since it creates the countdown unit they use. The
 * countdown's callbacks only show or hide the reload object.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine.Events;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

namespace IFSCL.Programs
{
    using System.Linq;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    public class FCryptoSmasherPrefab : FContentPrefab
    {

        public Image txtRenderer;
        public GameObject errorAnim;

        /// <summary>
        /// Read by PlayTxt, StopTxt and UpdateColor, so set it before calling them; OnBoost and
        /// OnUnboost do this.
        /// </summary>
        public bool boosted;
        
        public Image lightPass;
        public Image lightPass2;
        public RawImage rawImage;
        public Image borderBoost;
        public Image borderBoost2;
        public UnityEngine.Color borderColor;

        /// <summary>
        /// Every entry needs an assigned sprite, because UpdateColor reads sprite.name on each one.
        /// </summary>
        public List<Image> listeChiffres = new List<Image>();
        public Animator barrette1;
        public Animator barrette2;

        public Color boostNumberColor;
        public Color unboostNumberColor;
        
        public GameObject reload;
        
        public Countdown countdownDisplay;
        public CountdownUnit countdownUnit;

     

        #region Methodes

        public void OnOpenStarted()
        {
            // The null check covers opening before Init has created the countdown unit; reload
            // then stays hidden.
            reload.gameObject.SetActive(countdownUnit != null && countdownUnit.IsRunning());
            
        }

        public void PlayTxt()
        {
            // A frame rate of 24 on the material's _Fps property plays the text; StopTxt sets it
            // to 0 to freeze it.
            txtRenderer.material.SetFloat("_Fps", 24f);
            if (boosted)
            {
                barrette1.Play("transBarreFill", 0);
                barrette2.Play("transBarreFill", 0);
            }
        }

        public void StopTxt()
        {
            txtRenderer.material.SetFloat("_Fps", 0f);
            if (boosted)
            {
                barrette1.Play("transBarreAlphaInOut", 0);
                barrette2.Play("transBarreAlphaInOut", 0);
            }
        }

        public void OnBoost()
        {
            // Setting white first makes each call fade from white to borderColor over 0.5 seconds,
            // even if a previous fade was running.
            borderBoost.color = Color.white;
            borderBoost2.color = Color.white;
            borderBoost.DOColor(borderColor,0.5f);
            borderBoost2.DOColor(borderColor,0.5f);

            boosted = true;
            lightPass.gameObject.SetActive(false);
            lightPass2.color = new Color32(175, 90, 0, 255);
            txtRenderer.color = new Color32(255,170,150,255);
            barrette1.Play("transBarreAlphaInOut", 0);
            barrette2.Play("transBarreAlphaInOut", 0);
            // Runs after boosted is set, so digits whose sprite name contains
            // "sps_cryptoNumbers_o" take boostNumberColor.
            UpdateColor();
        }

        public void OnUnboost()
        {
            borderBoost.color = Color.white;
            borderBoost2.color = Color.white;
            borderBoost.DOColor(Color.black, 0.5f);
            borderBoost2.DOColor(Color.black, 0.5f);

            boosted = false;
            lightPass.gameObject.SetActive(true);
            lightPass2.color = new Color32(220, 60, 0, 255);
            txtRenderer.color = new Color32(50, 130, 185, 255);
            // Only unboosting changes rawImage's material here.
            rawImage.material = null;
            UpdateColor();
        }

        public void UpdateColor()
        {
            Debug.Log("UpdateColor");
            foreach (Image image in listeChiffres)
            {
                // Matching is by substring of the sprite name: a name containing
                // "sps_cryptoNumbers_b" or "_s" turns white, one containing "_o" takes the boost
                // or unboost colour, and any other keeps its colour.
                if (image.sprite.name.Contains("sps_cryptoNumbers_b") 
                    || image.sprite.name.Contains("sps_cryptoNumbers_s"))
                {
                    image.color = Color.white;
                }
                if (image.sprite.name.Contains("sps_cryptoNumbers_o"))
                {
                    if (boosted)
                    {
                        image.color = boostNumberColor;
                    }
                    else
                    {
                        image.color = unboostNumberColor;
                    }
                    
                }

            }
        }
        public void Init()
        {
            // Borders are set straight to black with no tween; if boosted is still true, StopTxt
            // also plays the fade animation on both bars.
            this.StopTxt();
            reload.gameObject.SetActive(false);
            borderBoost.color = Color.black;
            borderBoost2.color = Color.black;
            // Each call replaces the previous unit; launch shows the reload object, and complete
            // or stop hides it.
            countdownUnit = CountdownUnit.CreateNew("cryptoReload", countdownDisplay, () => { OnCountdownComplete();},
                () => { OnCountdownStopped();}, () => { OnCountdownLaunch();}, OnCountdownStopped);

        }
        
        public void SetCountdownReady(float seconds)
        {
            countdownDisplay.Setup(logicAction);
            // Fails with a null reference unless Init has already created countdownUnit.
            countdownUnit.SetTimer(seconds, false, true);
        }

        public void DBG_EndReload()
        {
            // Ends a running reload early; like SetCountdownReady, it requires Init first.
            countdownUnit.Stop();
        }
        
        public void OnCountdownLaunch()
        {
            reload.gameObject.SetActive(true);
        }

        public void OnCountdownStopped()
        {
            reload.gameObject.SetActive(false);
        }
        
        public void OnCountdownComplete()
        {
            reload.gameObject.SetActive(false);
        }
    
    #endregion
    }
}
