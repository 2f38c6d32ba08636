/*
 * Shows one tower's territory name and per-sector ID, colouring its text and background from
 * palettes on the SC energy transmission graph and animating its scale with DOTween. SetTower
 * fills it, activates it and scales it up; Clear empties it, scales it to zero, then deactivates
 * it. Deselect recolours it, while Select only whitens the text.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using DG.Tweening;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class EnergySoloTourBloc : MonoBehaviour {
        [HideInInspector] public Tour tour;
        private Text TXT;
        private Image BG;

        public void Select() {
            TXT.color = Color.white;
        }
        public void SetColors() {
            // Orange when no tower is set or Camp.JEREMIE's rate on it is zero or less, blue when
            // the graph's combined enabled towers include it, and green otherwise.
            if (tour == null || tour.energyProfile.GetTauxByName(Camp.JEREMIE) <= 0) {
                TXT.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.energyBlocTxt_orange;
                BG.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.energyBlocBg_orange;
            }
            else if (ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.GetCombineEnabledTowers_AsList().Contains(tour)) {
                TXT.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.energyBlocTxt_blue;
                BG.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.energyBlocBg_blue;
            }
            else {
                TXT.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.energyBlocTxt_green;
                BG.color = ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).graph.energyBlocBg_green;
            }
        }
        public void Deselect() {
            SetColors();
        }
        private void Awake() {
            // Passing true also finds a Text child that is inactive.
            TXT = GetComponentInChildren<Text>(true);
            BG = GetComponent<Image>();
        }
        void Start() {
            Clear(true);
        }
        public EnergySoloTourBloc()
        {
        }
        public void Clear(bool direct = false) {
            // An inactive block is left as is, so its tour and text stay set.
            if (!gameObject.activeSelf) return;
            if(TXT) TXT.text = "";
            tour = null;
            float x = 0.5f;
            // Start passes direct, so the block shrinks and hides in a zero-length tween.
            if(direct) x = 0;
            // Stops any running scale tween so an earlier appear or hide cannot finish later and
            // override this one.
            transform.DOKill();
            transform.DOScale(Vector3.zero, x).OnComplete(() => gameObject.SetActive(false));
        }
        public void SetTower(Tour _t, float appearDelay = 0) {
            TXT.text = _t.GetTerritoire().GetTranslatedName() + " " + _t.GetDisplayableID_perSector();
            tour = _t;
            // Activated before tweening, because Clear leaves a hidden block at zero scale.
            gameObject.SetActive(true);
            SetColors();
            transform.DOKill();
            if (appearDelay > 0) transform.DOScale(Vector3.one, 0.5f).SetDelay(appearDelay);
            else transform.DOScale(Vector3.one, 0.5f);
        }
    }
}
