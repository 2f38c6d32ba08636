/*
 * Fills a whiteboard panel with one territory's data: DisplaySectorAngle writes its coordinates
 * and tower road to the text fields, plays a sound cue, then shows its logo.
 */
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FWhiteboardPrefab : FContentPrefab
    {
        public TMPro.TextMeshProUGUI codeCarthage,
            codeMontagne,
            codeForet,
            codeDesert,
            codeBanquise,
            angleTxt,
            angleTxt2,
            tourTxt;

        public Image logoTerritoire;
        [HideInInspector] public Animator animator;

        public void Awake()
        {
            // Cached once in Awake; hidden from the Inspector, so it comes only from this object's
            // own Animator.
            animator = GetComponent<Animator>();
        }

        public void DisplaySectorAngle(Territoire t)
        {
            // Reads indexes 0 and 1, so bipolarCoordinates needs at least two entries.
            angleTxt.text = t.bipolarCoordinates[0].ToString();
            angleTxt2.text = t.bipolarCoordinates[1].ToString();
            tourTxt.text = t.wayTowerRoad;
            // The sound cue plays through the lab console's PrgWhiteboard program, not this prefab.
            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SC)
                .PlayOneShot(BanqueSonore.instance.data.buildCodeSwap);
            logoTerritoire.enabled = true;
            logoTerritoire.sprite = t.GetLogoSprite();
        }
    }
}
