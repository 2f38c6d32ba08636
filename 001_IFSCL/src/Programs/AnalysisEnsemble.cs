/*
 * Sets up the DNA analysis screen for one mode and tears it down again. AutoSetup first hides
 * every mode panel, both the 2D GameObjects and the 3D singleton views, and reinitialises the
 * shared correction bar. It then enables only the panel that matches dnaMode, fills its portraits
 * or 3D models from the two characters, and sets the bar's load and colour. OnDnaHidden later
 * resets that same bar and deactivates the whole ensemble, but only while the grey overlay is
 * active.
 */
using DG.Tweening;
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class AnalysisEnsemble : MonoBehaviour
    {
        public Image melange_portrait_up2D;
        public Image melange_portrait_up3D;
        public Image melange_portrait_down2D;
        public Image melange_portrait_down3D;
        
        public Image fusionPortrait_up;
        public Image fusionPortrait_down;
        public Image fusionPortrait3D;
        
        public Animator echange_flechesInvert;
        public Text echange_txtLG1;
        public Text echange_txtLG2;
        public Image echange_adnFill;
        public Image echange_adnFill2;

        public Image fusion_adnFill;
        
        public GameObject abase;
        public GameObject melange;
        public GameObject exchange;
        public GameObject bugEarthCode;
        public GameObject confusion;
        public GameObject fusion;

        /// <summary>
        /// Shared by both methods: AutoSetup calls Init on it before any mode-specific call, and
        /// OnDnaHidden calls raz on it.
        /// </summary>
        public DnaCorrectionBar dnaCorrectionBar;
        
        public Animator baseAdnMix2;

        public GameObject grey;

        public void AutoSetup(CharacterBase _charaBase, CharacterBase _charaCounterpart, DnaModes dnaMode)
        {
	        // Every panel is hidden before the switch so that a panel left over from an earlier
	        // mode is never shown next to the new one; a dnaMode with no case leaves them all
	        // hidden.
	        AnalysisBasic3D.Instance.Hide(true);
	        abase.SetActive(false);
	        
	        melange.SetActive(false);
	        
	        exchange.SetActive(false);
	        AnalysisExchange3D.Instance.Hide(true);

	        fusion.SetActive(false);
	        AnalysisFusion3D.Instance.Hide(true);
	        
	        confusion.SetActive(false);
	        AnalysisConfusion3D.Instance.Hide(true);
	        
	        bugEarthCode.SetActive(false);
	        AnalysisEarthCode3D.Instance.Hide(true);
	        
	        // Init runs after the hiding and before the switch, so each case's call or
	        // completeCorrectionBarLoad and colour setter act on a freshly initialised bar.
	        dnaCorrectionBar.Init();
	        
	        switch (dnaMode)
	        {
		        // Both modes share the basic panel and a green bar, with only the base character's
		        // model loaded.
		        case DnaModes.nothing:
		        case DnaModes.manquant:
			        Debug.Log("//////////////////////////abase");
			        abase.SetActive(true);
			        AnalysisBasic3D.Instance.Show(true);
			        AnalysisBasic3D.Instance.LG_3dSwap.SetCharacterModel(_charaBase, LyokoGuerrier.GetByCharacter(_charaBase).GetLyokoCostumeType());
			        abase.GetComponent<Animator>().Play("dnaAnalysisIdle", 0);
			        dnaCorrectionBar.setColorGreen();
		        break;
		        case DnaModes.melange:
			        // The portraits are crossed: the base character sits top in 2D and bottom in
			        // 3D, and the counterpart the other way round.
			        SpriteSheet.SetDnaPortrait(melange_portrait_up2D, _charaBase, false);
			        SpriteSheet.SetDnaPortrait(melange_portrait_down2D, _charaCounterpart, false);
			        SpriteSheet.SetDnaPortrait(melange_portrait_down3D, _charaBase, true);
			        SpriteSheet.SetDnaPortrait(melange_portrait_up3D, _charaCounterpart, true);
			        melange.SetActive(true);
			        
			        dnaCorrectionBar.call();
			        dnaCorrectionBar.setColorGreen();
		        break;
		        case DnaModes.exchange:
			        exchange.SetActive(true);
			        echange_flechesInvert.Play("dna_echangeFlecheInvert");
                    
			        // Unlike the other modes, exchange loads the bar fully at once and turns it
			        // yellow, and it shows its 3D view with false rather than true.
			        dnaCorrectionBar.completeCorrectionBarLoad();
			        dnaCorrectionBar.setColorYellow();
			        AnalysisExchange3D.Instance.LG_3dSwap_main.SetCharacterModel(_charaBase,LyokoGuerrier.GetByCharacter(_charaBase).GetLyokoCostumeType());
			        AnalysisExchange3D.Instance.LG_3dSwap_second.SetCharacterModel(_charaCounterpart,LyokoGuerrier.GetByCharacter(_charaBase).GetLyokoCostumeType());
			        
			        AnalysisExchange3D.Instance.Show(false);
		        break;
		        case DnaModes.fusion:
			        AnalysisFusion3D.Instance.LG_3dSwap_main.SetCharacterModel(_charaBase,LyokoGuerrier.GetByCharacter(_charaBase).GetLyokoCostumeType());
			        AnalysisFusion3D.Instance.LG_3dSwap_second.SetCharacterModel(_charaBase,LyokoGuerrier.GetByCharacter(_charaBase).GetLyokoCostumeType());
			        
			        // The lower fusion portrait is always CharacterBase.kiwi, whatever counterpart
			        // was passed in.
			        SpriteSheet.SetDnaPortrait(fusionPortrait_up, _charaBase, false);
			        SpriteSheet.SetDnaPortrait(fusionPortrait_down, CharacterBase.kiwi, false);
			        SpriteSheet.SetDnaPortrait(fusionPortrait3D, _charaBase, true);
			        
			        fusion.SetActive(true);
			        
			        dnaCorrectionBar.call();
			        dnaCorrectionBar.setColorGreen();
			        AnalysisFusion3D.Instance.Show(true);
		        break;
		        case DnaModes.confusion:
			        AnalysisConfusion3D.Instance.LG_3dSwap_main.SetCharacterModel(_charaBase,LyokoGuerrier.GetByCharacter(_charaBase).GetLyokoCostumeType());
			        AnalysisConfusion3D.Instance.LG_3dSwap_second.SetCharacterModel(_charaCounterpart,LyokoGuerrier.GetByCharacter(_charaBase).GetLyokoCostumeType());
			        
			        confusion.SetActive(true);
			        
			        dnaCorrectionBar.call();
			        dnaCorrectionBar.setColorGreen();
			        AnalysisConfusion3D.Instance.Show(true);
		        break;
		        // Only the base character's costume type reaches the 3D model here; the
		        // counterpart is not used, and the bar turns blue.
		        case DnaModes.bugEarthCode:
			        bugEarthCode.SetActive(true);
			        AnalysisEarthCode3D.Instance.LG_3dSwap_main.SetMaterCodeModel(LyokoGuerrier.GetByCharacter(_charaBase).GetLyokoCostumeType());
			        AnalysisEarthCode3D.Instance.Show(true);
			        
			        dnaCorrectionBar.call();
			        dnaCorrectionBar.setColorBlue();
		        break;
	        }
        }
        
        /// <summary>
        /// The grey check makes repeat calls do nothing, because the first call deactivates grey.
        /// </summary>
        public void OnDnaHidden()
        {
	        if (grey.activeSelf)
            {
                grey.GetComponent<Image>().DOFade(0f, 0.5f);
                grey.SetActive(false);
                
                dnaCorrectionBar.raz();
                // The ensemble's own GameObject is switched off last, after the bar has been
                // reset.
                this.gameObject.SetActive(false);
            }
        }
    }
}
