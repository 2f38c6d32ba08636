/*
 * Drives an energy-transmission panel. Awake gathers the child combine and solo tower blocks into
 * the two arrays, and every other method that reads them relies on this having run first. The
 * combine blocks are read to list the towers they hold and to reset the empty ones. A coroutine
 * resumes the combine step on the SC program after a delay. DisplaySkid fades the skid view in or
 * out with DOTween while it shows or hides the 3D skid.
 */
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FEnergieTransmPrefab : FContentPrefab
    {
        public Text TXTsector;
        public Text TXTcible;

        public Animator case1;
        public Animator case2;
        public Animator fondTour;
        public Animator mainAnm;

        public Image barreVerte;
        public CanvasGroup toileCanvas;
        public Toile toile;
        public GameObject skidRaw;

        public Color32 energyBlocTxt_orange;
        public Color32 energyBlocBg_orange;

        public Color32 energyBlocTxt_green;
        public Color32 energyBlocBg_green;

        public Color32 energyBlocTxt_blue;
        public Color32 energyBlocBg_blue;

        public Color32 combineBlockGreen;
        public Color32 combineBlockOrange;
        public Color32 combineBlockWhite;
        public Color32 combineBlockGrey;

        public EnergyCombineTourBloc[] listeEnergyCombineTourBloc = new EnergyCombineTourBloc[0];
        public EnergySoloTourBloc[] listeEnergySoloTourBloc = new EnergySoloTourBloc[0];

        public void Awake()
        {
            // Passing true includes inactive children, so blocks that are hidden at Awake are
            // still tracked.
            listeEnergyCombineTourBloc = GetComponentsInChildren<EnergyCombineTourBloc>(true);
            listeEnergySoloTourBloc = GetComponentsInChildren<EnergySoloTourBloc>(true);
            // After reversing, index 0 holds the last solo block found in the hierarchy.
            Array.Reverse(listeEnergySoloTourBloc);
        }

        public void OnDisable()
        {
            // Stops any fade still running on the skid canvas group once the panel is disabled.
            // The false argument stops it in place without snapping it to its end.
            skidRaw.GetComponent<CanvasGroup>().DOKill(false);
        }

        /// <summary>
        /// Keeps block order and skips empty blocks: blocks holding [A, none, B] give [A, B].
        /// </summary>
        public Tour[] GetCombineEnabledTowers()
        {
            List<Tour> list = new List<Tour>();

            for (int i = 0; i < listeEnergyCombineTourBloc.Length; i++)
            {
                EnergyCombineTourBloc energyCombineTourBloc = listeEnergyCombineTourBloc[i];

                if (energyCombineTourBloc.tour != null)
                {
                    list.Add(energyCombineTourBloc.tour);
                }
            }

            return list.ToArray();
        }

        public List<Tour> GetCombineEnabledTowers_AsList()
        {
            List<Tour> list = new List<Tour>();

            for (int i = 0; i < listeEnergyCombineTourBloc.Length; i++)
            {
                EnergyCombineTourBloc energyCombineTourBloc = listeEnergyCombineTourBloc[i];

                if (energyCombineTourBloc.tour != null)
                {
                    list.Add(energyCombineTourBloc.tour);
                }
            }

            return list;
        }

        /// <summary>
        /// Only blocks without a tower are reset, each with Clear(false). Filled blocks are left
        /// untouched.
        /// </summary>
        public void UpdateCombineTowersInfos()
        {
            for (int i = 0; i < listeEnergyCombineTourBloc.Length; i++)
            {
                EnergyCombineTourBloc energyCombineTourBloc = listeEnergyCombineTourBloc[i];

                if (energyCombineTourBloc.tour == null)
                {
                    energyCombineTourBloc.Clear(false);
                }
            }
        }

        public IEnumerator ContinueCombineDelayed()
        {
            // The restart check comes after the 1.5-second wait, so a restart that begins during
            // the delay still cancels the call.
            yield return new WaitForSeconds(1.5f);
            if (RAZ.restarting)
            {
                yield break;
            }
            ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).ContinueCombine();
        }

        public void DisplaySkid(bool onOff)
        {
            if (onOff)
            {
                SkidEnergy3D.Instance.Show(true);
                // Resetting alpha and killing the old tween makes the fade-in always start from
                // fully transparent, even if a fade-out was halfway through.
                skidRaw.GetComponent<CanvasGroup>().alpha = 0f;
                skidRaw.GetComponent<CanvasGroup>().DOKill(false);
                skidRaw.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
                skidRaw.SetActive(true);
            }
            else
            {
                // Kills a running fade-in so the two tweens do not fight over alpha.
                skidRaw.GetComponent<CanvasGroup>().DOKill(false);
                skidRaw.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).OnComplete(() => skidRaw.SetActive(true));
                SkidEnergy3D.Instance.Hide(true);
            }
        }
    }
}
