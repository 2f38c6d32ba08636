/*
 * A UI block that shows one tower's territory name and sector label, fills a gauge when a tower is
 * set, and tints that gauge every frame by the tower's state and the camp that activated it. Awake
 * finds the two labels by child object name, then calls Clear. SetTowerData writes to those
 * labels, so it works only after Awake has found them. Clear blanks the texts, drops the tower and
 * empties the gauge.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class EnergyCombineTourBloc : MonoBehaviour
    {
        Animator curveAnimator;
        public Tour tour;

        /// <summary>
        /// Set in Awake to the child Text named "TextSector"; it stays null if no child has that
        /// name.
        /// </summary>
        Text TXT;
        Text TXT_Tower;
        public Image gauge;

        public bool revertCase;


        public void SetTowerData(Tour _t)
        {
            tour = _t;
            TXT_Tower.text = tour.GetTerritoire().GetTranslatedName();
            TXT.text = MSG.GetWord("tour") + " " + tour.GetDisplayableID_perSector();

            // Stops any running fill tween, such as an emptying one from Clear, before the gauge
            // fills to 1 over one second.
            gauge.DOKill();
            gauge.DOFillAmount(1, 1);

        }


        public void Clear(bool direct = false)
        {
            TXT_Tower.text = " --- ";
            TXT.text = " --- ";

            tour = null;

            // The gauge tweens only while this object is active; an inactive block keeps its
            // current fill.
            if (gameObject.activeSelf)
            {
                float dur = 0.3f;

                // Passing direct as true empties the gauge at once, with zero duration instead of
                // 0.3 seconds.
                if (direct)
                    dur = 0;

                gauge.DOKill();
                gauge.DOFillAmount(0, dur);
            }
        }


        public void Update()
        {
            if (tour != null)
            {
                // A KO or not-yet-created tower is grey, whatever camp has activated it.
                if (tour.IsKo() || tour.status != VirtualBuildStatus.created)
                {
                    gauge.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.combineBlockGrey;

                }
                else
                {
                    // HOPPER is checked first, so it wins if several camps match. JEREMIE and
                    // NEUTRE share green, and if no camp matches, the colour from the previous
                    // frame stays.
                    if (tour.IsActivatedBy( Camp.HOPPER ))
                    {
                        gauge.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.combineBlockWhite;

                    }
                    else
                    {
                        if (tour.IsActivatedBy( Camp.XANA ))
                        {
                            gauge.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.combineBlockOrange;

                        }
                        else if (tour.IsActivatedBy( Camp.JEREMIE ))
                        {
                            gauge.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.combineBlockGreen;

                        }
                        else if (tour.IsActivatedBy( Camp.NEUTRE ))
                        {
                            gauge.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.combineBlockGreen;

                        }
                    }

                }

            }

        }


        void Awake()
        {
            curveAnimator = GetComponentInChildren<Animator>(true);

            // Without the includeInactive flag, inactive children are skipped, unlike in the
            // Animator lookup above.
            Text[] tabT = GetComponentsInChildren<Text>();

            for (int i = 0; i < tabT.Length; i++)
            {
                Text T = tabT[i];

                if (T.gameObject.name == "TextSector")
                {
                    TXT = T;
                }

                if (T.gameObject.name == "TextTower")
                {
                    TXT_Tower = T;
                }
            }

            Clear();

        }

    }

}
