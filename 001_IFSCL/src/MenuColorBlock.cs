/*
 * Makes every menu color block pulse its transparency forever and lets menu code pause or resume
 * all of them at once. Each block registers itself in a shared static list when it wakes, and the
 * static start and stop methods first prune destroyed entries from that list before touching the
 * tweens.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class MenuColorBlock : MonoBehaviour
    {
        public Image image;                                                                 
        /// <summary>
        /// Alpha the image had in the editor before any fading, captured once in Awake.
        /// </summary>
        public float maxAlpha;                                                              
        /// <summary>
        /// Static, so it outlives scenes and can hold references to blocks Unity has already
        /// destroyed until CleanList runs.
        /// </summary>
        public static List<MenuColorBlock> liste = new List<MenuColorBlock>();              
                                                                                            
        public void Awake()                                                                 
        {
            image = GetComponent<Image>();                                                  
            maxAlpha = image.color.a;                                                       
            if (!liste.Contains(this)) liste.Add(this);                                     
            // Fades toward 0.05 and back, looping without end. For example, a rolled duration of
            // 1.5 gives 1.5 s down and 1.5 s up. Each block rolls its own duration, so blocks
            // pulse out of step. SetUpdate(true) keeps the pulse running even when Time.timeScale
            // is zero.
            image.DOFade(0.05f, Random.Range(0.10f, 2.0f)).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);                                   
        }                                                                                   
                                                                                            
        static void CleanList()                                                             
        {
            // Walks backwards so removals don't shift entries not yet checked. The Unity == null
            // test also catches destroyed blocks.
            for (int i = liste.Count - 1; i >= 0; i--) if (liste[i] == null) liste.Remove(liste[i]);                                      
        }                                                                                   
                                                                                            
        public void StartAnim()                                                             
        {
            // Acts on every tween whose target is this image, not only the fade started in Awake.
            image.DOPlay();                                                                 
        }                                                                                   
                                                                                            
        public void StopAnim()                                                              
        {
            image.DOPause();                                                                
        }                                                                                   
                                                                                            
        public static void InitBlocksAnims()                                                
        {
            CleanList();                                                                    
            foreach (MenuColorBlock b in liste) b.StartAnim();                              
        }                                                                                   
                                                                                            
        public static void StopBlocksAnims()                                                
        {
            CleanList();                                                                    
            foreach (MenuColorBlock b in liste) if (b != null) b.StopAnim();                
        }                                                                                   
    }
}
