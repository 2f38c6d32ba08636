/*
 * Drives a transfer bar in the interface. Awake freezes its animator and collapses both light
 * bars; InitBtns boots every button and then refreshes the bar from the number of opened windows,
 * which speeds the animation and widens the light bars in steps. Drag events go only to the first
 * button, and PushFront and PushBack move the bar among its interface siblings.
 */
using IFSCL.Programs;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Animations;
using UnityEngine.Rendering;
using DG.Tweening;
using FullSerializer;
using Object = UnityEngine.Object;

namespace IFSCL
{
    public class BarreTransfertGraph : MonoBehaviour
    {
        public CarteGraph cartetransf1, cartetransf2, cartetransf3, cartetransf4, cartetransf5;

        public GameObject cadreTransf, btca;
        public AudioSource audioSource;
        public Animator animator;
        public GameObject lightBar0, lightBar1;
        public BtnTransf[] btns;
        public CommonTooltip commonTooltip;
        /// <summary>
        /// Becoming the last sibling draws the bar above its siblings; a firewall window that is
        /// not closed is then brought to the front again so it stays above the bar.
        /// </summary>
        public void PushFront(){transform.SetAsLastSibling(); if (ProgramsF.GetA_SC<IFSCL.Programs.PrgFirewall>().etat != OpenCloseStatus.Closed) { ProgramsF.GetA_SC<IFSCL.Programs.PrgFirewall>().PushFront(false); }}

        public void PushBack()
        {
            transform.SetAsFirstSibling();
        }

        public void InitBtns()
        {
            foreach (var b in this.btns)
            {
                b.OnBootComplete();
            }

            UpdateOpenedWindowsStat();
        }

        /// <summary>
        /// Speed is 1 plus 0.1 per window, and both bars widen by 0.2 for every two more windows;
        /// for example, 5 windows give speed 1.5 and scale 0.4. With zero windows the scale stays
        /// as it was, and an inactive bar is skipped.
        /// </summary>
        public void UpdateOpenedWindowsStat(){if(!base.gameObject.activeSelf){return;}int a=ProgramsF.GetTotalOpenedWindows();this.animator.speed=1.0f+0.1f*a;if(a>10){this.lightBar0.transform.localScale=new Vector3(1f,1f,1f);this.lightBar1.transform.localScale=new Vector3(1f,1f,1f);}else if(a>8){this.lightBar0.transform.localScale=new Vector3(0.8f,1f,1f);this.lightBar1.transform.localScale=new Vector3(0.8f,1f,1f);}else if(a>6){this.lightBar0.transform.localScale=new Vector3(0.6f,1f,1f);this.lightBar1.transform.localScale=new Vector3(0.6f,1f,1f);}else if(a>4){this.lightBar0.transform.localScale=new Vector3(0.4f,1f,1f);this.lightBar1.transform.localScale=new Vector3(0.4f,1f,1f);}else if(a>2){this.lightBar0.transform.localScale=new Vector3(0.2f,1f,1f);this.lightBar1.transform.localScale=new Vector3(0.2f,1f,1f);}else if(a>0){this.lightBar0.transform.localScale=new Vector3(0f,1f,1f);this.lightBar1.transform.localScale=new Vector3(0f,1f,1f);}}

        public void OnTransfBarMove_AndUp()
        {
            btns[0].OnTransfBarMove_AndUp();
        }

        public void OnTransfBarDown()
        {
            btns[0].OnTransfBarDown();
        }

        public void Awake(){animator.speed=0.0f;lightBar0.transform.localScale=new Vector3(0f,1f,1f);lightBar1.transform.localScale=new Vector3(0f,1f,1f);}

        public BarreTransfertGraph()
        {
        }
    }
}
