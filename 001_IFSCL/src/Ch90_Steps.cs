using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using IFSCL.RealWorld;
using IFSCL.Save;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;


namespace IFSCL
{
/// <summary>
/// All members are static and no fields are declared, so the methods share nothing directly; their
/// effects meet only inside the singletons they call, such as Elevator3D.Instance,
/// CameraBrain.instance, SupercalculateurLocManager.instance and RealPlayerParametersV2.instance.
/// If one of these is null when a method runs, the call on it throws a NullReferenceException and
/// the rest of that method does not run.
/// </summary>
public class Ch90_Steps : ChapterManager
{
    #region INITIALISATION DE LA SALLE

	/// <summary>
	/// Puts the room into its base state: night sky with clear weather, Jeremie in the Future
	/// costume, the supercomputer switched on with its damaged look, the neural helmet at 0 and the
	/// battery at 30. No case of CallStep sets ambience, costume or energy, so those values come
	/// from whichever init ran last.
	/// </summary>
	public static void CallInit(){

		// The Unity Analytics custom event is sent only in a built player; a play session inside
		// the editor skips it.
		if(!Application.isEditor){Analytics.CustomEvent("accesRoom");}

		// The scene reset is the first change made, so every setting below is applied on top of
		// what it leaves rather than being undone by it.
		RAZ.QuickSceneRAZ();

		// The door argument differs between variants: CallInit passes true here and CallInitAlt1
		// passes false to the same method.
		Elevator3D.Instance.TryCloseDoor(true);

		// The console camera is switched only when the interface camera is already in use;
		// otherwise the current camera is left alone. CallInit switches to PupitreType.NONE, while
		// CallInitAlt1 asks for the supercalculateur console.
		if(Pupitre.IsUsingInterfaceCam()){
			CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE,true);
		}

		// Night sky and clear weather with the third argument false; among the init variants, only
		// CallInitAlt2 passes true in that position.
		AmbianceManager.instance.SetAmbiance(SkyType.Night,WeatherType.Clear,false);
		LabLocManager.instance.holoManager.DesactiverLighter(true);
		// AddNew receives the objective, true, no bubble type and false; CallInitAlt4 calls the
		// same method with false, BubbleT.ATTENTION and true instead.
		GameObjectiveREF.AddNew(GameObjective.EndOfSantaBarbara_codeReactionResolution,true,BubbleT.NONE,false);
		// Empties the inventory so nothing carried from earlier play remains; CallStep gives the
		// "glassesJeremy" item back for step numbers above 0.
		RealWorld.Inventory.InventoryManager.RAZ();
		// Forces subtitle option value 1 whatever the player had chosen; CallInit and the first
		// two alternates use 1, and the last three use 0.
		SavedSettingsOptions.subtitles.SetValue(1);

		// The three scanners are wired with the same arguments (false, true, true), so they start
		// this room in the same state.
		VarG.scanner0.Brancher(false,true,true);//exterieur termine
		VarG.scanner1.Brancher(false,true,true);//interieur entre
		VarG.scanner2.Brancher(false,true,true);//carte renouvelee
		// CallStep never calls SetCostume, so the Future costume set here stays for every step
		// replayed after this init.
		RealPlayerParametersV2.instance.SetCostume(CharacterBase.jeremie,CostumeType.Future);
		SupercCircuitsManager.Instance.config_sc_normal.enabled = false;//AJOUT 17/08/21(RESOUDRE LE PROBLEME DE DEGANCEMENT, VISUELLEMENT LES FLUIDES CONSIDERAIENT QUE LE SC ETAIT RENOUVELE PENDANT LES CHAPITRES INTERIEURS JUSQUAU CH5)

		// Switches the supercomputer on with flags true and false before the damaged look is
		// applied on the next line.
		SupercalculateurLocManager.instance.AllumerSc(true,false);
		SupercalculateurLocManager.instance.SetupDamagedLook(true);//new view of the sc
		CasqueNeuronal.SetEnergy(0);//restart for repeating this step
		// The battery value 30 is the last value written; CallInitAlt1 uses 1199 and CallInitAlt2
		// uses 1235 for the same call.
		ScBattery.SetEnergy(30);
	}

	/// <summary>
	/// Alternative base state: rain under SkyType.NONE, William in the Past costume,
	/// AllumerSc(false,false), a battery of 1199, and the camera moved to the supercalculateur
	/// console if a console view is open. The order of calls is the same as in CallInit.
	/// </summary>
	public static void CallInitAlt1(){

		if(!Application.isEditor){Analytics.CustomEvent("");}

		RAZ.__BB_OBFUSCATOR_1();

		// Passes false where CallInit passes true.
		Elevator3D.Instance.TryCloseDoor(false);

		if(Pupitre.IsUsingInterfaceCam()){
			CameraBrain.instance.SwitchPupitreCam(PupitreType.supercalculateur,true);
		}

		AmbianceManager.instance.__BB_OBFUSCATOR_38(SkyType.NONE,WeatherType.Rain,false);
		LabLocManager.instance.holoManager.DesactiverLighter(false);
		GameObjectiveREF.__BB_OBFUSCATOR_23(GameObjective.WilliamEtAudreyRappelOrdre,true,BubbleT.ATTENTION,false);
		// The inventory is emptied here, as it is in every init variant.
		RealWorld.Inventory.InventoryManager.RAZ();
		SavedSettingsOptions.subtitles.SetValue(1);

		VarG.scanner0.__BB_OBFUSCATOR_15(true,false,true);
		VarG.scanner1.__BB_OBFUSCATOR_15(true,false,false);
		VarG.scanner2.Brancher(true,false,true);
		RealPlayerParametersV2.instance.__BB_OBFUSCATOR_47(CharacterBase.william,CostumeType.Past);
		// config_sc_normal stays disabled here; CallInitAlt3 is the only variant that enables it.
		SupercCircuitsManager.Instance.config_sc_normal.enabled = false;

		// Both supercomputer flags are false, whereas CallInit passes true as the first flag.
		SupercalculateurLocManager.instance.AllumerSc(false,false);
		SupercalculateurLocManager.instance.__BB_OBFUSCATOR_14(false);
		CasqueNeuronal.__BB_OBFUSCATOR_62(1);
		// Battery value 1199, against 30 in CallInit.
		ScBattery.SetEnergy(1199);
	}

	/// <summary>
	/// Night and rain with the third ambience argument true, the PartieEndDemo objective, the
	/// dalrenor character in the Sports costume and AllumerSc(true,true); the battery ends at 1235.
	/// </summary>
	public static void CallInitAlt2(){

		if(!Application.isEditor){Analytics.CustomEvent(" A");}

		RAZ.__BB_OBFUSCATOR_27();

		Elevator3D.Instance.__BB_OBFUSCATOR_19(true);

		if(Pupitre.__BB_OBFUSCATOR_63()){
			CameraBrain.instance.__BB_OBFUSCATOR_43(PupitreType.NONE,false);
		}

		AmbianceManager.instance.__BB_OBFUSCATOR_48(SkyType.Night,WeatherType.Rain,true);
		LabLocManager.instance.holoManager.DesactiverLighter(false);
		GameObjectiveREF.__BB_OBFUSCATOR_23(GameObjective.PartieEndDemo,true,BubbleT.NONE,false);
		RealWorld.Inventory.InventoryManager.RAZ();
		SavedSettingsOptions.subtitles.SetValue(1);

		VarG.scanner0.Brancher(false,false,true);
		VarG.scanner1.Brancher(false,false,true);
		VarG.scanner2.Brancher(false,false,false);
		// This call passes a third argument, null, which the other player calls here do not pass.
		RealPlayerParametersV2.instance.__BB_OBFUSCATOR_47(CharacterBase.dalrenor,CostumeType.Sports,null);
		SupercCircuitsManager.Instance.config_sc_normal.enabled = false;

		// Both supercomputer flags are true; CallInitAlt5 uses the same pair.
		SupercalculateurLocManager.instance.AllumerSc(true,true);
		SupercalculateurLocManager.instance.__BB_OBFUSCATOR_14(false);
		CasqueNeuronal.__BB_OBFUSCATOR_32(1);
		ScBattery.SetEnergy(1235);
	}

	/// <summary>
	/// Dusk with clear weather, subtitles at 0, the LeSanctuaireAtlantideEshmunNoyau objective
	/// value with an attention bubble, and dalrenor in pyjamas. This is the only variant that sets
	/// config_sc_normal.enabled to true.
	/// </summary>
	public static void CallInitAlt3(){

		if(!Application.isEditor){Analytics.CustomEvent("shortcut10");}

		RAZ.__BB_OBFUSCATOR_27();

		Elevator3D.Instance.__BB_OBFUSCATOR_19(true);

		if(Pupitre.__BB_OBFUSCATOR_63()){
			CameraBrain.instance.__BB_OBFUSCATOR_6(PupitreType.supercalculateur,false);
		}

		AmbianceManager.instance.__BB_OBFUSCATOR_34(SkyType.Dusk,WeatherType.Clear,false);
		LabLocManager.instance.holoManager.DesactiverLighter(false);
		GameObjectiveREF.__BB_OBFUSCATOR_23(GameObjective.LeSanctuaireAtlantideEshmunNoyau,true,BubbleT.ATTENTION,false);
		RealWorld.Inventory.InventoryManager.RAZ();
		// From this variant on, CallInitAlt3, CallInitAlt4 and CallInitAlt5 all set the subtitle
		// value to 0.
		SavedSettingsOptions.subtitles.SetValue(0);

		VarG.scanner0.__BB_OBFUSCATOR_11(true,false,false);
		VarG.scanner1.__BB_OBFUSCATOR_11(false,false,true);
		VarG.scanner2.Brancher(true,true,false);
		RealPlayerParametersV2.instance.__BB_OBFUSCATOR_6(CharacterBase.dalrenor,CostumeType.Pyjamas);
		// Enabled only in this variant; every other init disables it, for the reason given in the
		// note in CallInit.
		SupercCircuitsManager.Instance.config_sc_normal.enabled = true;

		SupercalculateurLocManager.instance.AllumerSc(false,false);
		SupercalculateurLocManager.instance.__BB_OBFUSCATOR_1(false);
		CasqueNeuronal.__BB_OBFUSCATOR_31(0);//restart for repeating this step
		ScBattery.__BB_OBFUSCATOR_26(833);
	}

	/// <summary>
	/// Dawn with clear weather, Jeremie in the EarthS4 costume, the supercomputer called with both
	/// flags false but the damaged look on, and the battery call given 822.
	/// </summary>
	public static void CallInitAlt4(){

		if(!Application.isEditor){Analytics.CustomEvent("cannot find texture for ");}

		RAZ.__BB_OBFUSCATOR_0();

		Elevator3D.Instance.__BB_OBFUSCATOR_19(false);

		if(Pupitre.__BB_OBFUSCATOR_63()){
			CameraBrain.instance.__BB_OBFUSCATOR_43(PupitreType.NONE,true);
		}

		AmbianceManager.instance.SetAmbiance(SkyType.Dawn,WeatherType.Clear,false);
		LabLocManager.instance.holoManager.DesactiverLighter(false);

		// The second and fourth AddNew arguments are swapped compared with CallInit: false and
		// true instead of true and false, with an attention bubble.
		GameObjectiveREF.AddNew(GameObjective.AudreyAttendJeremieLocCarte,false,BubbleT.ATTENTION,true);
		RealWorld.Inventory.InventoryManager.RAZ();
		SavedSettingsOptions.subtitles.SetValue(0);

		VarG.scanner0.__BB_OBFUSCATOR_11(false,false,false);//exterieur
		VarG.scanner1.__BB_OBFUSCATOR_15(true,true,true);//interieur
		VarG.scanner2.__BB_OBFUSCATOR_11(true,false,true);//carte
		RealPlayerParametersV2.instance.__BB_OBFUSCATOR_27(CharacterBase.jeremie,CostumeType.EarthS4);
		SupercCircuitsManager.Instance.config_sc_normal.enabled = false;

		SupercalculateurLocManager.instance.AllumerSc(false,false);
		// The damaged look is set to true even though the AllumerSc call above passes false for
		// both flags.
		SupercalculateurLocManager.instance.SetupDamagedLook(true);
		CasqueNeuronal.__BB_OBFUSCATOR_33(1);
		ScBattery.__BB_OBFUSCATOR_36(822);
	}

	/// <summary>
	/// SkyType.NONE with clear weather, the RetourAuCamping objective, William in the EarthS3
	/// costume, both supercomputer flags true with the damaged look on, and 380 passed to
	/// ScBattery.
	/// </summary>
	public static void CallInitAlt5(){

		if(!Application.isEditor){Analytics.CustomEvent("dgk");}

		RAZ.__BB_OBFUSCATOR_27();

		Elevator3D.Instance.__BB_OBFUSCATOR_19(true);

		if(Pupitre.__BB_OBFUSCATOR_63()){
			CameraBrain.instance.__BB_OBFUSCATOR_6(PupitreType.supercalculateur,false);
		}

		AmbianceManager.instance.__BB_OBFUSCATOR_48(SkyType.NONE,WeatherType.Clear,false);
		LabLocManager.instance.holoManager.DesactiverLighter(false);
		GameObjectiveREF.__BB_OBFUSCATOR_23(GameObjective.RetourAuCamping,false,BubbleT.ATTENTION,false);
		RealWorld.Inventory.InventoryManager.RAZ();
		SavedSettingsOptions.subtitles.SetValue(0);

		VarG.scanner0.__BB_OBFUSCATOR_11(true,true,true);
		VarG.scanner1.__BB_OBFUSCATOR_11(false,false,false);
		VarG.scanner2.__BB_OBFUSCATOR_11(true,true,true);
		RealPlayerParametersV2.instance.__BB_OBFUSCATOR_6(CharacterBase.william,CostumeType.EarthS3);
		SupercCircuitsManager.Instance.config_sc_normal.enabled = false;

		SupercalculateurLocManager.instance.AllumerSc(true,true);
		// Unlike CallInitAlt2, which uses the same AllumerSc(true,true) pair, this variant also
		// applies the damaged look.
		SupercalculateurLocManager.instance.SetupDamagedLook(true);
		CasqueNeuronal.__BB_OBFUSCATOR_7(0);//restart for repeating this step
		ScBattery.__BB_OBFUSCATOR_24(380);
	}

	#endregion

	#region STEPS


	/// <summary>
	/// Replays checkpoint stepNum of the room: 0 is the full start, 1 puts the player in a scanner,
	/// 2 resets triggers and moves the player, and 3 only requests a teleport. Values outside 0 to
	/// 3 reach the default branch, and their only effect is on the inventory, because the item is
	/// given before the switch.
	/// </summary>
	public static void CallStep(int stepNum,bool asDebug){

		// Steps above 0 get the glasses item back after an init has emptied the inventory; step 0
		// does not. For example, stepNum 2 adds the item and then runs case 2, stepNum 7 adds the
		// item and returns, and stepNum -1 does nothing at all.
		if(stepNum>0){RealWorld.Inventory.InventoryManager.AddItem("glassesJeremy"); }

		switch(stepNum)
		{
		// This branch is written first but matched last: C# tries the numbered cases, and any
		// other stepNum returns here without touching the scene.
		default:return;

//INITIALES >> backup for replays

		case 0: //start

			// Cases 0 and 1 both open with the same elevator and FermerSc calls, so either entry
			// leaves the elevator and supercomputer in the same state before the player is moved.
			Elevator3D.Instance.SetDirectAt(2,false);
			SupercalculateurLocManager.instance.FermerSc(true);
			// Only case 0 adds an objective.
			GameObjectiveREF.AddNew(GameObjective.ObtenirlupperdeJeremie,true,BubbleT.NONE,false);
			// The music starts from its beginning (MusicStartOption.zero), not at a random time.
			BanqueSonore.PlaySafeMusic(MusicTrack.frontier,true,BanqueSonore.MusicStartOption.zero);
			// The player is moved last in this case, after the elevator, supercomputer, objective
			// and music are set, with a white fade and an empty third argument.
			RealPlayerParametersV2.instance.TeleportTo(LocationProperty.LOC_CODEREACTION_KANRABUDSON,FadeType.White,"");
			// Case 0 is the only case in this method that turns the blur post-process on.
			CameraBrain.instance.DisplayPP_Blur(true);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(2,false);
			SupercalculateurLocManager.instance.FermerSc(true);
			// Places the player on the inside object of the scanner at index 2; Scanner.liste must
			// hold at least three entries or this line throws.
			TeleportManager.TeleportToObject(Scanner.liste[2].scanographe.inside.gameObject,FadeType.None,false,CableType.classic);

			break;
		case 2: //du debut
			// Starts the safe music from zero before its AudioSource is rescheduled on the next
			// line.
			BanqueSonore.PlaySafeMusic(MusicTrack.workingTimeMarchine,true,BanqueSonore.MusicStartOption.zero);
			// Unity's PlayDelayed takes seconds, so the safe-music source plays 6 seconds from
			// now. ScannerDalrenorCutscene ends with the same track and the same 6-second delay.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(6);

			// Removes six cinematic triggers by name before the player is moved.
			CinematicTrigger.Remove("AtLast");
			CinematicTrigger.Remove("Dalrenor_End");
			CinematicTrigger.Remove("OfferEndDemo");
			CinematicTrigger.Remove("SortieScanner");
			CinematicTrigger.Remove("AppearScanner");
			CinematicTrigger.Remove("CrouchTuto");

			// One objective link is removed by name as well.
			ObjectiveLink.Remove("OL_fuseHolder");

			// The elevator is set to index 3 and its door opened before the teleport, so the
			// player arrives with the elevator already in place.
			Elevator3D.Instance.SetDirectAt(3,false);
			Elevator3D.Instance.TryOpenDoor(false);
			// Uses a dark fade, where case 0 uses a white one.
			RealPlayerParametersV2.instance.TeleportTo(LocationProperty.LOC_foreshadowings,FadeType.Dark,"");
			break;

		case 3:
			// Case 3 does no setup of its own: it only asks TeleportManager for a move to another
			// location, with no teleport sound, a white fade and a white cable.
			TeleportManager.RequestTeleport(LocationProperty.LOC_necroposis_data,TeleportSound.none,FadeType.White,"",CableType.white);

		break;
		}
	}

	/// <summary>
	/// Same four checkpoints and the same default return as CallStep, with other elevator indexes
	/// (5, 4, then 0), music, triggers and locations. The threshold for the item is stepNum &gt; 0,
	/// as in CallStep.
	/// </summary>
	public static void CallStepAlt1(int stepNum,bool asDebug){

		if(stepNum>0){RealWorld.Inventory.InventoryManager.AddItem("");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			Elevator3D.Instance.SetDirectAt(5,true);
			SupercalculateurLocManager.instance.FermerSc(false);
			GameObjectiveREF.__BB_OBFUSCATOR_15(GameObjective.ZoneManipulee,false,BubbleT.NONE, true);
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.menuscene,false,BanqueSonore.MusicStartOption.zero);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_21(LocationProperty.LOC_jeremie_scanographe52_r,FadeType.EyeCatch_YumiS3,"modifvoix");
			CameraBrain.instance.__BB_OBFUSCATOR_131(true);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(4,true);
			SupercalculateurLocManager.instance.FermerSc(false);
			// Uses scanner index 5, so Scanner.liste needs at least six entries here.
			TeleportManager.__BB_OBFUSCATOR_33(Scanner.liste[5].scanographe.inside.gameObject,FadeType.None,false,CableType.none);

			break;
		case 2: //du debut
			BanqueSonore.PlaySafeMusic(MusicTrack.none,true,BanqueSonore.MusicStartOption.zero);
			// 434 seconds of delay, which is 7 minutes 14 seconds before the safe-music source
			// plays.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(434);
			CinematicTrigger.Remove("obj_none");
			CinematicTrigger.__BB_OBFUSCATOR_4("transBarreAlphaInOut");
			CinematicTrigger.__BB_OBFUSCATOR_4("");
			CinematicTrigger.__BB_OBFUSCATOR_48("red");
			CinematicTrigger.__BB_OBFUSCATOR_105("_content");
			CinematicTrigger.Remove("clé");

			ObjectiveLink.__BB_OBFUSCATOR_2("skidModuleRepaired");

			Elevator3D.Instance.SetDirectAt(0,true);
			Elevator3D.Instance.TryOpenDoor(true);
			RealPlayerParametersV2.instance.TeleportTo(LocationProperty.LOC_jeremie_scanographe23_r,FadeType.None,"sentenceTranslation_");

			break;
		case 3:
			TeleportManager.__BB_OBFUSCATOR_15(LocationProperty.LOC_jeremie_portique2,TeleportSound.none,FadeType.White," | charCount=",CableType.blue);

		break;
		}
	}

	/// <summary>
	/// The item is given only from step 2 onward, so a replay of step 1 adds nothing to the emptied
	/// inventory.
	/// </summary>
	public static void CallStepAlt2(int stepNum,bool asDebug){

		// With stepNum > 1, steps 0 and 1 add nothing, while steps 2 and 3, and any larger number,
		// add the item.
		if(stepNum>1){RealWorld.Inventory.InventoryManager.AddItem("Awake");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			Elevator3D.Instance.SetDirectAt(0,true);
			SupercalculateurLocManager.instance.FermerSc(true);
			GameObjectiveREF.__BB_OBFUSCATOR_23(GameObjective.RenvoyerJeremie,true,BubbleT.ATTENTION,false);
			BanqueSonore.PlaySafeMusic(MusicTrack.none,false,BanqueSonore.MusicStartOption.zero);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_17(LocationProperty.LOC_jeremie_scanographe41_r,FadeType.EyeCatch_Player,"- call ENERGIE NEEDER");
			CameraBrain.instance.DisplayPP_Blur(true);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(1,true);
			SupercalculateurLocManager.instance.FermerSc(true);
			// Scanner index 8 needs at least nine entries in Scanner.liste.
			TeleportManager.__BB_OBFUSCATOR_1(Scanner.liste[8].scanographe.inside.gameObject,FadeType.Dark,true,CableType.classic);

			break;
		case 2: //du debut
			BanqueSonore.PlaySafeMusic(MusicTrack.neuralCorridor,true,BanqueSonore.MusicStartOption.zero);
			// 1131 seconds of delay, which is 18 minutes 51 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(1131);
			CinematicTrigger.__BB_OBFUSCATOR_105(">>>>>>>>>STAY ON LYOKO (in lost navskid)");
			CinematicTrigger.__BB_OBFUSCATOR_101("gatherTeam");
			CinematicTrigger.__BB_OBFUSCATOR_33("load started: LoadingScene");
			CinematicTrigger.__BB_OBFUSCATOR_36("");
			CinematicTrigger.__BB_OBFUSCATOR_5("memoryWindowAppear");
			CinematicTrigger.__BB_OBFUSCATOR_36("carthage");

			ObjectiveLink.__BB_OBFUSCATOR_3("] ");

			// Step 2 moves the elevator to index 8, the same index that case 1 of CallStepAlt4
			// uses.
			Elevator3D.Instance.SetDirectAt(8,true);
			Elevator3D.Instance.TryOpenDoor(false);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_12(LocationProperty.LOC_jeremie_console4_r,FadeType.Dark,"[PROGRAM]");
			break;
		case 3:
			TeleportManager.__BB_OBFUSCATOR_15(LocationProperty.LOC_jeremie_portique,TeleportSound.none,FadeType.White,"gardien",CableType.blue);

		break;
		}
	}

	/// <summary>
	/// The item threshold is stepNum &gt; 1, as in CallStepAlt2; start and step 1 use elevator
	/// indexes 5 and 7 and leave FermerSc at false.
	/// </summary>
	public static void CallStepAlt3(int stepNum,bool asDebug){

		if(stepNum>1){RealWorld.Inventory.InventoryManager.AddItem("Fireworks");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			Elevator3D.Instance.SetDirectAt(5,true);
			SupercalculateurLocManager.instance.FermerSc(false);
			GameObjectiveREF.AddNew(GameObjective.EndOfSantaBarbara_codeReactionResolution,true,BubbleT.NONE,false);
			// Uses MusicStartOption.randomTime here, where CallStep starts its music at zero.
			BanqueSonore.PlaySafeMusic(MusicTrack.none,false,BanqueSonore.MusicStartOption.randomTime);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_21(LocationProperty.LOC_jeremie_scanographe51_r,FadeType.EyeCatch_jeremie,"evirt");
			CameraBrain.instance.__BB_OBFUSCATOR_131(true);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(7,true);
			SupercalculateurLocManager.instance.FermerSc(false);
			// Scanner index 5, so Scanner.liste needs at least six entries.
			TeleportManager.__BB_OBFUSCATOR_56(Scanner.liste[5].scanographe.inside.gameObject,FadeType.Dark,false,CableType.none);

			break;
		case 2: //du debut
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.factorycool,false,BanqueSonore.MusicStartOption.randomTime);
			// 254 seconds of delay, which is 4 minutes 14 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(254);
			CinematicTrigger.__BB_OBFUSCATOR_2("");
			CinematicTrigger.__BB_OBFUSCATOR_4("");
			CinematicTrigger.__BB_OBFUSCATOR_4("$presetDefault");
			CinematicTrigger.__BB_OBFUSCATOR_32("AUTO FadeIn - No Contextual");
			CinematicTrigger.__BB_OBFUSCATOR_100("loaded LG REF LIFES : ");
			CinematicTrigger.__BB_OBFUSCATOR_66("XR.FramePresentCount");

			ObjectiveLink.__BB_OBFUSCATOR_2(" ");

			Elevator3D.Instance.SetDirectAt(0,true);
			Elevator3D.Instance.TryOpenDoor(true);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_17(LocationProperty.LOC_jeremie_main,FadeType.None,"noparse");
			break;
		case 3:
			// Case 3 pairs an EyeCatch_jeremie fade with CableType.none.
			TeleportManager.__BB_OBFUSCATOR_34(LocationProperty.LOC_jeremie_portique2,TeleportSound.none,FadeType.EyeCatch_jeremie,"noTowerSelected",CableType.none);
		break;
		}
	}

	/// <summary>
	/// The item threshold is stepNum &gt; 0. The start case adds its objective with false, an
	/// attention bubble and true, and case 3 is one of the teleports that use the shimmer sound.
	/// </summary>
	public static void CallStepAlt4(int stepNum,bool asDebug){

		if(stepNum>0){RealWorld.Inventory.InventoryManager.AddItem("pod_navskidP");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			// Start and step 1 both use elevator index 8 but differ in the FermerSc flag, false
			// and then true.
			Elevator3D.Instance.SetDirectAt(8,false);
			SupercalculateurLocManager.instance.FermerSc(false);
			GameObjectiveREF.AddNew(GameObjective.AudreyRevoitJeremieDalrenorMarché,false,BubbleT.ATTENTION,true);
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.introscene,true,BanqueSonore.MusicStartOption.zero);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_17(LocationProperty.LOC_jeremie_scanographe62_r,FadeType.White," objectif: ");
			CameraBrain.instance.__BB_OBFUSCATOR_9(false);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(8,false);
			SupercalculateurLocManager.instance.FermerSc(true);
			// Scanner index 3, so Scanner.liste needs at least four entries.
			TeleportManager.__BB_OBFUSCATOR_95(Scanner.liste[3].scanographe.inside.gameObject,FadeType.None,false,CableType.classic);

			break;
		case 2: //du debut
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.introscene,true,BanqueSonore.MusicStartOption.randomTime);
			// 818 seconds of delay, which is 13 minutes 38 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(818);
			CinematicTrigger.__BB_OBFUSCATOR_36(")");
			CinematicTrigger.__BB_OBFUSCATOR_48("Physics.UpdateBodies");
			CinematicTrigger.__BB_OBFUSCATOR_33("Triggers");
			CinematicTrigger.__BB_OBFUSCATOR_13("visuelVmap_Destroy");
			CinematicTrigger.__BB_OBFUSCATOR_32("locked");
			CinematicTrigger.__BB_OBFUSCATOR_48("_");

			ObjectiveLink.__BB_OBFUSCATOR_2("vehicule non reconnu pour detranslation");

			Elevator3D.Instance.SetDirectAt(2,false);
			Elevator3D.Instance.TryOpenDoor(true);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_12(LocationProperty.LOC_jeremie_console6_r,FadeType.None,"\n#[W1]TESTING DATA*****************");
			break;
		case 3:
			// Shimmer sound with a WhiteToBlack fade and a white cable.
			TeleportManager.__BB_OBFUSCATOR_5(LocationProperty.LOC_jeremie_hall4_r,TeleportSound.shimmer,FadeType.WhiteToBlack,"OnWhiteScreen_4",CableType.white);

		break;
		}
	}

	/// <summary>
	/// The item threshold is stepNum &gt; 0. The elevator goes to index 1 at the start, 0 for step
	/// 1 and 7 for step 2, with FermerSc false in both early cases.
	/// </summary>
	public static void CallStepAlt5(int stepNum,bool asDebug){

		if(stepNum>0){RealWorld.Inventory.InventoryManager.AddItem(" \t\n\r\u0008\u000C");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			Elevator3D.Instance.SetDirectAt(1,false);
			SupercalculateurLocManager.instance.FermerSc(false);
			GameObjectiveREF.__BB_OBFUSCATOR_23(GameObjective.TrouverAudre,true,BubbleT.NONE, true);
			BanqueSonore.PlaySafeMusic(MusicTrack.frontier,false,BanqueSonore.MusicStartOption.zero);
			RealPlayerParametersV2.instance.TeleportTo(LocationProperty.LOC_jeremie_scanographe22_r,FadeType.EyeCatch_UlrichS3,"Engine.WaitForTargetFPSInMilliseconds");
			CameraBrain.instance.__BB_OBFUSCATOR_75(false);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(0,false);
			SupercalculateurLocManager.instance.FermerSc(false);
			// Scanner index 3, so Scanner.liste needs at least four entries.
			TeleportManager.__BB_OBFUSCATOR_56(Scanner.liste[3].scanographe.inside.gameObject,FadeType.Dark,true,CableType.classic);

			break;
		case 2: //du debut
			BanqueSonore.PlaySafeMusic(MusicTrack.neuralCorridor,true,BanqueSonore.MusicStartOption.zero);
			// 1651 seconds of delay, which is 27 minutes 31 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(1651);
			CinematicTrigger.__BB_OBFUSCATOR_32("Physics2D.FixedUpdateInMilliseconds");
			CinematicTrigger.__BB_OBFUSCATOR_98(" for researchSubject ");
			CinematicTrigger.__BB_OBFUSCATOR_100("exe");
			CinematicTrigger.__BB_OBFUSCATOR_4("_FresnelColor");
			CinematicTrigger.__BB_OBFUSCATOR_101("-");
			CinematicTrigger.__BB_OBFUSCATOR_66("");

			ObjectiveLink.Remove("\n\n");

			Elevator3D.Instance.SetDirectAt(7,false);
			Elevator3D.Instance.TryOpenDoor(true);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_21(LocationProperty.LOC_jeremie_console1_r,FadeType.None,"researchXCompleted");
			break;
		case 3:
			TeleportManager.__BB_OBFUSCATOR_5(LocationProperty.LOC_jeremie_hall1_r,TeleportSound.none,FadeType.Dark,"_FadeCharacter",CableType.classic);

		break;
		}
	}

	/// <summary>
	/// The item threshold is stepNum &gt; 1. The start case uses elevator index 6, and step 2 ends
	/// at the LOC_jeremie_console2_r location.
	/// </summary>
	public static void CallStepAlt6(int stepNum,bool asDebug){

		if(stepNum>1){RealWorld.Inventory.InventoryManager.AddItem("waterhen");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			Elevator3D.Instance.SetDirectAt(6,false);
			SupercalculateurLocManager.instance.FermerSc(false);
			GameObjectiveREF.__BB_OBFUSCATOR_15(GameObjective.BlockScan4 ,false,BubbleT.NONE, true);
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.introscene,false,BanqueSonore.MusicStartOption.zero);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_12(LocationProperty.LOC_jeremie_scanographe61_r,FadeType.None,"connected");
			CameraBrain.instance.__BB_OBFUSCATOR_75(true);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(7,true);
			SupercalculateurLocManager.instance.FermerSc(true);
			// Scanner index 0 is the first entry, so one entry in Scanner.liste is enough for this
			// case.
			TeleportManager.__BB_OBFUSCATOR_11(Scanner.liste[0].scanographe.inside.gameObject,FadeType.Dark,true,CableType.classic);

			break;
		case 2: //du debut
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.factorycool,false,BanqueSonore.MusicStartOption.randomTime);
			// 238 seconds of delay, which is 3 minutes 58 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(238);
			CinematicTrigger.__BB_OBFUSCATOR_66("ResultsScene");
			CinematicTrigger.__BB_OBFUSCATOR_2("cd_blank");
			CinematicTrigger.__BB_OBFUSCATOR_2("missingCoVirtualShell");
			CinematicTrigger.Remove("blackbird");
			CinematicTrigger.__BB_OBFUSCATOR_2("C");
			CinematicTrigger.__BB_OBFUSCATOR_32("pod_navskidP");

			ObjectiveLink.__BB_OBFUSCATOR_2("transfimpo");

			Elevator3D.Instance.SetDirectAt(7,false);
			Elevator3D.Instance.TryOpenDoor(false);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_17(LocationProperty.LOC_jeremie_console2_r,FadeType.None,"ok");
			break;
		case 3:
			// Case 3 sends the player to LOC_pushmu_pc_r with an eye-catch fade and a blue cable.
			TeleportManager.__BB_OBFUSCATOR_80(LocationProperty.LOC_pushmu_pc_r,TeleportSound.none,FadeType.EyeCatch_jeremie,"#FF9E7A",CableType.blue);

		break;
		}
	}

	/// <summary>
	/// The item threshold is stepNum &gt; 1. Start and step 1 both pass true to FermerSc, with
	/// elevator indexes 8 and 6.
	/// </summary>
	public static void CallStepAlt7(int stepNum,bool asDebug){

		if(stepNum>1){RealWorld.Inventory.InventoryManager.AddItem("FADEIN ");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			Elevator3D.Instance.SetDirectAt(8,true);
			SupercalculateurLocManager.instance.FermerSc(true);
			GameObjectiveREF.AddNew(GameObjective.ResumeSC,false,BubbleT.NONE, true);
			BanqueSonore.PlaySafeMusic(MusicTrack.OLD,false,BanqueSonore.MusicStartOption.randomTime);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_12(LocationProperty.LOC_jeremie_mainV2,FadeType.White,"saveStory");
			CameraBrain.instance.__BB_OBFUSCATOR_9(true);

			break;
		case 1: //du debut
			Elevator3D.Instance.SetDirectAt(6,true);
			SupercalculateurLocManager.instance.FermerSc(true);
			// Scanner index 5, so Scanner.liste needs at least six entries.
			TeleportManager.__BB_OBFUSCATOR_1(Scanner.liste[5].scanographe.inside.gameObject,FadeType.None,false,CableType.classic);

			break;
		case 2: //du debut
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.battleBase,false,BanqueSonore.MusicStartOption.zero);
			// 1442 seconds of delay, which is 24 minutes 2 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(1442);
			CinematicTrigger.__BB_OBFUSCATOR_2("(raz) vidageScanner ");
			CinematicTrigger.Remove("onEndDisappear");
			CinematicTrigger.__BB_OBFUSCATOR_36(" isTransf");
			CinematicTrigger.__BB_OBFUSCATOR_4("towerPod_");
			CinematicTrigger.__BB_OBFUSCATOR_36("_DissolveAmount");
			CinematicTrigger.__BB_OBFUSCATOR_105("NOTFOUND");

			ObjectiveLink.__BB_OBFUSCATOR_3("END");

			Elevator3D.Instance.SetDirectAt(7,false);
			Elevator3D.Instance.TryOpenDoor(true);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_21(LocationProperty.LOC_jeremie_console11_r,FadeType.Dark,"noddy");
			break;
		case 3:
			// Case 3 uses CableType.charC with a WhiteToBlack fade.
			TeleportManager.__BB_OBFUSCATOR_15(LocationProperty.LOC_jeremie_portique,TeleportSound.none,FadeType.WhiteToBlack,"",CableType.charC);

		break;
		}
	}

	/// <summary>
	/// The item threshold is stepNum &gt; 1. The start case fades with BlueToDarkBlue, and the
	/// objective it adds is DesactiverXana.
	/// </summary>
	public static void CallStepAlt8(int stepNum,bool asDebug){

		if(stepNum>1){RealWorld.Inventory.InventoryManager.AddItem("gestion du xanatifié");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			Elevator3D.Instance.SetDirectAt(8,false);
			SupercalculateurLocManager.instance.FermerSc(false);
			GameObjectiveREF.AddNew(GameObjective.DesactiverXana,true,BubbleT.NONE,true);
			BanqueSonore.PlaySafeMusic(MusicTrack.OLD,false,BanqueSonore.MusicStartOption.zero);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_12(LocationProperty.LOC_jeremie_scanographe81_r,FadeType.BlueToDarkBlue,"");
			CameraBrain.instance.__BB_OBFUSCATOR_131(false);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(8,false);
			SupercalculateurLocManager.instance.FermerSc(true);
			// Scanner index 2, so Scanner.liste needs at least three entries.
			TeleportManager.__BB_OBFUSCATOR_56(Scanner.liste[2].scanographe.inside.gameObject,FadeType.Dark,true,CableType.none);

			break;
		case 2: //du debut
			BanqueSonore.PlaySafeMusic(MusicTrack.menuscene,true,BanqueSonore.MusicStartOption.zero);
			// 624 seconds of delay, which is 10 minutes 24 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(624);
			CinematicTrigger.__BB_OBFUSCATOR_33("common");
			CinematicTrigger.Remove("setCodeBlockX_AT_NUM");
			CinematicTrigger.__BB_OBFUSCATOR_23("skua");
			CinematicTrigger.Remove("sps_jeremieFiles_odd");
			CinematicTrigger.__BB_OBFUSCATOR_98("INITIATE SOURCECODE\n");
			CinematicTrigger.__BB_OBFUSCATOR_48("xana fully disabled");

			ObjectiveLink.Remove("xanaKnockedOut");

			Elevator3D.Instance.SetDirectAt(7,false);
			Elevator3D.Instance.TryOpenDoor(true);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_21(LocationProperty.LOC_jeremie_console9_r,FadeType.Dark,"scanV");
			break;
		case 3:
			// Case 3 uses a red cable and the EyeCatch_Player fade.
			TeleportManager.__BB_OBFUSCATOR_24(LocationProperty.LOC_jeremie_hall2_r,TeleportSound.none,FadeType.EyeCatch_Player,"LOC_CorridorNeural",CableType.red);

		break;
		}
	}

	/// <summary>
	/// The item threshold is stepNum &gt; 0. The elevator goes to index 8 at the start, 5 for step
	/// 1 and 0 for step 2.
	/// </summary>
	public static void CallStepAlt9(int stepNum,bool asDebug){

		if(stepNum>0){RealWorld.Inventory.InventoryManager.AddItem("elevator2D_locking");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			Elevator3D.Instance.SetDirectAt(8,true);
			SupercalculateurLocManager.instance.FermerSc(false);
			GameObjectiveREF.__BB_OBFUSCATOR_23(GameObjective.RevoirScanner,true,BubbleT.NONE, false);
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.factorycool,false,BanqueSonore.MusicStartOption.randomTime);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_17(LocationProperty.LOC_jeremie_scanographe12_r,FadeType.White," | weather= ");
			CameraBrain.instance.__BB_OBFUSCATOR_75(true);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(5,true);
			SupercalculateurLocManager.instance.FermerSc(false);
			// Scanner index 7, so Scanner.liste needs at least eight entries.
			TeleportManager.__BB_OBFUSCATOR_63(Scanner.liste[7].scanographe.inside.gameObject,FadeType.Dark,false,CableType.none);

			break;
		case 2: //du debut
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.neuralCorridor,true,BanqueSonore.MusicStartOption.randomTime);
			// 740 seconds of delay, which is 12 minutes 20 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(740);
			CinematicTrigger.__BB_OBFUSCATOR_101("LocEnd Part3 ");
			CinematicTrigger.__BB_OBFUSCATOR_33("MainCameraPosition");
			CinematicTrigger.__BB_OBFUSCATOR_48("pause");
			CinematicTrigger.__BB_OBFUSCATOR_33("Triggers");
			CinematicTrigger.__BB_OBFUSCATOR_23("destructionUnavailableForceField");
			CinematicTrigger.__BB_OBFUSCATOR_32("");

			ObjectiveLink.Remove("-");

			Elevator3D.Instance.SetDirectAt(0,false);
			Elevator3D.Instance.TryOpenDoor(false);
			RealPlayerParametersV2.instance.TeleportTo(LocationProperty.LOC_jeremie_scanographe21_r,FadeType.None,"clone");
			break;
		case 3:
			// Case 3 targets LocationProperty.jeremiemoveSON with the shimmer sound and
			// CableType.charC.
			TeleportManager.__BB_OBFUSCATOR_15(LocationProperty.jeremiemoveSON,TeleportSound.shimmer,FadeType.Dark,"$",CableType.charC);

		break;
		}
	}

	/// <summary>
	/// The item threshold is stepNum &gt; 0. The start case turns the blur on, and the elevator
	/// goes through indexes 1, 4 and 5.
	/// </summary>
	public static void CallStepAlt10(int stepNum,bool asDebug){

		if(stepNum>0){RealWorld.Inventory.InventoryManager.AddItem("Unlock Holovis: ");}

		switch(stepNum)
		{
		default:return;

		case 0: //start

			Elevator3D.Instance.SetDirectAt(1,true);
			SupercalculateurLocManager.instance.FermerSc(true);
			GameObjectiveREF.__BB_OBFUSCATOR_15(GameObjective.ConnecterAntenne,true,BubbleT.ATTENTION,false);
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.neuralCorridor,true,BanqueSonore.MusicStartOption.zero);
			RealPlayerParametersV2.instance.TeleportTo(LocationProperty.LOC_jeremie_scanographe42_r,FadeType.EyeCatch_UlrichS3,"tskidbladnir");
			CameraBrain.instance.DisplayPP_Blur(true);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(4,true);
			SupercalculateurLocManager.instance.FermerSc(false);
			// Scanner index 2, so Scanner.liste needs at least three entries.
			TeleportManager.__BB_OBFUSCATOR_54(Scanner.liste[2].scanographe.inside.gameObject,FadeType.None,false,CableType.none);

			break;
		case 2: //du debut
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.introscene,true,BanqueSonore.MusicStartOption.zero);
			// 344 seconds of delay, which is 5 minutes 44 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(344);
			CinematicTrigger.__BB_OBFUSCATOR_2("sector");
			CinematicTrigger.__BB_OBFUSCATOR_105("aracari");
			CinematicTrigger.__BB_OBFUSCATOR_36("3");
			CinematicTrigger.Remove("connectLpAntenna_Ulrich");
			CinematicTrigger.__BB_OBFUSCATOR_66("playbackCall= ");
			CinematicTrigger.__BB_OBFUSCATOR_101("");

			ObjectiveLink.Remove("ok");

			Elevator3D.Instance.SetDirectAt(5,true);
			Elevator3D.Instance.TryOpenDoor(false);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_17(LocationProperty.LOC_jeremie_console8_r,FadeType.None,"controlRight");
			break;
		case 3:
			// Shimmer sound with a dark fade and a green cable.
			TeleportManager.__BB_OBFUSCATOR_74(LocationProperty.LOC_jeremie_hall3_r,TeleportSound.shimmer,FadeType.Dark,"xanaIsAboutToAttack",CableType.green);

		break;
		}
	}

	/// <summary>
	/// The item threshold is stepNum &gt; 0. Start and step 1 both pass true to FermerSc, with
	/// elevator indexes 3 and 4.
	/// </summary>
	public static void CallStepAlt11(int stepNum,bool asDebug){

		if(stepNum>0){RealWorld.Inventory.InventoryManager.AddItem("scstatus");}

		switch(stepNum)
		{
		default:return;

		case 0: //start
			Elevator3D.Instance.SetDirectAt(3,false);
			SupercalculateurLocManager.instance.FermerSc(true);
			GameObjectiveREF.AddNew(GameObjective.OuvrirLaPorteDuCul,false,BubbleT.NONE, false);
			BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.none,true,BanqueSonore.MusicStartOption.randomTime);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_17(LocationProperty.LOC_jeremie_scanographe32_r,FadeType.EyeCatch_Player,"VolumeMusicGroup_Contextual");
			CameraBrain.instance.__BB_OBFUSCATOR_87(true);

			break;
		case 1: //du debut

			Elevator3D.Instance.SetDirectAt(4,false);
			SupercalculateurLocManager.instance.FermerSc(true);
			// Scanner index 2, so Scanner.liste needs at least three entries.
			TeleportManager.__BB_OBFUSCATOR_78(Scanner.liste[2].scanographe.inside.gameObject,FadeType.None,true,CableType.none);

			break;
		case 2: //du debut
			BanqueSonore.PlaySafeMusic(MusicTrack.neuralCorridor,true,BanqueSonore.MusicStartOption.zero);
			// 1170 seconds of delay, which is 19 minutes 30 seconds.
			BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(1170);
			CinematicTrigger.__BB_OBFUSCATOR_13("kankrelat");
			CinematicTrigger.__BB_OBFUSCATOR_48("<line-indent=29>fragmentavatar</line-indent>\n");
			CinematicTrigger.__BB_OBFUSCATOR_101(": ");
			CinematicTrigger.__BB_OBFUSCATOR_36(") et divisés par DEF =  ");
			CinematicTrigger.__BB_OBFUSCATOR_33("Animal");
			CinematicTrigger.__BB_OBFUSCATOR_32("Physics.ProcessingInMilliseconds");

			ObjectiveLink.__BB_OBFUSCATOR_2("lineBeingEdited");

			Elevator3D.Instance.SetDirectAt(3,true);
			Elevator3D.Instance.TryOpenDoor(false);
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_12(LocationProperty.LOC_jeremie_scanographe31_r,FadeType.None,"");
			break;
		case 3:
			// Case 3 targets LOC_jeremie_memory with a BlueToDarkBlue fade and a white cable.
			TeleportManager.__BB_OBFUSCATOR_34(LocationProperty.LOC_jeremie_memory,TeleportSound.none,FadeType.BlueToDarkBlue,"",CableType.white);

		break;
		}
	}

	#endregion

	#region Cut-scenes

	/// <summary>
	/// Closes the scanographes of the first three scanners, wires scanners 0 and 2 with the same
	/// Brancher arguments and calls DamageInstance(false) on the command box of scanner 1. It then
	/// plays the interior-transfer sound and restarts the music. Scanner.liste needs at least three
	/// entries.
	/// </summary>
	public static void ScannerDalrenorCutscene(){
		Scanner.liste[0].scanographe.Close(true);
		Scanner.liste[1].scanographe.Close(true);
		Scanner.liste[2].scanographe.Close(true);
		Scanner.liste[0].Brancher(false,true,true);
		Scanner.liste[1].scanographe.commandBox.DamageInstance(false);
		Scanner.liste[2].Brancher(false,true,true);

		// The transfer sound goes to sourceWholeGame through PlayOneShot. That is a different
		// AudioSource from sourceMusic_Safe, so the music calls that follow do not cut it off.
		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.workingTimeMarchine,true,BanqueSonore.MusicStartOption.zero);
		// Same track and 6-second delay as case 2 of CallStep, so arriving by this cut-scene or by
		// a replay of that step gives the same music timing.
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(6);
	}

	/// <summary>
	/// Acts on scanners 0, 1, 6 and 2, so Scanner.liste needs at least seven entries. The music
	/// waits 1328 seconds, or 22 minutes 8 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt1() {
		Scanner.liste[0].scanographe.Close(false);
		Scanner.liste[1].scanographe.Close(true);
		Scanner.liste[6].scanographe.__BB_OBFUSCATOR_7(false);

		Scanner.liste[0].__BB_OBFUSCATOR_15(true,true,false);
		Scanner.liste[1].scanographe.commandBox.DamageInstance(false);
		Scanner.liste[2].Brancher(false,false,false);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.factorycool,false,BanqueSonore.MusicStartOption.zero);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(1328);
	}

	/// <summary>
	/// Acts on scanners 0, 1, 7 and 2, so Scanner.liste needs at least eight entries. The music
	/// waits 767 seconds, or 12 minutes 47 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt2() {
		Scanner.liste[0].scanographe.Close(false);
		Scanner.liste[1].scanographe.__BB_OBFUSCATOR_8(true);
		Scanner.liste[7].scanographe.__BB_OBFUSCATOR_8(false);
		Scanner.liste[1].__BB_OBFUSCATOR_15(true,false,false);
		Scanner.liste[1].scanographe.commandBox.__BB_OBFUSCATOR_64(true);
		Scanner.liste[2].Brancher(false,true,true);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.frontier,false,BanqueSonore.MusicStartOption.randomTime);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(767);
	}

	/// <summary>
	/// Acts on scanners 1, 0, 4 and 7, so Scanner.liste needs at least eight entries. The music
	/// waits 1780 seconds, or 29 minutes 40 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt3(){
		Scanner.liste[1].scanographe.__BB_OBFUSCATOR_8(true);

		Scanner.liste[0].scanographe.__BB_OBFUSCATOR_8(false);

		Scanner.liste[4].scanographe.__BB_OBFUSCATOR_7(false);

		Scanner.liste[0].Brancher(true,true,true);

		Scanner.liste[1].scanographe.commandBox.__BB_OBFUSCATOR_112(false);

		Scanner.liste[7].__BB_OBFUSCATOR_11(false,false,true);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.OLD,true,BanqueSonore.MusicStartOption.zero);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(1780);

	}

	/// <summary>
	/// Acts on scanners 1, 0 and 4, so Scanner.liste needs at least five entries. The music waits
	/// 169 seconds, or 2 minutes 49 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt4(){
		Scanner.liste[1].scanographe.__BB_OBFUSCATOR_8(false);

		Scanner.liste[0].scanographe.__BB_OBFUSCATOR_7(true);

		Scanner.liste[4].scanographe.Close(false);

		Scanner.liste[1].Brancher(false,true,false);

		Scanner.liste[0].scanographe.commandBox.__BB_OBFUSCATOR_112(false);

		Scanner.liste[4].__BB_OBFUSCATOR_11(false,false,true);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.battleBase,true,BanqueSonore.MusicStartOption.zero);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(169);

	}

	/// <summary>
	/// Acts on scanners 1, 0 and 6, so Scanner.liste needs at least seven entries. The music waits
	/// 408 seconds, or 6 minutes 48 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt5(){
		Scanner.liste[1].scanographe.__BB_OBFUSCATOR_7(false);
		Scanner.liste[0].scanographe.__BB_OBFUSCATOR_8(true);
		Scanner.liste[6].scanographe.__BB_OBFUSCATOR_7(true);
		Scanner.liste[0].__BB_OBFUSCATOR_11(false,true,false);
		Scanner.liste[0].scanographe.commandBox.__BB_OBFUSCATOR_64(true);
		Scanner.liste[6].__BB_OBFUSCATOR_15(false,false,false);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.__BB_OBFUSCATOR_11(MusicTrack.workingTimeMarchine,true,BanqueSonore.MusicStartOption.zero);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(408);
	}

	/// <summary>
	/// Acts on scanners 0 and 6, so Scanner.liste needs at least seven entries. The music starts at
	/// a random time and waits 127 seconds, or 2 minutes 7 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt6(){

		Scanner.liste[0].scanographe.__BB_OBFUSCATOR_8(true);
		Scanner.liste[0].scanographe.Close(true);

		Scanner.liste[0].scanographe.__BB_OBFUSCATOR_8(true);
		Scanner.liste[0].__BB_OBFUSCATOR_11(false,true,false);
		Scanner.liste[0].scanographe.commandBox.__BB_OBFUSCATOR_112(false);
		Scanner.liste[6].__BB_OBFUSCATOR_11(false,false,true);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.factorycool,false,BanqueSonore.MusicStartOption.randomTime);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(127);

	}

	/// <summary>
	/// Acts only on scanners 0 and 1, so two entries in Scanner.liste are enough. The music waits
	/// 1751 seconds, or 29 minutes 11 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt7(){
		Scanner.liste[1].scanographe.Close(false);
		Scanner.liste[1].scanographe.Close(true);
		Scanner.liste[0].scanographe.Close(true);
		Scanner.liste[1].__BB_OBFUSCATOR_11(false,false,true);
		Scanner.liste[1].scanographe.commandBox.__BB_OBFUSCATOR_132(false);
		Scanner.liste[0].__BB_OBFUSCATOR_15(true,true,false);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.none,true,BanqueSonore.MusicStartOption.randomTime);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(1751);
	}

	/// <summary>
	/// Acts on scanners 1, 6 and 2, so Scanner.liste needs at least seven entries. The music waits
	/// 783 seconds, or 13 minutes 3 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt8(){
		Scanner.liste[1].scanographe.Close(true);
		Scanner.liste[1].scanographe.__BB_OBFUSCATOR_8(true);
		Scanner.liste[6].scanographe.Close(true);
		Scanner.liste[1].__BB_OBFUSCATOR_11(true,true,false);
		Scanner.liste[1].scanographe.commandBox.__BB_OBFUSCATOR_132(false);
		Scanner.liste[2].__BB_OBFUSCATOR_11(true,true,false);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.frontier,false,BanqueSonore.MusicStartOption.randomTime);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(783);
	}

	/// <summary>
	/// Acts on scanners 1, 0 and 4, so Scanner.liste needs at least five entries. The music waits
	/// 1063 seconds, or 17 minutes 43 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt9(){

		Scanner.liste[1].scanographe.Close(false);
		Scanner.liste[0].scanographe.Close(true);
		Scanner.liste[4].scanographe.__BB_OBFUSCATOR_7(true);
		Scanner.liste[0].__BB_OBFUSCATOR_15(true,false,false);
		Scanner.liste[0].scanographe.commandBox.__BB_OBFUSCATOR_132(true);
		Scanner.liste[4].__BB_OBFUSCATOR_11(false,true,true);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.workingTimeMarchine,true,BanqueSonore.MusicStartOption.randomTime);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(1063);
	}

	/// <summary>
	/// Acts on scanners 1, 5 and 2, so Scanner.liste needs at least six entries. The music waits
	/// 787 seconds, or 13 minutes 7 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt10(){
		Scanner.liste[1].scanographe.__BB_OBFUSCATOR_8(true);

		Scanner.liste[1].scanographe.__BB_OBFUSCATOR_8(true);
		Scanner.liste[5].scanographe.__BB_OBFUSCATOR_7(true);


		Scanner.liste[1].__BB_OBFUSCATOR_15(false,true,true);

		Scanner.liste[1].scanographe.commandBox.__BB_OBFUSCATOR_64(true);

		Scanner.liste[2].__BB_OBFUSCATOR_15(false,false,false);


		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.menuscene,true,BanqueSonore.MusicStartOption.randomTime);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(787);

	}

	/// <summary>
	/// Acts only on scanners 0 and 1, so two entries in Scanner.liste are enough. The music waits
	/// 1543 seconds, or 25 minutes 43 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt11(){
		Scanner.liste[1].scanographe.__BB_OBFUSCATOR_8(true);
		Scanner.liste[0].scanographe.Close(true);
		Scanner.liste[0].scanographe.__BB_OBFUSCATOR_8(true);
		Scanner.liste[1].__BB_OBFUSCATOR_15(false,true,true);
		Scanner.liste[0].scanographe.commandBox.__BB_OBFUSCATOR_132(false);
		Scanner.liste[0].__BB_OBFUSCATOR_15(true,true,true);

		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.battleBase,true,BanqueSonore.MusicStartOption.randomTime);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(1543);
	}

	/// <summary>
	/// Acts on scanners 0, 7 and 1, so Scanner.liste needs at least eight entries. The music waits
	/// 155 seconds, or 2 minutes 35 seconds.
	/// </summary>
	public static void ScannerCutsceneAlt12(){

		Scanner.liste[0].scanographe.Close(false);

		Scanner.liste[0].scanographe.__BB_OBFUSCATOR_8(true);
		Scanner.liste[7].scanographe.__BB_OBFUSCATOR_8(true);

		Scanner.liste[1].__BB_OBFUSCATOR_11(false,false,false);

		Scanner.liste[0].scanographe.commandBox.__BB_OBFUSCATOR_112(false);
		Scanner.liste[1].__BB_OBFUSCATOR_15(true,false,true);


		BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.scannerInteriorTransfer);
		BanqueSonore.PlaySafeMusic(MusicTrack.none,true,BanqueSonore.MusicStartOption.zero);
		BanqueSonore.instance.sourceMusic_Safe.PlayDelayed(155);
	}

	#endregion

    /// <summary>
    /// Hides the room loading screen by fading its CanvasGroup alpha to 0 and then deactivating its
    /// GameObject. In the editor the fade waits 0.1 s and lasts 0.1 s, so the screen is gone about
    /// 0.2 s after the call; in a built player it waits 3 s and lasts 0.2 s, so it is gone after
    /// about 3.2 s.
    /// </summary>
    private static void DalrenorRoomInitEnd()
    {
        // Without a SystemWorldCanvas instance the method does nothing: no tween is created and
        // the loading screen stays as it is.
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                // DOFade returns a TweenerCore<float, float, FloatOptions>. SetDelay is called
                // with that type so the chain keeps the tweener, and OnComplete can then be
                // attached to it.
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 0f, 0.1f).SetDelay<TweenerCore<float, float, FloatOptions>>(0.1f).OnComplete(delegate
                {
                    // Deactivating only in OnComplete lets the fade play out first. The callback
                    // reads SystemWorldCanvas.instance again when it fires, rather than keeping
                    // the instance checked above.
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                // Returning here keeps the tween meant for a built player from also starting in
                // the editor on the same CanvasGroup.
                return;
            }
            // Path for a built player: a 3 s delay gives the scene time before the 0.2 s fade
            // starts.
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 0f, 0.2f).SetDelay<TweenerCore<float, float, FloatOptions>>(3f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Same pattern as DalrenorRoomInitEnd with other numbers. In the editor the CanvasGroup is
    /// tweened toward 488 over 1717 s after a 179 s delay, finishing 1896 s after the call, and the
    /// screen is then activated. A built player tweens toward 58 over 803 s after 865 s, finishing
    /// at 1668 s, and also activates it.
    /// </summary>
    private static void FadeLoadingScreen1()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 488f, 1717f).SetDelay<TweenerCore<float, float, FloatOptions>>(179f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 58f, 803f).SetDelay<TweenerCore<float, float, FloatOptions>>(865f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 1137 over 967 s after 1308 s, ending at
    /// 2275 s. A built player goes toward 1757 over 1084 s after 1761 s, ending at 2845 s. Both
    /// paths activate the screen at the end.
    /// </summary>
    private static void FadeLoadingScreen2()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 1137f, 967f).SetDelay<TweenerCore<float, float, FloatOptions>>(1308f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 1757f, 1084f).SetDelay<TweenerCore<float, float, FloatOptions>>(1761f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 1109 over 1162 s after 419 s, ending at
    /// 1581 s and activating the screen. A built player goes toward 884 over 1498 s after 1346 s,
    /// ending at 2844 s and deactivating it, so the two paths leave the screen in opposite states.
    /// </summary>
    private static void FadeLoadingScreen3()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 1109f, 1162f).SetDelay<TweenerCore<float, float, FloatOptions>>(419f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
                });
                return;
            }
            // The OnComplete here passes false, while the editor branch above passes true.
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 884f, 1498f).SetDelay<TweenerCore<float, float, FloatOptions>>(1346f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 672 over 974 s after 407 s, ending at 1381
    /// s and deactivating the screen. A built player goes toward 694 over 1347 s after 1379 s,
    /// ending at 2726 s and activating it.
    /// </summary>
    private static void FadeLoadingScreen4()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 672f, 974f).SetDelay<TweenerCore<float, float, FloatOptions>>(407f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 694f, 1347f).SetDelay<TweenerCore<float, float, FloatOptions>>(1379f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 783 over 1222 s after 367 s, ending at
    /// 1589 s. A built player goes toward 283 over 512 s after 1758 s, ending at 2270 s. Both paths
    /// deactivate the screen at the end.
    /// </summary>
    private static void FadeLoadingScreen5()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 783f, 1222f).SetDelay<TweenerCore<float, float, FloatOptions>>(367f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 283f, 512f).SetDelay<TweenerCore<float, float, FloatOptions>>(1758f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 1499 over 1543 s after 507 s, ending at
    /// 2050 s. A built player goes toward 1343 over 907 s after 820 s, ending at 1727 s. Both paths
    /// deactivate the screen.
    /// </summary>
    private static void FadeLoadingScreen6()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 1499f, 1543f).SetDelay<TweenerCore<float, float, FloatOptions>>(507f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 1343f, 907f).SetDelay<TweenerCore<float, float, FloatOptions>>(820f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 644 over 1958 s after 549 s, ending at
    /// 2507 s. A built player goes toward 606 over 461 s after 1406 s, ending at 1867 s. Both paths
    /// activate the screen.
    /// </summary>
    private static void FadeLoadingScreen7()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 644f, 1958f).SetDelay<TweenerCore<float, float, FloatOptions>>(549f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 606f, 461f).SetDelay<TweenerCore<float, float, FloatOptions>>(1406f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 296 over 1031 s after 448 s, ending at
    /// 1479 s. A built player goes toward 1285 over 1475 s after 660 s, ending at 2135 s. Both
    /// paths deactivate the screen.
    /// </summary>
    private static void FadeLoadingScreen8()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 296f, 1031f).SetDelay<TweenerCore<float, float, FloatOptions>>(448f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 1285f, 1475f).SetDelay<TweenerCore<float, float, FloatOptions>>(660f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 967 over 1532 s after 278 s, ending at
    /// 1810 s and deactivating the screen. A built player goes toward 1682 over 1344 s after 1237
    /// s, ending at 2581 s and activating it.
    /// </summary>
    private static void FadeLoadingScreen9()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 967f, 1532f).SetDelay<TweenerCore<float, float, FloatOptions>>(278f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 1682f, 1344f).SetDelay<TweenerCore<float, float, FloatOptions>>(1237f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 1247 over 1062 s after 1439 s, ending at
    /// 2501 s and deactivating the screen. A built player goes toward 422 over 1464 s after 548 s,
    /// ending at 2012 s and activating it.
    /// </summary>
    private static void FadeLoadingScreen10()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 1247f, 1062f).SetDelay<TweenerCore<float, float, FloatOptions>>(1439f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 422f, 1464f).SetDelay<TweenerCore<float, float, FloatOptions>>(548f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 261 over 1169 s after 1510 s, ending at
    /// 2679 s and deactivating the screen. A built player goes toward 146 over 607 s after 549 s,
    /// ending at 1156 s and activating it.
    /// </summary>
    private static void FadeLoadingScreen11()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 261f, 1169f).SetDelay<TweenerCore<float, float, FloatOptions>>(1510f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 146f, 607f).SetDelay<TweenerCore<float, float, FloatOptions>>(549f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 344 over 424 s after 198 s, ending at 622
    /// s. A built player goes toward 886 over 1868 s after 1679 s, ending at 3547 s. Both paths
    /// deactivate the screen.
    /// </summary>
    private static void FadeLoadingScreen12()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 344f, 424f).SetDelay<TweenerCore<float, float, FloatOptions>>(198f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                return;
            }
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 886f, 1868f).SetDelay<TweenerCore<float, float, FloatOptions>>(1679f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Same pattern. In the editor the tween goes toward 1480 over 1991 s after 634 s, ending at
    /// 2625 s and deactivating the screen. A built player goes toward 443 over 1406 s after only 72
    /// s, ending at 1478 s and activating it.
    /// </summary>
    private static void FadeLoadingScreen13()
    {
        if (IFSCL.UI.SystemWorldCanvas.instance != null)
        {
            if (Application.isEditor)
            {
                DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 1480f, 1991f).SetDelay<TweenerCore<float, float, FloatOptions>>(634f).OnComplete(delegate
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                });
                return;
            }
            // The build path of this method has the shortest delay, 72 s, of all the build paths
            // among the loading-screen fades.
            DOTweenModuleUI.DOFade(IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>(), 443f, 1406f).SetDelay<TweenerCore<float, float, FloatOptions>>(72f).OnComplete(delegate
            {
                IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
            });
        }
    }
}
}
