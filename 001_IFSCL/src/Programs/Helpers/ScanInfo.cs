using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs.Helpers
{
    public class ScanInfo {
    	private static PrgJournalDecrypt scJD;
    
    	private const string xanaRedTextColor = "<color=#FF8493>";
    	private const string jeremyGreenTextColor = "<color=#76CB9E>";
    	private const string hopperWhiteTextColor = "<color=#DDE3E5>";
    
    	public ScanInfo() {
    	}
    
    	/// <summary>
    	/// True as soon as one available, virtualized warrior whose guide can reach this tower is
    	/// in exchange mode.
    	/// </summary>
    	public static bool IsExchangingDNA(int IDUniv_tour_aff){
    		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG) {
    			if(lg.IsGameAvailable() && lg.IsVirt() && lg.GetGuide(true).univID_accessibleTower == IDUniv_tour_aff && lg.dnaProtocols.GetState() == DnaModes.exchange) {
    				return true;
    			}
    		}
    		return false;
    	}
    
    	public static string GetInfo(Tour t, bool forMonoscan){
    		// While a restart is in progress nothing is built, so the cache cannot be refilled
    		// from a half-reset state.
    		if (RAZ.restarting) {
    			return "";
    		}
    		// The decryption program is fetched once and cached; RAZ_FromRestart clears it so the
    		// next call after a restart fetches it again.
    		if (scJD == null) {
    			scJD = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.SC);
    		}
    		// The ID is shown 1-based, so inUniverseID 0 is displayed as 1.
    		string text = MSG.GetWord("idUniversel") + VarG.twoPoints + (t.inUniverseID + 1) + "\n" + MSG.GetWindowTitleName("inhibitors") + VarG.twoPoints + MSG.TranslateOnOff(t.inhibitorsActivated) + "\n";
    		if (!t.IsActivatedBy(Camp.NEUTRE)){
    			string text2 = Camps.GetByName(t.activation).nomTraduit;
    			// For the monoscan the side name also gets a highlight mark; the switch below
    			// still wraps it in the side colour, so the colour tags end up nested.
    			if (forMonoscan){
    				switch (t.activation){
    				case Camp.HOPPER:
    					text2 = "<mark=#FFFFFF20><color=#DDE3E5>" + text2 + "</color></mark>";
    					break;
    				case Camp.JEREMIE:
    					text2 = "<mark=#3B935580><color=#76CB9E>" + text2 + "</color></mark>";
    					break;
    				case Camp.XANA:
    					text2 = "<mark=#F0000040><color=#FF8493>" + text2 + "</color></mark>";
    					break;
    				}
    			}
    			// Neutral never reaches here, and any side other than these three adds no control
    			// line.
    			switch (t.activation){
    			case Camp.HOPPER:
    				text = text + "\n" + MSG.GetWord("controle") + VarG.twoPoints + hopperWhiteTextColor + text2 + "</color>";
    				break;
    			case Camp.JEREMIE:
    				text = text + "\n" + MSG.GetWord("controle") + VarG.twoPoints + jeremyGreenTextColor + text2 + "</color>";
    				break;
    			case Camp.XANA:
    				text = text + "\n" + MSG.GetWord("controle") + VarG.twoPoints + xanaRedTextColor + text2 + "</color>";
    				break;
    			}
    		}
    		// Each side's energy share is listed only when above zero.
    		if (t.energyProfile.GetTauxByName(Camp.XANA) > 0){
    			text = text + "\n<color=#FF8493>xana" + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.XANA) + "</color>";
    		}
    		if (t.energyProfile.GetTauxByName(Camp.JEREMIE) > 0){
    			text = text + " \n<color=#76CB9E>" + MSG.GetCharacter("jeremie") + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.JEREMIE) + "</color>";
    		}
    		if (t.energyProfile.GetTauxByName(Camp.HOPPER) > 0){
    			text = text + " \n<color=#DDE3E5>" + MSG.GetCharacter("taldalor") + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.HOPPER) + "</color>";
    		}
    		if (t.energyProfile.GetTauxByName(Camp.NEUTRE) > 0){
    			text = text + " \nDEBUG NEUTRE" + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.NEUTRE);
    		}
    		if (IsExchangingDNA(t.inUniverseID)){
    			text = text + "\n" + MSG.GetWord("dnaBeingExchanged");
    		}
    		if (IsRepairingEarthCode(t.inUniverseID)){
    			text = text + "\n" + MSG.GetWord("bugEarthCodeBeingFixed");
    		}
    		// Repairs are split by state: the bugEarthCode state counts as an earth-code repair
    		// above, any other repairing state counts as a DNA repair, so one warrior adds at most
    		// one of the two lines.
    		if (IsRepairingDNA(t.inUniverseID)){
    			text = text + "\n" + MSG.GetWord("dnaBeingRepaired");
    		}
    		if (IsActionInterface(ActionInterface.retrieveData, t.inUniverseID)){
    			text = text + "\n" + MSG.GetWord("dataBeingRetrieved");
    		}
    		if (IsDecypheringDiary(t)){
    			text = text + "\n" + MSG.GetWord("decryptage") + VarG.twoPoints + scJD.graph.decryptageTaux;
    		}
    		// A tower held by XANA always shows limited access as on.
    		if (t.IsActivatedBy(Camp.XANA)){
    			text = text + "\n" + MSG.GetWord("limitedAccess") + VarG.twoPoints + MSG.TranslateOnOff(true);
    		}
    		if ((t.GetPassage() != null)) {
    			text = text + "\n" + MSG.GetWord("passage") + VarG.twoPoints + t.GetPassage().GetTerritoire().GetTranslatedName() + " " + t.GetPassage().GetDisplayableID_perSector();
    		}
    		return text;
    	}
    
    	public static bool IsRepairingEarthCode(int IDUniv_tour_aff){
    		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG) {
    			if(lg.IsGameAvailable() && lg.IsVirt() && lg.GetGuide(true).univID_accessibleTower == IDUniv_tour_aff && lg.dnaProtocols.isRepairing && lg.dnaProtocols.GetState() == DnaModes.bugEarthCode) {
    				return true;
    			}
    		}
    		return false;
    	}
    
    	public static bool IsActionInterface(ActionInterface aa, int IDUniv_tour_aff){
    		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG) {
    			if(lg.IsGameAvailable() && lg.IsVirt() && lg.GetGuide(true).univID_accessibleTower == IDUniv_tour_aff && lg.GetGuide(true).currentActionInterface == aa) {
    				return true;
    			}
    		}
    		return false;
    	}
    
    	/// <summary>
    	/// Expects scJD to be set already, which GetInfo does before calling this.
    	/// </summary>
    	public static bool IsDecypheringDiary(Tour t){
    		return scJD.tourDecryptage != null && scJD.tourDecryptage == t && scJD.TDecryptage.IsRunning();
    	}
    
    	public static bool IsRepairingDNA(int IDUniv_tour_aff){
    		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG) {
    			if(lg.IsGameAvailable() && lg.IsVirt() && lg.GetGuide(true).univID_accessibleTower == IDUniv_tour_aff && lg.dnaProtocols.isRepairing && lg.dnaProtocols.GetState() != DnaModes.bugEarthCode) {
    				return true;
    			}
    		}
    		return false;
    	}
    
    	/// <summary>
    	/// Called on restart so the cached program is fetched again afterwards.
    	/// </summary>
    	public static void RAZ_FromRestart(){
    		scJD = null;
    	}
    }
}
