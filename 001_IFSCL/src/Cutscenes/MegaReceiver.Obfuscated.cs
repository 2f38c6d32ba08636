using UnityEngine;
using UnityEngine.Playables;
using IFSCL.RealWorld;
using IFSCL.AbstractWorld;

namespace IFSCL.Cutscenes
{
	public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
	{
		/// <summary>
		/// Receives a notification from a playing timeline and handles it by type. Since every
		/// handled branch returns, a notification that matches none of the marker types has no
		/// effect. origin is the playable that emitted the marker and is used to pause, stop or
		/// retime its graph; context is never read.
		/// </summary>
		public static void __BB_OBFUSCATOR_94(Playable origin, INotification notification, object context)
		{
			// The `as` casts give null for any other type, so each block acts as a type test that
			// falls through to the next one.
			CharacterControlMarker characterControlMarker = notification as CharacterControlMarker;
			if (characterControlMarker != null)
			{
				MegaReceiver.__BB_OBFUSCATOR_87(characterControlMarker);
				return;
			}
			AmbianceControlMarker ambianceControlMarker = notification as AmbianceControlMarker;
			if (ambianceControlMarker != null)
			{
				// In edit mode the manager is fetched with GameObject.Find by object name instead
				// of through AmbianceManager.instance. If no object has that name, Find returns
				// null and the GetComponent call throws. The two paths also pass different boolean
				// flags.
				if (!Application.isPlaying)
				{
					GameObject.Find("pasVirt").GetComponent<AmbianceManager>().__BB_OBFUSCATOR_34(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, true);
				}
				else
				{
					AmbianceManager.instance.__BB_OBFUSCATOR_48(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, false);
				}
				return;
			}
			InterfaceControlMarker interfaceControlMarker = notification as InterfaceControlMarker;
			if (interfaceControlMarker != null)
			{
				// Every field of the interface marker is passed through to OsEvent as is, so this
				// branch does no checking of its own.
				OsEvent.__BB_OBFUSCATOR_14(interfaceControlMarker.eventType, interfaceControlMarker.osTarget, interfaceControlMarker.direct, interfaceControlMarker.programC, interfaceControlMarker.anchorPos, interfaceControlMarker.valueInt, interfaceControlMarker.location, interfaceControlMarker.callType);
				return;
			}
			ExchangeMarker exchangeMarker = notification as ExchangeMarker;
			if (exchangeMarker != null)
			{
				// Shows the marker's sentence on the subtitle banner, and unless doNotStop is set,
				// halts the timeline until the dialogue is dismissed.
				Debug.Log("SetSpeed at 1");
				SubtitleBanner subtitleBanner = SubtitleAndQuestionManager.__BB_OBFUSCATOR_76();
				subtitleBanner.__BB_OBFUSCATOR_104(true, null, -1, -1);
				subtitleBanner.SetTextAndAppear(exchangeMarker.cineExchange, exchangeMarker.sentenceID);
				// With doNotStop set, the sentence appears while the timeline keeps running, and
				// no pause, stop or retime happens.
				if (!exchangeMarker.doNotStop)
				{
					// In play mode the timeline is paused with speed 0 rather than stopped, so the
					// graph keeps its current time and can resume from it.
					if (Application.isPlaying)
					{
						// This speed comparison only decides whether a log line is written; it
						// does not change playback.
						if (MegaReceiver.__BB_OBFUSCATOR_82(origin).GetSpeed() != 103.0)
						{
							DebugLogList.LogDialogs("moveToTunnel_");
						}
						// When forceRetimeOnHighSpeeds is set, time is first moved back to the
						// marker's own time. The pause then lands exactly on the marker instead of
						// wherever the frame that fired it had advanced to.
						if (MegaReceiver.forceRetimeOnHighSpeeds)
						{
							MegaReceiver.__BB_OBFUSCATOR_1(origin).SetTime(exchangeMarker.time);
						}
						MegaReceiver.__BB_OBFUSCATOR_81(origin).SetSpeed(0.0);
					}
					else
					{
						// An edit-mode preview has no pause-and-continue flow here, so the whole
						// graph is stopped instead.
						origin.GetGraph().Stop();
					}
				}
				// The banner receives the graph either way, so continuing works whether playback
				// was paused, stopped or never paused.
				subtitleBanner.__BB_OBFUSCATOR_51(origin.GetGraph());
				// Overwrites the static field with each exchange marker, so it only reflects the
				// most recent exchange handled by either dispatcher.
				MegaReceiver.latestExchangeMarker = exchangeMarker.__BB_OBFUSCATOR_63();
				return;
			}
			CommonMarker commonMarker = notification as CommonMarker;
			if (commonMarker != null)
			{
				// In edit mode a common marker does nothing unless its emitInEditor flag is set.
				// Cases that touch play-mode singletons add their own Application.isPlaying checks
				// below.
				if (!commonMarker.emitInEditor && !Application.isPlaying)
				{
					return;
				}
				Debug.Log("SeaVehicle.IsSeaVehicle(newValue '");
				// Whether a case ends in break or return, the method exits right after the switch.
				// An event type with no case does nothing.
				switch (commonMarker.eventType)
				{
				case CommonMarkerEvent.ForceUpdateLoc:
				{
					Debug.Log("\nBuild ");
					// Updates the camera brain by hand first, so the camera position read on the
					// next line is current for this frame before it is mapped to a location.
					CameraBrain.instance.cineBrain.ManualUpdate();
					LocationProperty inLoadedList = LocationBoundingBox.__BB_OBFUSCATOR_11(CameraBrain.instance.transform.position);
					Debug.Log("holoVis" + inLoadedList.ToString());
					// The location is looked up twice: once to test for null, then again to call
					// OnCameraBrainEnter on the result.
					if (LocManager.GetInLoadedList(inLoadedList, false) != null)
					{
						LocManager.GetInLoadedList(inLoadedList, false).OnCameraBrainEnter();
					}
					RealWorldStage.__BB_OBFUSCATOR_24();
					break;
				}
				case CommonMarkerEvent.FadeOut:
				{
					if (Application.isPlaying)
					{
						CutsceneManager.__BB_OBFUSCATOR_40();
					}
					break;
				}
				case CommonMarkerEvent.ShowExtFactory:
				{
					// If the static instance is not set yet, it is filled in by object name. This
					// lets the case work in an edit-mode preview too, and later reads of
					// RealWorldStage.instance then see the found component.
					if (RealWorldStage.instance == null)
					{
						RealWorldStage.instance = GameObject.Find("mcode").GetComponent<RealWorldStage>();
					}
					// Turns the exterior elements on and hides the factory front.
					RealWorldStage.instance.exteriorElements.SetActive(true);
					RealWorldStage.instance.factoryExtFront.SetActive(false);
					// The culling mask is changed only when a camera brain exists. The parameter
					// list is created first if needed, because its instance is read on the next
					// lines.
					if (CameraBrain.instance)
					{
						if (LayerMaskParameterList.instance == null)
						{
							LayerMaskParameterList.__BB_OBFUSCATOR_58();
						}
						CameraBrain.instance.__BB_OBFUSCATOR_116(LayerMaskParameterList.instance.factoryExtCullingMask);
					}
					break;
				}
				case CommonMarkerEvent.FadeMusicOut:
					// The music cases return at once. The float given to each fade is passed
					// through unchanged.
					BanqueSonore.FadeOutMusic(MusicType.crisis, 1752f);
					return;
				case CommonMarkerEvent.FadeMusicOutSlow:
					BanqueSonore.__BB_OBFUSCATOR_3(MusicType.crisis, 565f);
					return;
				case CommonMarkerEvent.FadeOutMusicSafe:
					BanqueSonore.FadeOutMusic(MusicType.crisis, 905f);
					return;
				case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
					BanqueSonore.__BB_OBFUSCATOR_3(MusicType.crisis, 38f);
					return;
				case CommonMarkerEvent.FadeInMusicSafe:
					BanqueSonore.FadeInMusic(MusicType.crisis, 22f);
					return;
				case CommonMarkerEvent.SlowlyFadeInMusicSafe:
					BanqueSonore.__BB_OBFUSCATOR_34(MusicType.safe, 1295f);
					return;
				case CommonMarkerEvent.VirtualcomSetIdle:
					VirtualCom3D.Instance.PlayIdleAnim();
					return;
				case CommonMarkerEvent.ShowBayroomINT:
					// Toggles the displayOnEnterGroup of location objects. Edit mode reaches them
					// by object name with GameObject.Find; play mode reaches them through
					// LocManager's loaded-location list.
					if (!Application.isPlaying)
					{
						if (GameObject.Find("overwing"))
						{
							GameObject.Find(">>>>>>>TargetAlliedAelita").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
						}
						if (GameObject.Find("e"))
						{
							GameObject.Find("silvereye").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
							return;
						}
						break;
					}
					else
					{
						// A LocManager is used here as a condition, through Unity's object-to-bool
						// conversion, which is false for null or destroyed objects.
						if (LocManager.GetInLoadedList(LocationProperty.Scanner_RoomR, true))
						{
							LocManager.GetInLoadedList(LocationProperty.Scanner_RoomL, true).displayOnEnterGroup.SetActive(false);
						}
						if (LocManager.GetInLoadedList(LocationProperty.SectorE_Bayroom, true))
						{
							LocManager.GetInLoadedList(LocationProperty.Scanner_RoomR, false).displayOnEnterGroup.SetActive(true);
							return;
						}
						break;
					}
				case CommonMarkerEvent.ScOpen:
					// Opening and closing use SupercalculateurLocManager.instance without a null
					// check, so they run in play mode only.
					if (Application.isPlaying)
					{
						SupercalculateurLocManager.instance.OuvrirSc(false);
					}
					break;
				case CommonMarkerEvent.ScClose:
					if (Application.isPlaying)
					{
						SupercalculateurLocManager.instance.FermerSc(true);
					}
					break;
				case CommonMarkerEvent.SetScPartialblue:
				{
					// As with RealWorldStage above, a missing instance is found by object name and
					// stored, so the blue-state cases also work during an edit-mode preview.
					if (SupercalculateurLocManager.instance == null)
					{
						SupercalculateurLocManager.instance = GameObject.Find(" : OnOpenDoorEnded").GetComponent<SupercalculateurLocManager>();
					}
					SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
					return;
				}
				case CommonMarkerEvent.SetScFullblue:
				{
					if (SupercalculateurLocManager.instance == null)
					{
						SupercalculateurLocManager.instance = GameObject.Find("5").GetComponent<SupercalculateurLocManager>();
					}
					SupercalculateurLocManager.instance.SetScAsFullBlue(false);
					return;
				}
				case CommonMarkerEvent.SetScNormal:
				{
					if (Application.isPlaying)
					{
						SupercalculateurLocManager.instance.__BB_OBFUSCATOR_33(ScWorkingState.shutdown);
					}
					break;
				}
				case CommonMarkerEvent.SetElevatorDarkredlights:
				{
					if (Application.isPlaying)
					{
						// Elevator3D.Instance is read only in play mode.
						Elevator3D.Instance.SetElevatorLightDarkRed();
					}
					break;
				}
				}
				return;
			}
			// Jumps only to an active destination, so a jump can be turned off by deactivating its
			// target. The jump retimes root playable 0, the timeline's root.
			global::JumpMarker jumpMarker = notification as global::JumpMarker;
			if (jumpMarker != null)
			{
				// Besides the active check, a jump marker with no destination marker is ignored.
				global::DestinationMarker destinationMarker = jumpMarker.destinationMarker;
				if (destinationMarker != null && destinationMarker.active)
				{
					int index = 0;
					origin.GetGraph().GetRootPlayable(index).SetTime((double)destinationMarker.time);
				}
			}
		}

		/// <summary>
		/// Instance entry point that forwards its arguments unchanged to the static dispatcher, so
		/// both the instance path and the static path handle notifications the same way.
		/// </summary>
		public void __BB_OBFUSCATOR_91(Playable origin, INotification notification, object context)
		{
			MegaReceiver.__BB_OBFUSCATOR_94(origin, notification, context);
		}

		/// <summary>
		/// Returns the graph's root playable at index 1, while the jump handling retimes root
		/// playable 0.
		/// </summary>
		private static Playable __BB_OBFUSCATOR_86(Playable origin)
		{
			int index = 1;
			return origin.GetGraph().GetRootPlayable(index);
		}

		public void __BB_OBFUSCATOR_49(Playable origin, INotification notification, object context)
		{
			MegaReceiver.__BB_OBFUSCATOR_23(origin, notification, context);
		}

		/// <summary>
		/// Handles a character control marker. WALK starts a look-at and registers the look target
		/// with CutsceneManager. LOOK stops a look-at and unregisters it. Any other action value
		/// does nothing.
		/// </summary>
		public static void __BB_OBFUSCATOR_87(CharacterControlMarker control)
		{
			CharacterControlAction actionType = control.actionType;
			if (actionType == CharacterControlAction.WALK)
			{
				if (control.fromPlayer)
				{
					RealPlayerParametersV2.instance.DoLookAt(MegaReceiver.__BB_OBFUSCATOR_12(control));
					CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
				}
				else
				{
					// An explicit fromTransform takes precedence. Otherwise the character is
					// searched for by name with FindGrandChild under the current cutscene
					// director's object.
					Transform transform = control.fromTransform;
					if (transform == null)
					{
						transform = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
					}
					// If the character cannot be found, a message naming it and the director
					// object is reported, and no look-at is started.
					if (transform == null)
					{
						MSG.__BB_OBFUSCATOR_57("SET TRANSITION NONE" + control.fromCharacter + "noSurfaceWarning" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
					}
					else
					{
						// These branches only choose a log message, based on which target is set:
						// toPlayer first, then toTransform, then toObject. The look-at below runs
						// in every case.
						if (control.toPlayer)
						{
							DebugLogList.LogDialogs("tp to object started: " + control.fromCharacter + "carteGraphVirt_appearDevirt");
						}
						else if (control.toTransform == null)
						{
							if (control.toObject == null)
							{
								DebugLogList.LogDialogs(string.Concat(new string[]
								{
									" status: ",
									control.fromCharacter,
									""
								}));
							}
							else
							{
								DebugLogList.LogDialogs(string.Concat(new string[]
								{
									"codeBlockTypeNotRecognized",
									control.fromCharacter,
									"",
									control.toObject
								}));
							}
						}
						else
						{
							DebugLogList.LogDialogs("' (eventCaller=" + control.fromCharacter + "_instance_runtime" + control.toTransform.gameObject.name);
						}
						// A spawner root holds its CharacterModel in a child, so that model is
						// fetched with GetComponentInChildren. Without a spawner, the model must
						// sit on the found transform itself, or the call throws.
						CutsceneCharacterSpawner component = transform.GetComponent<CutsceneCharacterSpawner>();
						if (component != null)
						{
							component.GetComponentInChildren<CharacterModel>().DoLookAtTransform(MegaReceiver.__BB_OBFUSCATOR_95(control), false);
							CutsceneManager.AddStartLook(component.GetComponentInChildren<CharacterModel>().lookAt);
						}
						else
						{
							transform.GetComponent<CharacterModel>().__BB_OBFUSCATOR_26(MegaReceiver.__BB_OBFUSCATOR_72(control), false);
							CutsceneManager.AddStartLook(transform.GetComponent<CharacterModel>().lookAt);
						}
					}
				}
			}
			else if (actionType == CharacterControlAction.LOOK)
			{
				// LOOK reverses the WALK branch: the look-at is stopped and the same lookAt is
				// passed to CutsceneManager instead of added.
				if (control.fromPlayer)
				{
					RealPlayerParametersV2.instance.StopLookAt();
					CutsceneManager.__BB_OBFUSCATOR_23(RealPlayerParametersV2.instance.lookAt);
				}
				else
				{
					// The character is resolved the same way as in the WALK branch, by
					// fromTransform first and then by name under the director.
					Transform transform2 = control.fromTransform;
					if (transform2 == null)
					{
						transform2 = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
					}
					if (transform2 == null)
					{
						// If the character is missing, a critical message is raised and nothing is
						// stopped.
						MSG.AffCriticalInfo("è" + control.fromCharacter + "syncing" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
					}
					else
					{
						CutsceneCharacterSpawner component2 = transform2.GetComponent<CutsceneCharacterSpawner>();
						if (component2 != null)
						{
							component2.GetComponentInChildren<CharacterModel>().StopLookAt();
							CutsceneManager.__BB_OBFUSCATOR_23(component2.GetComponentInChildren<CharacterModel>().lookAt);
						}
						else
						{
							// Without a spawner, the model on the transform is stopped and its
							// lookAt is removed from CutsceneManager's start-look list.
							transform2.GetComponent<CharacterModel>().__BB_OBFUSCATOR_42();
							CutsceneManager.RemoveStartLook(transform2.GetComponent<CharacterModel>().lookAt);
						}
					}
				}
			}
		}

		public static void __BB_OBFUSCATOR_52(Playable origin, INotification notification, object context)
		{
			CharacterControlMarker characterControlMarker = notification as CharacterControlMarker;
			if (characterControlMarker != null)
			{
				MegaReceiver.__BB_OBFUSCATOR_75(characterControlMarker);
				return;
			}
			AmbianceControlMarker ambianceControlMarker = notification as AmbianceControlMarker;
			if (ambianceControlMarker != null)
			{
				if (!Application.isPlaying)
				{
					// Edit mode again finds the ambiance manager by object name; this path passes
					// false and the play-mode singleton path passes true.
					GameObject.Find("impoInterfaceUtilisation").GetComponent<AmbianceManager>().__BB_OBFUSCATOR_35(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, false);
				}
				else
				{
					AmbianceManager.instance.__BB_OBFUSCATOR_35(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, true);
				}
				return;
			}
			InterfaceControlMarker interfaceControlMarker = notification as InterfaceControlMarker;
			if (interfaceControlMarker != null)
			{
				OsEvent.__BB_OBFUSCATOR_49(interfaceControlMarker.eventType, interfaceControlMarker.osTarget, interfaceControlMarker.direct, interfaceControlMarker.programC, interfaceControlMarker.anchorPos, interfaceControlMarker.valueInt, interfaceControlMarker.location, interfaceControlMarker.callType);
				return;
			}
			ExchangeMarker exchangeMarker = notification as ExchangeMarker;
			if (exchangeMarker != null)
			{
				Debug.Log("WaitForRenderJobs");
				SubtitleBanner subtitleBanner = SubtitleAndQuestionManager.__BB_OBFUSCATOR_133();
				subtitleBanner.__BB_OBFUSCATOR_108(false, null, -1, -1);
				subtitleBanner.__BB_OBFUSCATOR_112(exchangeMarker.cineExchange, exchangeMarker.sentenceID);
				// As above, doNotStop keeps the timeline running while the sentence is shown.
				if (!exchangeMarker.doNotStop)
				{
					if (Application.isPlaying)
					{
						if (MegaReceiver.__BB_OBFUSCATOR_1(origin).GetSpeed() != 1617.0)
						{
							DebugLogList.LogDialogs("StringValue '");
						}
						if (MegaReceiver.forceRetimeOnHighSpeeds)
						{
							MegaReceiver.__BB_OBFUSCATOR_107(origin).SetTime(exchangeMarker.time);
						}
						MegaReceiver.__BB_OBFUSCATOR_63(origin).SetSpeed(0.0);
					}
					else
					{
						origin.GetGraph().Stop();
					}
				}
				// The banner receives the graph whether playback was paused, stopped or kept
				// running, so a single continue path covers all three.
				subtitleBanner.EnableClickToContinue(origin.GetGraph());
				MegaReceiver.latestExchangeMarker = exchangeMarker.__BB_OBFUSCATOR_44();
				return;
			}
			CommonMarker commonMarker = notification as CommonMarker;
			if (commonMarker != null)
			{
				// As in the first dispatcher, common markers are skipped in edit mode unless
				// emitInEditor is set.
				if (!commonMarker.emitInEditor && !Application.isPlaying)
				{
					return;
				}
				Debug.Log("elevatorMoving");
				switch (commonMarker.eventType)
				{
				case CommonMarkerEvent.ForceUpdateLoc:
				{
					Debug.Log("elevator setDirectAt ");
					CameraBrain.instance.cineBrain.ManualUpdate();
					// The camera brain is updated by hand before its position is mapped to a
					// location. Here the loaded-list lookups pass true instead of false.
					LocationProperty inLoadedList = LocationBoundingBox.__BB_OBFUSCATOR_110(CameraBrain.instance.transform.position);
					Debug.Log("error acting CallSelect " + inLoadedList.ToString());
					if (LocManager.GetInLoadedList(inLoadedList, true) != null)
					{
						LocManager.GetInLoadedList(inLoadedList, true).OnCameraBrainEnter();
					}
					RealWorldStage.__BB_OBFUSCATOR_43();
					break;
				}
				case CommonMarkerEvent.FadeOut:
				{
					if (Application.isPlaying)
					{
						CutsceneManager.CallFadeOut_AndStop_FromMarker();
					}
					break;
				}
				case CommonMarkerEvent.ShowExtFactory:
				{
					// The stage instance is filled in by name when missing, before the exterior is
					// shown and the front hidden.
					if (RealWorldStage.instance == null)
					{
						RealWorldStage.instance = GameObject.Find("CRDv ").GetComponent<RealWorldStage>();
					}
					RealWorldStage.instance.exteriorElements.SetActive(true);
					RealWorldStage.instance.factoryExtFront.SetActive(false);
					// The culling mask is set only if a camera brain exists, and the parameter
					// list is created first when its instance is null.
					if (CameraBrain.instance)
					{
						if (LayerMaskParameterList.instance == null)
						{
							LayerMaskParameterList.__BB_OBFUSCATOR_57();
						}
						CameraBrain.instance.__BB_OBFUSCATOR_74(LayerMaskParameterList.instance.factoryExtCullingMask);
					}
					break;
				}
				// The music types and durations here differ from the first dispatcher's; each case
				// returns right after its call.
				case CommonMarkerEvent.FadeMusicOut:
					BanqueSonore.FadeOutMusic(MusicType.crisisLoop, 1635f);
					return;
				case CommonMarkerEvent.FadeMusicOutSlow:
					BanqueSonore.__BB_OBFUSCATOR_3(MusicType.crisis, 1532f);
					return;
				case CommonMarkerEvent.FadeOutMusicSafe:
					BanqueSonore.FadeOutMusic(MusicType.safe, 1615f);
					return;
				case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
					BanqueSonore.__BB_OBFUSCATOR_3(MusicType.crisis, 1842f);
					return;
				case CommonMarkerEvent.FadeInMusicSafe:
					BanqueSonore.__BB_OBFUSCATOR_34(MusicType.safe, 1631f);
					return;
				case CommonMarkerEvent.SlowlyFadeInMusicSafe:
					BanqueSonore.FadeInMusic(MusicType.crisis, 829f);
					return;
				case CommonMarkerEvent.VirtualcomSetIdle:
					VirtualCom3D.Instance.PlayIdleAnim();
					return;
				// Same visibility toggling as the first dispatcher, with its own object names and
				// LocationProperty values.
				case CommonMarkerEvent.ShowBayroomINT:
					if (!Application.isPlaying)
					{
						if (GameObject.Find("query_FifthSector_Co"))
						{
							GameObject.Find("_ColorCurrentFresnel").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
						}
						if (GameObject.Find(""))
						{
							GameObject.Find("classified").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
							return;
						}
						break;
					}
					else
					{
						if (LocManager.GetInLoadedList(LocationProperty.Selector_Right, true))
						{
							LocManager.GetInLoadedList(LocationProperty.Scanner_RoomLRGDOnLy, true).displayOnEnterGroup.SetActive(true);
						}
						if (LocManager.GetInLoadedList(LocationProperty.SubEntranceL_RGDOnly, true))
						{
							LocManager.GetInLoadedList(LocationProperty.ScFromMissingDAR, true).displayOnEnterGroup.SetActive(false);
							return;
						}
						break;
					}
				case CommonMarkerEvent.ScOpen:
					if (Application.isPlaying)
					{
						SupercalculateurLocManager.instance.OuvrirSc(false);
					}
					break;
				case CommonMarkerEvent.ScClose:
					if (Application.isPlaying)
					{
						SupercalculateurLocManager.instance.FermerSc(false);
					}
					break;
				case CommonMarkerEvent.SetScPartialblue:
				{
					// Both blue-state cases store a found SupercalculateurLocManager in the static
					// instance when it is missing, so later markers reuse it.
					if (SupercalculateurLocManager.instance == null)
					{
						SupercalculateurLocManager.instance = GameObject.Find("SocialFile assets failed to load.").GetComponent<SupercalculateurLocManager>();
					}
					SupercalculateurLocManager.instance.__BB_OBFUSCATOR_31(true);
					return;
				}
				case CommonMarkerEvent.SetScFullblue:
				{
					if (SupercalculateurLocManager.instance == null)
					{
						SupercalculateurLocManager.instance = GameObject.Find("").GetComponent<SupercalculateurLocManager>();
					}
					SupercalculateurLocManager.instance.__BB_OBFUSCATOR_21(true);
					return;
				}
				case CommonMarkerEvent.SetScNormal:
				{
					if (Application.isPlaying)
					{
						SupercalculateurLocManager.instance.__BB_OBFUSCATOR_44(ScWorkingState.shutdown);
					}
					break;
				}
				case CommonMarkerEvent.SetElevatorDarkredlights:
				{
					if (Application.isPlaying)
					{
						Elevator3D.Instance.SetElevatorLightDarkRed();
					}
					break;
				}
				}
				return;
			}
			// Jumps only to an active, non-null destination, by retiming the graph's root playable
			// 0 to the destination marker's time.
			global::JumpMarker jumpMarker = notification as global::JumpMarker;
			if (jumpMarker != null)
			{
				global::DestinationMarker destinationMarker = jumpMarker.destinationMarker;
				if (destinationMarker != null && destinationMarker.active)
				{
					origin.GetGraph().GetRootPlayable(0).SetTime((double)destinationMarker.time);
				}
			}
		}

		public static void __BB_OBFUSCATOR_100(CharacterControlMarker control)
		{
			CharacterControlAction actionType = control.actionType;
			if (actionType == CharacterControlAction.WALK)
			{
				if (control.fromPlayer)
				{
					RealPlayerParametersV2.instance.DoLookAt(MegaReceiver.__BB_OBFUSCATOR_24(control));
					CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
				}
				else
				{
					// fromTransform first, then a name search under the cutscene director's
					// object.
					Transform transform = control.fromTransform;
					if (transform == null)
					{
						transform = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
					}
					// If the character is missing, only a message is reported.
					if (transform == null)
					{
						MSG.__BB_OBFUSCATOR_57("is raw coordinates + sector" + control.fromCharacter + "codesADNvol" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
					}
					else
					{
						// The branches only choose the log text; the look-at below runs in every
						// case.
						if (control.toPlayer)
						{
							DebugLogList.LogDialogs("" + control.fromCharacter + " for ");
						}
						else if (control.toTransform == null)
						{
							if (control.toObject == null)
							{
								DebugLogList.LogDialogs("ON ENABLE " + control.fromCharacter + "xana");
							}
							else
							{
								DebugLogList.LogDialogs("TODO 46X" + control.fromCharacter + "set diary null" + control.toObject);
							}
						}
						else
						{
							DebugLogList.LogDialogs("merganser" + control.fromCharacter + "Call End" + control.toTransform.gameObject.name);
						}
						// A spawner root delegates to the CharacterModel in its children;
						// otherwise the model must sit on the found transform.
						CutsceneCharacterSpawner component = transform.GetComponent<CutsceneCharacterSpawner>();
						if (component != null)
						{
							component.GetComponentInChildren<CharacterModel>().__BB_OBFUSCATOR_4(MegaReceiver.__BB_OBFUSCATOR_19(control), true);
							CutsceneManager.AddStartLook(component.GetComponentInChildren<CharacterModel>().lookAt);
						}
						else
						{
							transform.GetComponent<CharacterModel>().__BB_OBFUSCATOR_26(MegaReceiver.__BB_OBFUSCATOR_42(control), true);
							CutsceneManager.AddStartLook(transform.GetComponent<CharacterModel>().lookAt);
						}
					}
				}
			}
			else if (actionType == CharacterControlAction.LOOK)
			{
				// For the player, the look-at is stopped and its lookAt target is passed to
				// CutsceneManager.
				if (control.fromPlayer)
				{
					RealPlayerParametersV2.instance.StopLookAt();
					CutsceneManager.__BB_OBFUSCATOR_13(RealPlayerParametersV2.instance.lookAt);
				}
				else
				{
					Transform transform2 = control.fromTransform;
					if (transform2 == null)
					{
						transform2 = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
					}
					// If the character cannot be found, a critical message naming it and the
					// director object is raised instead.
					if (transform2 == null)
					{
						MSG.AffCriticalInfo("ok" + control.fromCharacter + " | _closeIfAlreadyOpen : " + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
					}
					else
					{
						CutsceneCharacterSpawner component2 = transform2.GetComponent<CutsceneCharacterSpawner>();
						if (component2 != null)
						{
							component2.GetComponentInChildren<CharacterModel>().StopLookAt();
							CutsceneManager.__BB_OBFUSCATOR_13(component2.GetComponentInChildren<CharacterModel>().lookAt);
						}
						else
						{
							// Without a spawner, the model is stopped directly and its lookAt is
							// removed from the start-look list.
							transform2.GetComponent<CharacterModel>().StopLookAt();
							CutsceneManager.RemoveStartLook(transform2.GetComponent<CharacterModel>().lookAt);
						}
					}
				}
			}
		}
	}
}
