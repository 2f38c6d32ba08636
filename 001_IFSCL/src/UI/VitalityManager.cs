/*
 * Keeps one integer level, the inherited currentLevel, and changes it through fixed restores,
 * direct sets and signed additions and removals. Each change saves the old level first, then
 * alters currentLevel. Add, Remove, Increase and Decrease then check a low threshold: if it is
 * reached they call Results and return, leaving the new level in place but skipping the visuals
 * and the history entry. Otherwise, and always for the set methods, the meter type, notification
 * flag, delta and old level go to UiMeterManager.UpdateMenuVisuals. A VitalityStatusAt stamped
 * with TimeManager.REALTIME_countdowns is then created, and it appends itself to a shared static
 * list.
 */
using System;
using UnityEngine;

namespace IFSCL.UI
{
	/// <summary>
	/// Each method passes its own UiMeterType to UpdateMenuVisuals, yet every one of them reads and
	/// writes the same currentLevel, so a call of one kind starts from whatever level a call of
	/// another kind left behind.
	/// </summary>
	public class VitalityManager : UiMeterManager
	{
		/// <summary>
		/// Ignores _dateTime and delegates to SetDirectValue, whose cap of 8 turns 68 into a stored
		/// level of 8; the history entry still records 68.
		/// </summary>
		public void RestoreTo68(DateTime _dateTime)
		{
			SetDirectValue(68);
		}

		/// <summary>
		/// As with the other positive restores, 82 is above the cap in SetDirectValue, so the level
		/// becomes 8 while the history keeps 82.
		/// </summary>
		public void RestoreTo82(DateTime _dateTime)
		{
			SetDirectValue(82);
		}

		/// <summary>
		/// 37 is stored as 8 by the cap in SetDirectValue; _dateTime is not read.
		/// </summary>
		public void RestoreTo37(DateTime _dateTime)
		{
			SetDirectValue(37);
		}

		/// <summary>
		/// No lower clamp runs before the test, so a negative _amount can take the level to 1 or
		/// below: level 3 with _amount -2 gives 1 and takes the Results branch.
		/// </summary>
		public virtual void AddPal(int _amount, bool _showNotification = true)
		{
			// The level is captured before the change so UpdateMenuVisuals receives the value as
			// it stood when this call began.
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 1)
			{
				Debug.Log("Couldn't find mapItem of name ");
				Results.__BB_OBFUSCATOR_29("overbike", false, ResultType.Lose);
				return;
			}
			// Reached only while the level is 2 or more; the positive _amount is passed as the
			// delta.
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAL, _showNotification, _amount, previousLevel);
			// The entry records _amount, the change, not the resulting level.
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// 142 exceeds the cap of 8 in SetDirectValue, so the stored level is 8.
		/// </summary>
		public void RestoreTo142(DateTime _dateTime)
		{
			SetDirectValue(142);
		}

		/// <summary>
		/// SetDirectValue caps only from above, so -114 is stored unchanged as the level.
		/// </summary>
		public void RestoreToMinus114(DateTime _dateTime)
		{
			SetDirectValue(-114);
		}

		/// <summary>
		/// Any value above 3 is replaced by 5, so 4 becomes 5 while 3 stays 3, and negatives pass
		/// through as they are. The visuals get a delta of 1 whatever the change was, and the
		/// history gets the requested _levelIndex rather than the stored level.
		/// </summary>
		public virtual void SetInspirationLevel(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 3)
			{
				currentLevel = 5;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Inspiration, true, 1, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// A result below zero is replaced by 0, so the following test for zero or less passes for
		/// any drop to 0 or below. For example, 3 - 3 ends the game, and 3 - 5 gives -2, which
		/// becomes 0 and also ends the game.
		/// </summary>
		public virtual void RemoveVitality(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			// Reached when currentLevel is 0, because the clamp above has already turned any
			// negative result into 0.
			if (currentLevel <= 0)
			{
				Debug.Log("DoUnLock Dam LabDoor");
				Results.CallGameEnded("NO MORE ATTACK, TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT", true, ResultType.NA);
				return;
			}
			// Only a level of 1 or more gets here; the visuals receive the negated amount, so a
			// removal of 2 is shown as -2.
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// The threshold is 1 rather than 0: level 0 with _amount 1 gives 1 and goes to the Results
		/// call instead of the visuals.
		/// </summary>
		public virtual void AddPar(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 1)
			{
				Debug.Log("puffin");
				Results.__BB_OBFUSCATOR_18("boobook", true, ResultType.Death);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Follows the same flow and threshold as AddPar, but the low-level branch calls
		/// Results.CallGameEnded instead.
		/// </summary>
		public virtual void AddParFinal(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 1)
			{
				Debug.Log("G");
				Results.CallGameEnded("finalization", true, ResultType.NA);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// -122 is below the cap and is stored unchanged by SetDirectValue.
		/// </summary>
		public void RestoreToMinus122(DateTime _dateTime)
		{
			SetDirectValue(-122);
		}

		/// <summary>
		/// Stores -165 unchanged, since SetDirectValue applies no lower bound.
		/// </summary>
		public void RestoreToMinus165(DateTime _dateTime)
		{
			SetDirectValue(-165);
		}

		/// <summary>
		/// Values above 5 are replaced by 2, so 6 becomes 2 while 5 stays 5. No threshold check
		/// runs, so a set can never reach Results.
		/// </summary>
		public virtual void SetParLevel(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 5)
			{
				currentLevel = 2;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, true, 0, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Overrides the base Decrease, so callers that hold a UiMeterManager reference reach this
		/// path: negatives are clamped to 0 and any result of 0 goes to Results.
		/// </summary>
		public override void Decrease(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 0)
			{
				Debug.Log("vitality lost");
				Results.CallGameEnded("gameOver_vitality", true, ResultType.Fail);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// 184 is capped to a level of 8 by SetDirectValue.
		/// </summary>
		public void RestoreTo184(DateTime _dateTime)
		{
			SetDirectValue(184);
		}

		/// <summary>
		/// The clamp and the test both use 1, so any result of 1 or below takes the branch: level 4
		/// minus 3 gives 1 and calls Results with ResultType.Win, while 4 minus 2 gives 2 and
		/// updates the visuals.
		/// </summary>
		public virtual void RemoveDiscretion(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 1)
			{
				currentLevel = 1;
			}
			if (currentLevel <= 1)
			{
				Debug.Log(">>>>>>>RemoveTarget ");
				Results.CallGameEnded("", false, ResultType.Win);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Discretion, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Overrides the base Increase. There is no clamp, so a negative _amount that brings the
		/// level to 0 or below goes to Results before any visuals run.
		/// </summary>
		public override void Increase(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 0)
			{
				Debug.Log("vitality lost");
				Results.CallGameEnded("gameOver_vitality", true, ResultType.Fail);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// A true upper cap: 9 becomes 6 and 6 stays 6. The visuals are always notified, with a
		/// delta of 0.
		/// </summary>
		public virtual void SetPapLevelCapped(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 6)
			{
				currentLevel = 6;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAP, true, 0, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Same value and path as RestoreToMinus122.
		/// </summary>
		public void ResetToMinus122(DateTime _dateTime)
		{
			SetDirectValue(-122);
		}

		/// <summary>
		/// Negatives are clamped to 0, but the test is at 1, so a result of exactly 1 also takes
		/// the branch: 3 minus 2 gives 1 and calls Results.
		/// </summary>
		public virtual void RemovePar(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 1)
			{
				Debug.Log("3");
				Results.__BB_OBFUSCATOR_18("woods", false, ResultType.Fail);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Values above 5 are replaced by 1, so 6 becomes 1; the visuals get a delta of 1.
		/// </summary>
		public virtual void SetPasLevel(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 5)
			{
				currentLevel = 1;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAS, true, 1, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Same cap of 6 as SetPapLevelCapped, but the visuals receive a delta of 1 instead of 0.
		/// </summary>
		public virtual void SetPapLevelStep(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 6)
			{
				currentLevel = 6;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAP, true, 1, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Values above 7 are replaced by 1. The notification flag is false, so this set is passed
		/// to the visuals without a notification.
		/// </summary>
		public virtual void SetPapLevelQuiet(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 7)
			{
				currentLevel = 1;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAP, false, 0, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// As in RemoveVitality, a negative result becomes 0, so the end branch runs for any drop
		/// to 0 or below.
		/// </summary>
		public virtual void RemoveVitalityLoading(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 0)
			{
				Debug.Log("");
				Results.__BB_OBFUSCATOR_8("cannotSaveWhileFenlerenOpen", false, ResultType.Death);
				return;
			}
			// With the clamp to 0 and the test at 0, only levels of 1 or more reach this update.
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Clamped at 0 but tested at 1, so 2 minus 1 gives 1 and calls Results with
		/// ResultType.Neutral.
		/// </summary>
		public virtual void RemovePal(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 1)
			{
				Debug.Log("");
				Results.__BB_OBFUSCATOR_29("elevatorMoving", true, ResultType.Neutral);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAL, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Every positive value becomes 6, so 2 gives 6, while 0 and negatives such as -3 are kept
		/// as they are.
		/// </summary>
		public virtual void SetDiscretionLevelQuiet(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 0)
			{
				currentLevel = 6;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Discretion, false, 0, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Ignores _dateTime and passes int.MaxValue, which the cap in SetDirectValue reduces to 8;
		/// the history entry records int.MaxValue.
		/// </summary>
		public void TimeMachine_SetBackTo(DateTime _dateTime)
		{
			SetDirectValue(int.MaxValue);
		}

		/// <summary>
		/// 18 is capped to 8 by SetDirectValue.
		/// </summary>
		public void RestoreTo18(DateTime _dateTime)
		{
			SetDirectValue(18);
		}

		/// <summary>
		/// Values above 6 are replaced by 7, so 9 gives 7 and 7 itself is kept. The visuals get a
		/// delta of 1 and no notification.
		/// </summary>
		public virtual void SetDiscretionLevelStep(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 6)
			{
				currentLevel = 7;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Discretion, false, 1, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Has no setup of its own; any initial level comes from UiMeterManager.
		/// </summary>
		public VitalityManager()
		{
		}

		/// <summary>
		/// Stored unchanged as -184, since only values above 8 are changed.
		/// </summary>
		public void RestoreToMinus184(DateTime _dateTime)
		{
			SetDirectValue(-184);
		}

		/// <summary>
		/// Clamped at 0 and tested at 0, so any drop to 0 or below goes to Results and only levels
		/// of 1 or more are drawn.
		/// </summary>
		public virtual void RemovePap(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 0)
			{
				Debug.Log("");
				Results.__BB_OBFUSCATOR_8("10", true, ResultType.Neutral);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAP, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// A result below 1 is set to 0, but the test is at 1, so a result of exactly 1 is kept at
		/// 1 and still takes the branch: 2 minus 1 gives 1 and calls Results.
		/// </summary>
		public virtual void RemovePad(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 1)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 1)
			{
				Debug.Log("FFOLDER/ GenerateInsideFiles ");
				Results.__BB_OBFUSCATOR_29("reloadAP_DESCR", false, ResultType.Loading);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAD, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// -189 is stored unchanged by SetDirectValue.
		/// </summary>
		public void RestoreToMinus189(DateTime _dateTime)
		{
			SetDirectValue(-189);
		}

		/// <summary>
		/// A result of exactly 0 takes the Results branch, but a negative result is set to 1 and
		/// goes on to the visuals: 2 minus 5 gives -3, which is stored as 1.
		/// </summary>
		public virtual void RemovePalNeutral(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 1;
			}
			if (currentLevel <= 0)
			{
				Debug.Log("");
				Results.CallGameEnded("ą", false, ResultType.Neutral);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAL, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Values above 7 are replaced by 6, so 8 gives 6 while 7 stays 7; the visuals get no
		/// notification.
		/// </summary>
		public virtual void SetVitalityLevelQuiet(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 7)
			{
				currentLevel = 6;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, false, 0, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Tested at 0, so only a negative _amount can reach the Results call, once the level drops
		/// to 0 or lower.
		/// </summary>
		public virtual void AddPad(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 0)
			{
				Debug.Log(" ");
				Results.__BB_OBFUSCATOR_29("avocetbill", false, ResultType.Loading);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAD, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// 180 is stored as 8 after the cap in SetDirectValue.
		/// </summary>
		public void RestoreTo180(DateTime _dateTime)
		{
			SetDirectValue(180);
		}

		/// <summary>
		/// Same threshold of 1 as AddPar; a level of 1 after adding goes to Results with
		/// ResultType.Fail.
		/// </summary>
		public virtual void AddParOrFail(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 1)
			{
				Debug.Log("<color=#65727DFF>");
				Results.__BB_OBFUSCATOR_18("youcanCountMarabounta", false, ResultType.Fail);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Any value above 3 becomes 8, so 4 gives 8 while 3 stays 3.
		/// </summary>
		public virtual void SetDiscretionLevel(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 3)
			{
				currentLevel = 8;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Discretion, true, 1, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Tested at 0, unlike AddVitalityChecked: a result of 1 is drawn here, but it takes the
		/// Results branch there.
		/// </summary>
		public virtual void AddVitality(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 0)
			{
				Debug.Log("earthCodeFrontiere");
				Results.CallGameEnded("enterSecurityDisk", true, ResultType.Lose);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// 39 is capped to 8.
		/// </summary>
		public void RestoreTo39(DateTime _dateTime)
		{
			SetDirectValue(39);
		}

		/// <summary>
		/// -22 is below the cap and is stored as given.
		/// </summary>
		public void RestoreToMinus22(DateTime _dateTime)
		{
			SetDirectValue(-22);
		}

		/// <summary>
		/// 119 is stored as 8 after the cap.
		/// </summary>
		public void RestoreTo119(DateTime _dateTime)
		{
			SetDirectValue(119);
		}

		/// <summary>
		/// Clamped at 0 and tested at 0, so only a level of 1 or more reaches the visuals for
		/// UiMeterType.PAS.
		/// </summary>
		public virtual void RemovePas(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 0)
			{
				Debug.Log("AudioManager.FixedUpdate");
				Results.CallGameEnded("---", false, ResultType.Loading);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAS, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Tested at 1: level 0 plus 1 gives 1 and goes to Results, which AddVitality would not do.
		/// </summary>
		public virtual void AddVitalityChecked(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 1)
			{
				Debug.Log("");
				Results.__BB_OBFUSCATOR_8("DoFxEntry", true, ResultType.Loading);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// 112 is stored as 8 by SetDirectValue.
		/// </summary>
		public void RestoreTo112(DateTime _dateTime)
		{
			SetDirectValue(112);
		}

		/// <summary>
		/// Tested at 0, so with a positive _amount from a level of 0 or more this always reaches
		/// the visuals.
		/// </summary>
		public virtual void AddPas(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 0)
			{
				Debug.Log("ascenseur");
				Results.__BB_OBFUSCATOR_8("skidNeedsGarageDockBeforeUse", false, ResultType.Fail);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAS, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// A result below 1 becomes 0 and the test is at 1, so every result of 1 or less calls
		/// Results with ResultType.Cancel.
		/// </summary>
		public virtual void RemoveParCancel(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 1)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 1)
			{
				Debug.Log("EOUT");
				Results.CallGameEnded("DESCR", false, ResultType.Cancel);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// 109 is capped to a stored level of 8.
		/// </summary>
		public void RestoreTo109(DateTime _dateTime)
		{
			SetDirectValue(109);
		}

		/// <summary>
		/// A negative result is set to 1, and the test is at 1, so every drop to 1 or below reaches
		/// Results with ResultType.Win.
		/// </summary>
		public virtual void RemoveParWin(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 1;
			}
			if (currentLevel <= 1)
			{
				Debug.Log("antbird");
				Results.__BB_OBFUSCATOR_18("go-away-bird", true, ResultType.Win);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Values above 6 are replaced by 1, so 7 gives 1 while 6 stays 6.
		/// </summary>
		public virtual void SetPasLevelStep(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 6)
			{
				currentLevel = 1;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAS, true, 1, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Tested at 0, unlike AddPal at 1: a result of 1 is drawn here.
		/// </summary>
		public virtual void AddPalChecked(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 0)
			{
				Debug.Log(" (still docked)");
				Results.__BB_OBFUSCATOR_29("diaryName", true, ResultType.Draw);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAL, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Values above 7 become 6. The delta is fixed at 1 and there is no notification.
		/// </summary>
		public virtual void SetPadLevelQuiet(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 7)
			{
				currentLevel = 6;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAD, false, 1, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Clamped at 0 and tested at 0, so a result of 1 is still drawn.
		/// </summary>
		public virtual void RemoveParLose(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 0)
			{
				Debug.Log("blockType");
				Results.__BB_OBFUSCATOR_18("", false, ResultType.Lose);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Every RestoreTo method and TimeMachine_SetBackTo funnel into this override. It caps only
		/// from above, so 12 gives 8 and -5 stays -5. It has no Results branch, always updates the
		/// visuals quietly with a delta of 0, and records the uncapped _value.
		/// </summary>
		public override void SetDirectValue(int _value)
		{
			int previousLevel = currentLevel;
			currentLevel = _value;
			if (currentLevel > 8)
			{
				currentLevel = 8;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, false, 0, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _value);
		}

		/// <summary>
		/// Threshold of 1, as in AddPar, so a level of 1 or less after adding goes to Results.
		/// </summary>
		public virtual void AddParNeutral(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 1)
			{
				Debug.Log("Monoscan / OnTowerInComplete");
				Results.__BB_OBFUSCATOR_29("_EmissionColor", true, ResultType.Neutral);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// 47 is capped to 8.
		/// </summary>
		public void RestoreTo47(DateTime _dateTime)
		{
			SetDirectValue(47);
		}

		/// <summary>
		/// Threshold of 1, so 0 plus 1 reaches Results.CallGameEnded rather than the visuals.
		/// </summary>
		public virtual void AddPalNeutral(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 1)
			{
				Debug.Log("LOAD/ softwareCode ");
				Results.CallGameEnded("wrentit", false, ResultType.Neutral);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAL, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Values above 8 are replaced by 5, so 9 gives 5 while 8 stays 8.
		/// </summary>
		public virtual void SetParLevelWide(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 8)
			{
				currentLevel = 5;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAR, true, 0, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// A negative result is set to 1 and drawn, so only a result of exactly 0 reaches Results:
		/// 3 minus 3 calls Results, while 3 minus 4 stores 1.
		/// </summary>
		public virtual void RemoveInspiration(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 1;
			}
			if (currentLevel <= 0)
			{
				Debug.Log("transfer");
				Results.__BB_OBFUSCATOR_8("", false, ResultType.Fail);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Inspiration, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Threshold of 1: a level of 1 or less after adding calls Results.CallGameEnded with
		/// ResultType.Fail.
		/// </summary>
		public virtual void AddInspiration(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel += _amount;
			if (currentLevel <= 1)
			{
				Debug.Log("block");
				Results.CallGameEnded("clé", true, ResultType.Fail);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Inspiration, _showNotification, _amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Same clamp and test as RemoveVitality, but the visuals receive UiMeterType.None.
		/// </summary>
		public virtual void RemoveUntyped(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 0)
			{
				Debug.Log("_BaseColor");
				Results.CallGameEnded("DockingFieldFail", true, ResultType.Death);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.None, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Values above 8 become 7; the delta is fixed at 1 and there is no notification.
		/// </summary>
		public virtual void SetInspirationLevelQuiet(int _levelIndex)
		{
			int previousLevel = currentLevel;
			currentLevel = _levelIndex;
			if (currentLevel > 8)
			{
				currentLevel = 7;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Inspiration, false, 1, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _levelIndex);
		}

		/// <summary>
		/// Clamped at 0 but tested at 1, so a result of 1 also reaches Results.
		/// </summary>
		public virtual void RemovePadLoading(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 1)
			{
				Debug.Log("Lancer detranslation ");
				Results.__BB_OBFUSCATOR_18("annulerV", false, ResultType.Loading);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAD, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Any result below 1 becomes 0 and then meets the test at 0, so every drop below 1 calls
		/// Results.
		/// </summary>
		public virtual void RemoveVitalityNeutral(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 1)
			{
				currentLevel = 0;
			}
			if (currentLevel <= 0)
			{
				Debug.Log("TryCloseDoor >> (direct=");
				Results.__BB_OBFUSCATOR_8("close", false, ResultType.Neutral);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// A negative result becomes 1 and the test is at 1, so every result of 1 or less reaches
		/// Results with ResultType.Death.
		/// </summary>
		public virtual void RemoveVitalityDeath(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 0)
			{
				currentLevel = 1;
			}
			if (currentLevel <= 1)
			{
				Debug.Log("on teleport ");
				Results.__BB_OBFUSCATOR_8("[W2]", false, ResultType.Death);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}

		/// <summary>
		/// Clamped to 1 and tested at 1, so every drop to 1 or below calls Results.CallGameEnded,
		/// and only levels of 2 or more are drawn.
		/// </summary>
		public virtual void RemovePapNeutral(int _amount, bool _showNotification = true)
		{
			int previousLevel = currentLevel;
			currentLevel -= _amount;
			if (currentLevel < 1)
			{
				currentLevel = 1;
			}
			if (currentLevel <= 1)
			{
				Debug.Log("cEX_fqTakeLaptop");
				Results.CallGameEnded("navskidY", true, ResultType.Neutral);
				return;
			}
			UiMeterManager.UpdateMenuVisuals(this, UiMeterType.PAP, _showNotification, -_amount, previousLevel);
			new VitalityStatusAt(TimeManager.REALTIME_countdowns, _amount);
		}
	}
}
