/*
 * Turns a chosen answer exchange into its in-game effect. IsInterpretable accepts six exchange
 * names, and Execute branches on the same name for the warrior who last spoke. Depending on the
 * name, it ends the cutscene and queues a follow-up line, confirms a teleport, or gives or
 * retrieves the laptop.
 */
using System;
using EVVANO.RealWorld;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Cutscenes
{
	public class QuestionAnswerInterpreter
	{
		public static string answerName = "ANSWER_EXIT";
		public static bool IsInterpretable(CineExchange _ce)
		{
			if (_ce.name != "cEX_fqGoToScanners" && _ce.name != "cEX_fqGoToLab" && _ce.name != "cEX_fqHowDoYouFeel" && _ce.name != "cEX_fqNevermind" && _ce.name != "cEX_fqTakeLaptop")
			{
				return _ce.name == "cEX_fqRetrieveLaptop";
			}
			return true;
		}
		public static void Execute(CineExchange _ce)
		{
			LyokoGuerrier lyokoWarrior = DynamicTalkSequence.instance.lastLG;
			string name = _ce.name;
			if (name == "cEX_fqGoToScanners")
			{
				// When the warrior's objective already targets the scanners, the cutscene ends and
				// a per-character line is queued instead of a repeat teleport. That line's suffix
				// is the first two letters of the lowercased character name.
				if (lyokoWarrior.objectif == RealObjectif.GetByLocation(LocationProperty.scanners, false))
				{
					CutsceneManager.SkipOrEndCurrent(true, false, false);
					DynamicTalkSequence.CallCEX(lyokoWarrior, "alreadyGoingThere" + lyokoWarrior.character.ToString().ToLower().Substring(0, 2));
				}
				else
				{
					lyokoWarrior.DynamicTalk_ConfirmTeleportTo(LocationProperty.scanners);
				}
			}
			else
			{
				if (name == "cEX_fqGoToLab")
				{
					if (lyokoWarrior.objectif == RealObjectif.GetByLocation(LocationProperty.lab, false))
					{
						CutsceneManager.SkipOrEndCurrent(true, false, false);
						DynamicTalkSequence.CallCEX(lyokoWarrior, "alreadyGoingThere" + lyokoWarrior.character.ToString().ToLower().Substring(0, 2));
					}
					else
					{
						lyokoWarrior.DynamicTalk_ConfirmTeleportTo(LocationProperty.lab);
					}
					return;
				}
				// cEX_fqNevermind passes IsInterpretable but matches no branch here, so it does
				// nothing.
				if (name == "cEX_fqHowDoYouFeel")
				{
					CutsceneManager.SkipOrEndCurrent(true, false, false);
					DynamicTalkSequence.CallCEX(lyokoWarrior, "readyToVirt" + lyokoWarrior.character.ToString().ToLower().Substring(0, 2));
				}
				else if (name == "cEX_fqTakeLaptop")
				{
					DynamicTalkSequence.instance.GiveAndSend(true);
				}
				else if (name == "cEX_fqRetrieveLaptop")
				{
					DynamicTalkSequence.instance.RetrieveObject(true);
				}
			}
		}
	}
}
