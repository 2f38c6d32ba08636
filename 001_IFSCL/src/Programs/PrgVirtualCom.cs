/*
 * Runs a per-OS video-call window, with one instance each for the SC, LP and PC_J targets, that
 * shows Aelita through one shared VirtualCom3D view. The "vcom" or "virtualcom" console command
 * goes through ExecuteFromCMD, which checks game mode, installation and a chain of story and
 * character conditions, then either starts a hello call or toggles the open window.
 * ExecuteCall_Indiv stores the call type, and OnOpenFinished passes it to the 3D view once opening
 * completes. The shared view is shown when the first window opens and hidden when closing leaves
 * none open.
 */
using System.Runtime.CompilerServices;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs;

public class PrgVirtualCom : ProgramsF
{
	public FVirtualComPrefab graph;

	public CallType callType;

	/// <summary>
	/// Static, so shared by all three instances: any nonzero value replaces every requested call
	/// type in ExecuteCall_Indiv until Initialisation resets it to CallType.none.
	/// </summary>
	public static CallType nextForcedCall;

	public static bool IsAnyInstanceOpened()
	{
		return GetAByOS<PrgVirtualCom>(OSTarget.SC).IsOpen() || GetAByOS<PrgVirtualCom>(OSTarget.LP).IsOpen() || GetAByOS<PrgVirtualCom>(OSTarget.PC_J).IsOpen();
	}

	public override void OnCloseFinished()
	{
		graph.OnCloseFinished();
		// The 3D view is hidden only when no OS instance still reports open, so closing one OS's
		// call keeps another OS's call visible.
		if (!IsAnyInstanceOpened())
		{
			VirtualCom3D.Instance.Hide();
		}
		// Cleared so the next open does not reuse the old call type unless a new call sets one.
		callType = CallType.none;
		base.OnCloseFinished();
	}

	public override void OnOpenCall()
	{
		// Shown only when no instance is open yet, so a second OS opening does not show the view
		// again.
		if (!IsAnyInstanceOpened())
		{
			VirtualCom3D.Instance.Show();
		}
	}

	public override void Execution(bool _withErrorMessage = true, bool _direct = false)
	{
		base.Execution(_withErrorMessage);
	}

	public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0)
	{
		// Returns true whenever the command name matches, even if the call is refused afterwards.
		if (cutDebut == "vcom" || cutDebut == "virtualcom")
		{
			ExecuteFromCMD(cutValeur0, cmdValues);
			return true;
		}
		return false;
	}

	public static void SetNextForcedCall(CallType _nextForcedCall)
	{
		nextForcedCall = _nextForcedCall;
	}

	public static void ExecuteFromCMD(string cutValeur0, string[] cmdValues)
	{
		PrgVirtualCom aByOS = GetAByOS<PrgVirtualCom>(Pupitre.GetCurrentlyUsedOS());
		// Outside Story mode only the editor gets past this check; everyone else gets a popup and
		// nothing more.
		if (VarG.gameMode == GameMode.Story || Application.isEditor)
		{
			if (!aByOS.installed)
			{
				MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS());
				return;
			}
			// If OnCmd_MinMax handles the arguments, nothing else runs.
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return;
			}
		}
		else
		{
			PopupManager.DisplayFutureOnlyPopup(TypePopup.indispoOutsideStoryTemp);
			return;
		}
		if (GetAByOS<PrgVirtualCom>(Pupitre.GetCurrentlyUsedOS()).IsOpen() && StoryConstantList.GetREF(StoryConstantType.vcomCloseLocked).IsOn())
		{
			return;
		}
		// The conditions are tested in order and the first match wins; most print "noAnswerAelita"
		// and differ only in the thought bubble.
		if (!VarG.aelita.IsVirt() || VarG.aelita.GetGuide().IsUnconscious() || VarG.aelita.GetGuide().IsSupersmoked())
		{
			MSG.AffSentence("noAnswerAelita", Pupitre.GetCurrentlyUsedOS());
		}
		else if (StoryConstantList.GetREF(StoryConstantType.vcomTooLateSeeTomorrow).IsOn())
		{
			BubbleThoughtManager.Call(BubbleT.vcomTooLateSeeTomorrow);
			MSG.AffSentence("noAnswerAelita", Pupitre.GetCurrentlyUsedOS());
		}
		else if (!VarG.aelita.GetGuide().inTour)
		{
			BubbleThoughtManager.Call(BubbleT.missingUnlocksConsole);
			MSG.AffSentence("noAnswerAelita", Pupitre.GetCurrentlyUsedOS());
		}
		else if (VarG.aelita.controle != XanaControlStatus.TRANSFER || VarG.aelita.dnaProtocols.isRepairing || VarG.aelita.GetGuide().IsInTransition() || VarG.aelita.GetGuide().IsSupersmoked() || VarG.aelita.GetGuide().battleProfile.currentCombatScene != null)
		{
			BubbleThoughtManager.Call(BubbleT.vcomBugfix);
			MSG.AffSentence("noAnswerAelita", Pupitre.GetCurrentlyUsedOS());
		}
		else if (MissionManager.HasAlertsOtherThanLockdown_AndDevirt() || (PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
		{
			BubbleThoughtManager.Call(BubbleT.vcomBugfix);
			MSG.AffSentence("noAnswerAelita", Pupitre.GetCurrentlyUsedOS());
		}
		else if (VarG.otherData.averageEarthCostumeType == CostumeType.EarthS4)
		{
			// The EarthS4 costume only shows the default popup, with no message.
			PopupManager.DisplayFutureOnlyPopup();
		}
		else if (GetAByOS<PrgVirtualCom>(Pupitre.GetCurrentlyUsedOS()).IsOpen())
		{
			if (StoryConstantList.GetREF(StoryConstantType.vcomCloseLocked).IsOn())
			{
				aByOS.Aff("fermetureIndispo");
			}
			else
			{
				// An already open window is toggled by ExecuteOrClose.
				aByOS.ExecuteOrClose();
			}
		}
		else
		{
			aByOS.ExecuteCall_Indiv(CallType.hello);
		}
	}

	public static void ExecuteCall(CallType _callType)
	{
		Debug.Log("ExecuteCall " + _callType);
		// Targets the closest OS, not the one the player is using.
		GetAByOS<PrgVirtualCom>(Pupitre.GetClosestOs()).ExecuteCall_Indiv(_callType);
	}

	public void ExecuteCall_Indiv(CallType _callType)
	{
		Debug.Log("ExecuteCall_Indiv " + _callType);
		if (nextForcedCall != 0)
		{
			_callType = nextForcedCall;
		}
		// An open window switches call type and redraws at once; a closed one is opened, and
		// OnOpenFinished shows the stored type.
		if (IsOpen())
		{
			callType = _callType;
			VirtualCom3D.Instance.DisplayAelita(false, callType, this);
		}
		else
		{
			callType = _callType;
			Execution(false, _direct: false);
			// A failed open is only logged; callType stays set.
			if (etat == OpenCloseStatus.Closed)
			{
				Debug.Log("cannot open windows, aelita will retry to call soon again?");
			}
			else if (!VarG.aelita.IsVirt())
			{
				Debug.LogError("talk shouldn't be called, aelita isn't virtualized");
			}
		}
	}

	/// <summary>
	/// Empty override: nothing runs when closing starts, and cleanup waits for OnCloseFinished.
	/// </summary>
	public override void OnCloseStarted(bool direct = false)
	{
	}

	public override void SuiteExecution(bool _withErrorMessage = true, bool direct = false)
	{
		base.SuiteExecution(_withErrorMessage, direct);
	}

	public PrgVirtualCom(params object[] args)
		: base(args)
	{
		// Every constructed instance overwrites this delegate with the same lookup, which finds
		// the closest OS when it is called.
		ProgramsBridge.virtualComClosestAudioSourceFenetre = () => GetAByOS<PrgVirtualCom>(Pupitre.GetClosestOs()).audioSourceFenetre;
	}

	public override void Load_Param_FromSavegame(ProgramsFData data)
	{
		base.Load_Param_FromSavegame(data);
		if (IsOpen())
		{
			// The saved time is restored only for a window that was open when saved.
			VirtualCom3D.Instance.LoadFromSaveGame(data.vcomTime);
		}
	}

	public override void OnOpenFinished()
	{
		VirtualCom3D.Instance.DisplayAelita(false, callType, this);
		base.OnOpenFinished();
	}

	public override void Initialisation(FContentPrefab fenetreGameObject)
	{
		base.Initialisation(fenetreGameObject);
		graph = fenetreGameObject.GetComponent<FVirtualComPrefab>();
		graph.Init(this);
		// Runs for each OS instance, hiding the view and clearing any forced call every time.
		VirtualCom3D.Instance.Hide();
		nextForcedCall = CallType.none;
	}

	public static void OnPlayerEnter(LocationProperty location)
	{
		// allCreated keeps the lookups from running before all instances exist, and the close lock
		// stops auto-closing.
		if (allCreated && !StoryConstantList.GetREF(StoryConstantType.vcomCloseLocked).IsOn())
		{
			// Each OS call closes immediately when the player leaves the location tied to that
			// terminal (the lab supercomputer, Jeremie's bedroom PC); the laptop follows its current position.
			if ((int)location != 13 && GetAByOS<PrgVirtualCom>(OSTarget.PC_J).IsOpen())
			{
				GetAByOS<PrgVirtualCom>(OSTarget.PC_J).CloseWin(true);
			}
			// The laptop call closes only if LaptopDynamic exists, has a position, and that
			// position's location differs.
			if (GetAByOS<PrgVirtualCom>(OSTarget.LP).IsOpen() && (bool)LaptopDynamic.instance && LaptopDynamic.instance.currentPos != null && location != LaptopDynamic.instance.currentPos.loc)
			{
				GetAByOS<PrgVirtualCom>(OSTarget.LP).CloseWin(true);
			}
			if (GetAByOS<PrgVirtualCom>(OSTarget.SC).IsOpen() && (int)location != 2)
			{
				GetAByOS<PrgVirtualCom>(OSTarget.SC).CloseWin(true);
			}
		}
	}

	public override void CloseWinOnCondition()
	{
		// While closing is locked, the user sees "fermetureIndispo" instead.
		if (StoryConstantList.GetREF(StoryConstantType.vcomCloseLocked).IsOn())
		{
			Aff("fermetureIndispo");
		}
		else
		{
			CloseWin();
		}
	}
}
