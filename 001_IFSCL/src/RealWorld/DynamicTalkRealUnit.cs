/*
 * Decides what happens when the player talks to a real-world character: a linked cutscene, a
 * thought bubble, a scripted line or a list of questions. Generate is one chain of checks with
 * early returns. A linked CEX wins outright. Next come characters with no matching LyokoGuerrier,
 * then blocking game states, story-chapter lines, scanner situations and being trapped or in the
 * elevator. Otherwise it builds a list of QuestionTypes from the inventory, XANA alerts and the
 * character's location, and hands it to DynamicTalkSequence. Earlier checks shadow later ones, so
 * reordering them changes which response wins.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using UnityEngine;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL.RealWorld
{
	public static class DynamicTalkRealUnit
	{
		public static void Generate(RealUnit _r)
		{
			if (_r.linkedCEX != null)
			{
				// When the guide's AI is running, it is paused and the model faces the player for
				// the cutscene; the callback stops the look-at and repositions and re-enables AI
				// afterwards. If AI was already off, nothing needs restoring, so no callback is
				// passed.
				if (_r.GetRealGuide().AI.enabled)
				{
					_r.GetRealGuide().DisableAI();
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();

					DynamicTalkSequence.CallCEX(_r, _r.linkedCEX, delegate
					{
						_r.GetRealGuide().GetComponentInChildren<CharacterModel>().StopLookAt();
						_r.GetRealGuide().RepositionAndTryEnableAI();
					});
				}
				else
				{
					DynamicTalkSequence.CallCEX(_r, _r.linkedCEX);
				}
				return;
			}

			// The lookup goes through the character enum's name. A character without a matching
			// LyokoGuerrier gets the generic nothing-to-say bubble.
			LyokoGuerrier _lg = LyokoGuerrier.GetByName(_r.character.ToString()); //REF:CharNameHere

			if (_lg == null)
			{
				BubbleThoughtManager.Call(BubbleT.nothingToSay);
				return;
			}

			// By operator precedence this reads as (Fenleren running and RTTP not frozen) or white
			// screen on; either case blocks conversation.
			if (PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.Call(BubbleT.nothingToSay);
			}
			else if (!MissionManager.started)
			{
				// Outside a mission, only Aelita has anything to say, and only while some
				// inventory item needs revision.
				if (_r.GetRealGuide().realUnit.character == CharacterBase.aelita && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					// The item is looked up again inside each callback rather than captured, so
					// each callback acts on whichever item is first when it runs.
					DynamicTalkSequence.CallCEX(_lg, "heresProgramToRevise", delegate
					{
						SoftwareCode rcc = InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode();
						// Marabounta code gets its own line and every other code type shares the
						// default line; both end by handing the code to Aelita.
						switch (rcc.codeType)
						{
							case CdContentType.marabounta:
								DynamicTalkSequence.CallCEX(_lg, "youcanCountMarabounta", delegate
								{
									InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode().OnGivenToAelita();
								});
								break;
							default:
								DynamicTalkSequence.CallCEX(_lg, "youcanCountDefault", delegate
								{
									InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode().OnGivenToAelita();
								});
								break;
						}
					});
				}
				else
				{
					BubbleThoughtManager.Call(BubbleT.nothingToSay);
				}
			}
			else if (_lg.GetWorld() != WorldType.virtualWorld)
			{
				// During a mission, a character who is not in the virtual world only gets a
				// talk-later bubble.
				BubbleThoughtManager.Call(BubbleT.weCanTalkLater);
			}
			else if (_lg.realGuide.transition == TransitionFG.scanner)
			{
				// A character in the middle of a scanner transition gets no response at all, not
				// even a bubble.
				return;
			}
			else
			{
				if (VarG.gameMode == GameMode.Story)
				{
					// Story-mode chapter lines take priority over everything below: chapter 3 with
					// Odd, chapter 5 with Herve in the lab, chapter 6 with Jeremie. Odd and
					// Jeremie's lines need isInertInScanner to be anything but -1.
					if (ChapterManager.currentChapter.id == 3 && _lg.character == CharacterBase.odd && VarG.odd.realGuide.isInertInScanner != -1)
					{
						DynamicTalkSequence.CallCEX(_lg, "explodingHead");
						return;
					}
					else if (ChapterManager.currentChapter.id == 5 && _lg.character == CharacterBase.herve && VarG.herve.GetLocation() == LocationProperty.lab)
					{
						DynamicTalkSequence.CallCEX(_lg, "defendLabStory");
						return;
					}
					else if (ChapterManager.currentChapter.id == 6 && _lg.character == CharacterBase.jeremie && VarG.jeremie.realGuide.isInertInScanner != -1)
					{
						DynamicTalkSequence.CallCEX(_lg, "waitSystemPain");
						return;
					}
				}

				// In the scanners, a health scan, a stuck fighter or a closed scanner each end the
				// conversation. The getMeOut and wishMeLuck keys append the first two lowercase
				// letters of the character name, so a character named yumi gives getMeOutyu.
				if (_lg.GetLocation() == LocationProperty.scanners)
				{
					if (_r.IsHealthScan())
					{
						// Aelita, Yumi and Sissi use the "her" key; every other character uses the
						// "him" key.
						switch (_r.character) //REF:CharNameHere
						{
							case CharacterBase.aelita:
							case CharacterBase.yumi:
							case CharacterBase.sissi:
								BubbleThoughtManager.Call("betterNotDisturbHer");
								break;
							default:
								BubbleThoughtManager.Call("betterNotDisturbHim");
								break;
						}
						return;
					}
					else if (_r.IsStuckInScanner())
					{
						DynamicTalkSequence.CallCEX(_lg, "getMeOut" + _r.character.ToString().ToLower().Substring(0, 2));
						return;
					}
					else if (_r.IsInsideClosedScanner())
					{
						DynamicTalkSequence.CallCEX(_lg, "getMeOut" + _r.character.ToString().ToLower().Substring(0, 2));
						return;
					}
					else
					{
						// Reached only when none of the three cases above applies; a fighter in a
						// scanner ends the talk here with one of three bubbles or lines.
						if (_lg.IsInScanner())
						{
							if (_lg.IsHealthScan())
							{
								BubbleThoughtManager.Call(BubbleT.betterNotDisturbX, "[NAME]", MSG.GetCharacter(_r.character.ToString())); //REF:CharNameHere
							}
							else if (!_lg.IsHealthScan() && _lg.dnaProtocols.destabilizedHealth)
							{
								BubbleThoughtManager.Call(BubbleT.imDelusional);
							}
							else
							{
								DynamicTalkSequence.CallCEX(_lg, "wishMeLuck" + _r.character.ToString().ToLower().Substring(0, 2));
							}
							return;
						}
					}
				}

				// By precedence, being trapped means: the location is closed off, the elevator is
				// locked or under XANA pressure or hack, and the fighter is in the lab with the
				// hatch electrified, in the scanners with the ladder electrified, or anywhere in
				// the dam lab.
				if (LocManager.GetInLoadedList(_lg.GetLocation()).IsClosedOff())
				{
					if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
					{
						if (_lg.GetLocation() == LocationProperty.lab && LabLocManager.instance.hatchToScanners.IsElectrified() || _lg.GetLocation() == LocationProperty.scanners && ScannerLocManager.Instance.ladderToLab.IsElectrified() || _lg.GetLocation() == LocationProperty.damLab)
						{
							BubbleThoughtManager.Call(BubbleT.weareTrapped);
							return;
						}
					}
				}

				// Inside the elevator or the freight lift, only a fixed bubble is shown and no
				// questions are offered.
				if (RealPlayer.instance.isInsideElevator || _lg.realGuide.transition == TransitionFG.monteCharge)
				{
					BubbleThoughtManager.Call(BubbleT.noMuchToAskInElevator);
					return;
				}

				// Collects the topics to offer; it can stay empty and is still passed on.
				List<QuestionTypes> answers = new List<QuestionTypes>();

				// The environment topic requires the holomap. It is added if a XANA tower alert
				// has one of these five attack types, or else if the real map shows a meteor or
				// fighter-aircraft danger. The Contains check keeps it from being added twice.
				if (InventoryManager.IsItemInstancePossessed("holomap"))
				{
					if (MissionManager.HasXanaTowerAlert())
					{
						if (Camps.xana.utils.HasAttackOfType(TowerAttackType.SuicideAutobus) || Camps.xana.utils.HasAttackOfType(TowerAttackType.NuclearOverload) || Camps.xana.utils.HasAttackOfType(TowerAttackType.Meteor) || Camps.xana.utils.HasAttackOfType(TowerAttackType.FighterJet) || Camps.xana.utils.HasAttackOfType(TowerAttackType.RailwayAccident))
						{
							answers.Add(QuestionTypes.environ);
						}
					}

					if (!answers.Contains(QuestionTypes.environ))
					{
						if (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.fighterAircraft))
						{
							answers.Add(QuestionTypes.environ);
						}
					}
				}

				// Without the holomap, the guerrier holding the order to plug the laptop is
				// offered the retrieve-laptop topic.
				if (!InventoryManager.IsItemInstancePossessed("holomap") && _lg == LyokoGuerrier.hasOrderToPlugLaptop)
				{
					answers.Add(QuestionTypes.retrieveLaptop);
				}

				if (_lg.GetLocation() == LocationProperty.lab)
				{
					if (_lg.isKnownFromSC && !StoryConstantREF.GetByEnum(StoryConstantType.sendLwToScannersLocked).IsOn())
					{
						answers.Add(QuestionTypes.goToScanners);
					}
				}
				else if (_lg.GetLocation() == LocationProperty.scanners)
				{
					if (_lg.isKnownFromSC)
					{
						// Fresh or tired fighters known from SC can be asked about Lyoko; other
						// revirt statuses add nothing here, but howDoYouFeel is still added for
						// everyone in the scanners.
						switch (_lg.revirtStatus)
						{
							case RevirtStatus.fresh:
							case RevirtStatus.tired:
								answers.AddMany(QuestionTypes.lyoko);
								break;
						}
					}

					answers.Add(QuestionTypes.howDoYouFeel);
				}
				else if (_lg.GetWorld() == WorldType.virtualWorld)
				{
					// Elsewhere in the virtual world, known fighters who are fresh or tired may be
					// sent to the scanners unless that story constant locks it. Any other status,
					// or an unknown fighter, gets howDoYouFeel.
					if (_lg.isKnownFromSC)
					{
						switch (_lg.revirtStatus)
						{
							case RevirtStatus.fresh:
							case RevirtStatus.tired:
								if (!StoryConstantREF.GetByEnum(StoryConstantType.sendLwToScannersLocked).IsOn())
								{
									answers.Add(QuestionTypes.goToScanners);
								}

								break;
							default:
								answers.Add(QuestionTypes.howDoYouFeel);
								break;
						}
					}
					else
					{
						answers.Add(QuestionTypes.howDoYouFeel);
					}
				}

				DynamicTalkSequence.CallDefaultInstance_AsQuestionList(_lg, answers);
			}
		}
	}
}
