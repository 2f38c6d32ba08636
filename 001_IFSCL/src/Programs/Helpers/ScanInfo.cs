/*
 * Builds the rich-text status string shown for a scanned tower, and checks whether any virtualized
 * fighter is running a given protocol at that tower. GetInfo stacks the one-based ID, inhibitor
 * state, controlling camp and per-camp energy, then adds activity lines from the Is* checks. Those
 * checks match fighters whose guide's accessible tower equals the tower's universe ID. The
 * decryption program is cached in a static field on the first GetInfo call and cleared by
 * RAZ_FromRestart, so IsDecypheringDiary depends on GetInfo having run first.
 */
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs.Helpers
{
    public class ScanInfo {
    	/// <summary>
    	/// Decryption program targeted at OS SC; null until GetInfo looks it up, and again after
    	/// RAZ_FromRestart.
    	/// </summary>
    	private static PrgJournalDecrypt scJD;
    
    	private const string xanaRedTextColor = "<color=#FF8493>";
    	private const string jeremyGreenTextColor = "<color=#76CB9E>";
    	private const string hopperWhiteTextColor = "<color=#DDE3E5>";
    
    	public ScanInfo() {
    	}
    
    	/// <summary>
    	/// Returns true at the first fighter that is game-available, virtualized, guided to this
    	/// tower and in exchange mode; returns false for an empty list.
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
    		// During a restart this returns an empty string before the cache is touched.
    		if (RAZ.restarting) {
    			return "";
    		}
    		if (scJD == null) {
    			scJD = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.SC);
    		}
    		// The ID is shown one-based, so inUniverseID 0 displays as 1.
    		string info = MSG.GetWord("idUniversel") + VarG.twoPoints + (t.inUniverseID + 1) + "\n" + MSG.GetWindowTitleName("inhibitors") + VarG.twoPoints + MSG.TranslateOnOff(t.inhibitorsActivated) + "\n";
    		if (!t.IsActivatedBy(Camp.NEUTRE)){
    			string campName = Camps.GetByName(t.activation).nomTraduit;
    			// For monoscan the name gets a highlight mark plus colour, and the switch below
    			// wraps it in the same colour again. A camp not listed in these switches adds no
    			// control line.
    			if (forMonoscan){
    				switch (t.activation){
    				case Camp.HOPPER:
    					campName = "<mark=#FFFFFF20><color=#DDE3E5>" + campName + "</color></mark>";
    					break;
    				case Camp.JEREMIE:
    					campName = "<mark=#3B935580><color=#76CB9E>" + campName + "</color></mark>";
    					break;
    				case Camp.XANA:
    					campName = "<mark=#F0000040><color=#FF8493>" + campName + "</color></mark>";
    					break;
    				}
    			}
    			switch (t.activation){
    			case Camp.HOPPER:
    				info = info + "\n" + MSG.GetWord("controle") + VarG.twoPoints + hopperWhiteTextColor + campName + "</color>";
    				break;
    			case Camp.JEREMIE:
    				info = info + "\n" + MSG.GetWord("controle") + VarG.twoPoints + jeremyGreenTextColor + campName + "</color>";
    				break;
    			case Camp.XANA:
    				info = info + "\n" + MSG.GetWord("controle") + VarG.twoPoints + xanaRedTextColor + campName + "</color>";
    				break;
    			}
    		}
    		// Energy lines appear only for camps with a rate above zero, in the order xana,
    		// jeremie, hopper, neutral.
    		if (t.energyProfile.GetTauxByName(Camp.XANA) > 0){
    			info = info + "\n<color=#FF8493>xana" + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.XANA) + "</color>";
    		}
    		if (t.energyProfile.GetTauxByName(Camp.JEREMIE) > 0){
    			info = info + " \n<color=#76CB9E>" + MSG.GetCharacter("jeremie") + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.JEREMIE) + "</color>";
    		}
    		if (t.energyProfile.GetTauxByName(Camp.HOPPER) > 0){
    			info = info + " \n<color=#DDE3E5>" + MSG.GetCharacter("taldalor") + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.HOPPER) + "</color>";
    		}
    		if (t.energyProfile.GetTauxByName(Camp.NEUTRE) > 0){
    			info = info + " \nDEBUG NEUTRE" + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.NEUTRE);
    		}
    		if (IsExchangingDNA(t.inUniverseID)){
    			info = info + "\n" + MSG.GetWord("dnaBeingExchanged");
    		}
    		if (IsRepairingEarthCode(t.inUniverseID)){
    			info = info + "\n" + MSG.GetWord("bugEarthCodeBeingFixed");
    		}
    		if (IsRepairingDNA(t.inUniverseID)){
    			info = info + "\n" + MSG.GetWord("dnaBeingRepaired");
    		}
    		if (IsActionInterface(ActionInterface.retrieveData, t.inUniverseID)){
    			info = info + "\n" + MSG.GetWord("dataBeingRetrieved");
    		}
    		if (IsDecypheringDiary(t)){
    			info = info + "\n" + MSG.GetWord("decryptage") + VarG.twoPoints + scJD.graph.decryptageTaux;
    		}
    		if (t.IsActivatedBy(Camp.XANA)){
    			info = info + "\n" + MSG.GetWord("limitedAccess") + VarG.twoPoints + MSG.TranslateOnOff(true);
    		}
    		if ((t.GetPassage() != null)) {
    			info = info + "\n" + MSG.GetWord("passage") + VarG.twoPoints + t.GetPassage().GetTerritoire().GetTranslatedName() + " " + t.GetPassage().GetDisplayableID_perSector();
    		}
    		return info;
    	}
    
    	public static bool IsRepairingEarthCode(int IDUniv_tour_aff){
    		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG) {
    			// This and IsRepairingDNA split repairing fighters on the bugEarthCode state, so
    			// for a single fighter at most one of the two is true.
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
    
    	public static bool IsDecypheringDiary(Tour t){
    		// Reads scJD without a null check, so it relies on GetInfo having set it.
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
    
    	public static void RAZ_FromRestart(){
    		// Cleared so that the next GetInfo after a restart looks the program up again.
    		scJD = null;
    	}
    }
}
