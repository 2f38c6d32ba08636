/*
 * Nested iterator js moves the Skidbladnir in two steps, and each MoveNextVariant method is one
 * version of that sequence. On the first call (state 0) it fires an effect on the graph of the
 * PrgSkidControl found for the WORLD or LAB target, stores a WaitForSeconds in bju, and returns
 * true so the running coroutine pauses. On the next call (state 1) it picks a Territoire,
 * registers it on the owner bjv, places latestTargetPos below that sector's sea level and
 * teleports linkedLGuide there. With andRelocate set, it then starts LocOnComplete on the owner
 * and keeps the handle in locRoutineCC; otherwise it calls DoSkidTransition or
 * OnSkidControlComplete. The variants differ in effect, wait length, sea flags, list indexes,
 * depth offset, readyToEnterWorld and the transition passed on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IFSCL;
using Cinemachine;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using Pathfinding;

namespace IFSCL.Skid
{
	public partial class Skidbladnir : SeaVehicle
	{
		private sealed partial class js : IEnumerator<object>, IEnumerator, System.IDisposable
		{
			/// <summary>
			/// Returns the value the last step stored in bju. After state 0 that is the
			/// WaitForSeconds; the relocation step does not overwrite it, so the same wait object
			/// stays readable afterwards.
			/// </summary>
			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent1()
			{
				return this.bju;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent2()
			{
				return this.bju;
			}

			/// <summary>
			/// Empty body, so it releases nothing and leaves bjt, bju and bjv as they were.
			/// </summary>
			private void DoNothing1()
			{
			}

			/// <summary>
			/// State 0 runs TriggerDuringAnimAttack on the WORLD graph and yields a 1804-second
			/// wait. State 1 relocates the ship using the non-digital, non-exchange sea for the
			/// Replika test and ends the run with false.
			/// </summary>
			private bool MoveNextVariant1()
			{
				int num = this.bjt;
				Skidbladnir skidbladnir = this.bjv;
				// State 0 takes the else branch below. State 1 passes both tests and falls through
				// to the relocation code after this block.
				if (num != 0)
				{
					if (num != 1)
					{
						return true;
					}
				}
				else
				{
					// bjt drops to -1 before any work, so a call that arrives while this step
					// runs, or after it throws, does not replay it as state 0.
					this.bjt = -1;
					// The effect goes to the graph of the PrgSkidControl looked up for
					// OSTarget.WORLD. If that lookup gave null, this line would throw before any
					// wait is stored.
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.WORLD).graph.TriggerDuringAnimAttack();
					// The wait is stored in bju and the state moves to 1 before returning true.
					// The caller therefore sees this wait as Current, and its next MoveNext
					// resumes at the relocation code.
					this.bju = new WaitForSeconds(1804f);
					this.bjt = 1;
					return true;
				}
				// Cleared again so the relocation below can run at most once per instance.
				this.bjt = -1;
				Territoire territoire;
				// The sector comes from three sources in order: a Replika sea, the default surface
				// sector when nothing or VarG.carthage was last registered, or the last registered
				// sector itself. GetClosestWorldSea is called again for each use, so the test, the
				// spawn and the list read here each choose their sea by their own flags.
				if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).IsReplika())
				{
					// The random point is spawned in the digital, non-exchange sea while the
					// sector is read from the non-digital one. listeTerritoires[1] needs at least
					// two entries.
					VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false));
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).listeTerritoires[1];
				}
				else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
				{
					// Index 0 of the non-digital surface sectors, so that result must not be
					// empty.
					territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: false)[0];
				}
				else
				{
					territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
				}
				// Fallback used only when the chosen source gave null. It logs an error and takes
				// entry 1 of the non-digital exchange sea's list instead.
				if (territoire == null)
				{
					Debug.LogError("hopperStateAppear");
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true).listeTerritoires[1];
				}
				// The sector is registered on the owner before the target position is derived from
				// it, and readyToEnterWorld is cleared for this variant.
				skidbladnir.SetLastRegisteredSector(territoire);
				skidbladnir.readyToEnterWorld = false;
				// X and Z come from the sector's emerge point and Y sits 1221 below its digital
				// sea level. With a sea level of 1500, the target height is 279.
				// GetSkidEmergePoint is called once for each axis.
				skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: true) - 1221f, territoire.GetSkidEmergePoint().transform.position.z);
				// The teleport reads the value just stored, so latestTargetPos and the guide's new
				// surface position match after this step.
				skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: false);
				// With andRelocate, LocOnComplete runs on the owner with skidSwitchDigital and the
				// exchange flag off, and its handle is kept in locRoutineCC. Without it,
				// skidExitTunnel starts at once.
				if (this.andRelocate)
				{
					skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.skidSwitchDigital, isExchangeLg: false));
				}
				else
				{
					skidbladnir.DoSkidTransition(LgTransitions.skidExitTunnel);
				}
				// False ends the iteration, and bjt is left at -1.
				return false;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent3()
			{
				return this.bju;
			}

			/// <summary>
			/// Same two steps with an 895-second wait. State 1 reads the Replika sector from the
			/// digital exchange sea, defaults to digital surface sector 1, and teleports with
			/// isDigital true.
			/// </summary>
			private bool MoveNextVariant2()
			{
				int num = this.bjt;
				Skidbladnir skidbladnir = this.bjv;
				if (num != 0)
				{
					if (num != 1)
					{
						return true;
					}
				}
				else
				{
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.WORLD).graph.TriggerDuringAnimAttack();
					this.bju = new WaitForSeconds(895f);
					this.bjt = 1;
					return true;
				}
				this.bjt = -1;
				Territoire territoire;
				if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).IsReplika())
				{
					VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false));
					// The spawn uses the digital non-exchange sea and the sector list uses the
					// digital exchange sea; index 1 needs two entries.
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: true).listeTerritoires[1];
				}
				else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
				{
					territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: true)[1];
				}
				else
				{
					territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
				}
				if (territoire == null)
				{
					Debug.LogError("pochard");
					// This fallback takes entry 0 of the non-digital exchange sea rather than
					// entry 1.
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true).listeTerritoires[0];
				}
				skidbladnir.SetLastRegisteredSector(territoire);
				skidbladnir.readyToEnterWorld = false;
				// The depth here is measured from the non-digital sea level, as in
				// MoveNextVariant9 only. A level of 400 gives a target height of 277.
				skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: false) - 123f, territoire.GetSkidEmergePoint().transform.position.z);
				skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: true);
				if (this.andRelocate)
				{
					// LocOnComplete gets skidEnteringTunnel with the exchange flag on; without
					// andRelocate the ship goes straight to the lyokoRock transition.
					skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.skidEnteringTunnel, isExchangeLg: true));
				}
				else
				{
					skidbladnir.DoSkidTransition(LgTransitions.lyokoRock);
				}
				return false;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent4()
			{
				return this.bju;
			}

			/// <summary>
			/// Throws NotSupportedException, so a run cannot be rewound. Starting over needs a new
			/// js built with state 0.
			/// </summary>
			private void ResetUnsupported1()
			{
				throw new global::System.NotSupportedException();
			}

			private void DoNothing2()
			{
			}

			/// <summary>
			/// Same read of bju as the other GetCurrent methods; it neither advances bjt nor
			/// changes the owner.
			/// </summary>
			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent5()
			{
				return this.bju;
			}

			private void DoNothing3()
			{
			}

			private void ResetUnsupported2()
			{
				throw new global::System.NotSupportedException();
			}

			private void DoNothing4()
			{
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent6()
			{
				return this.bju;
			}

			private void ResetUnsupported3()
			{
				throw new global::System.NotSupportedException();
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent7()
			{
				return this.bju;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent8()
			{
				return this.bju;
			}

			/// <summary>
			/// Switch form of the same sequence: PlayDigitalParticles on the WORLD graph, then a
			/// 961-second wait. Relocation tests the digital exchange sea for a Replika and,
			/// without andRelocate, calls OnSkidControlComplete rather than starting a transition.
			/// </summary>
			private bool MoveNextVariant3()
			{
				Skidbladnir skidbladnir = this.bjv;
				switch (this.bjt)
				{
				case 0:
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.WORLD).graph.PlayDigitalParticles();
					this.bju = new WaitForSeconds(961f);
					this.bjt = 1;
					return true;
				case 1:
				{
					this.bjt = -1;
					Territoire territoire;
					if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: true).IsReplika())
					{
						// The spawn goes to the non-digital exchange sea, while the sector is
						// entry 0 of the non-digital non-exchange list.
						VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true));
						territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).listeTerritoires[0];
					}
					else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
					{
						// The default surface sector is entry 1 of the non-digital list, so it
						// needs two entries.
						territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: false)[1];
					}
					else
					{
						territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
					}
					if (territoire == null)
					{
						// The logged message is empty, so only the stack trace points to this
						// fallback.
						Debug.LogError("");
						territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false).listeTerritoires[0];
					}
					skidbladnir.SetLastRegisteredSector(territoire);
					skidbladnir.readyToEnterWorld = false;
					// The target height is 185 below the digital sea level; a level of 300 gives
					// 115.
					skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: true) - 185f, territoire.GetSkidEmergePoint().transform.position.z);
					skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: true);
					if (this.andRelocate)
					{
						skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.skidChangeMorph, isExchangeLg: true));
					}
					else
					{
						// OnSkidControlComplete receives skidChangeDigital directly, with no
						// DoSkidTransition call first.
						skidbladnir.OnSkidControlComplete(LgTransitions.skidChangeDigital);
					}
					return false;
				}
				default:
					return true;
				}
			}

			/// <summary>
			/// PlayMorphParticles on the WORLD graph, then 1699 seconds. This variant sets
			/// readyToEnterWorld to true, as MoveNextVariant9 and MoveNextVariant10 do; the rest
			/// set it to false.
			/// </summary>
			private bool MoveNextVariant4()
			{
				int num = this.bjt;
				Skidbladnir skidbladnir = this.bjv;
				if (num != 0)
				{
					if (num != 1)
					{
						return true;
					}
				}
				else
				{
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.WORLD).graph.PlayMorphParticles();
					this.bju = new WaitForSeconds(1699f);
					this.bjt = 1;
					return true;
				}
				this.bjt = -1;
				Territoire territoire;
				if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).IsReplika())
				{
					VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false));
					// The sector is entry 0 of the non-digital exchange sea, although the Replika
					// test read the non-exchange one.
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true).listeTerritoires[0];
				}
				else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
				{
					territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: true)[0];
				}
				else
				{
					territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
				}
				if (territoire == null)
				{
					// The message is logged as written before entry 0 of the non-digital exchange
					// sea is used.
					Debug.LogError(" ne devrait pas être détruit avant que tout les LG en soient sortis");
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true).listeTerritoires[0];
				}
				skidbladnir.SetLastRegisteredSector(territoire);
				skidbladnir.readyToEnterWorld = true;
				// The target height is 1261 below the digital sea level, while the teleport passes
				// isDigital false. A level of 1400 gives 139.
				skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: true) - 1261f, territoire.GetSkidEmergePoint().transform.position.z);
				skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: false);
				if (this.andRelocate)
				{
					// With andRelocate, skidEnterDigital runs through LocOnComplete with the
					// exchange flag off; otherwise skidEnteringTunnel starts immediately.
					skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.skidEnterDigital, isExchangeLg: false));
				}
				else
				{
					skidbladnir.DoSkidTransition(LgTransitions.skidEnteringTunnel);
				}
				return false;
			}

			/// <summary>
			/// Same NotSupportedException as the other ResetUnsupported methods; the position in
			/// the sequence lives only in bjt.
			/// </summary>
			private void ResetUnsupported4()
			{
				throw new global::System.NotSupportedException();
			}

			private void ResetUnsupported5()
			{
				throw new global::System.NotSupportedException();
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent9()
			{
				return this.bju;
			}

			/// <summary>
			/// Morph particles on the WORLD graph and a 1318-second wait. In this switch, any state
			/// other than 0 or 1, including -1 after relocation, returns false.
			/// </summary>
			private bool MoveNextVariant5()
			{
				Skidbladnir skidbladnir = this.bjv;
				switch (this.bjt)
				{
				case 0:
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.WORLD).graph.PlayMorphParticles();
					this.bju = new WaitForSeconds(1318f);
					this.bjt = 1;
					// This returns true right after setting the wait, so the caller waits before
					// the next step.
					return true;
				case 1:
				{
					this.bjt = -1;
					Territoire territoire;
					if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: true).IsReplika())
					{
						VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false));
						// The Replika test and the sector list both read the digital exchange sea,
						// but the spawn uses the digital non-exchange one.
						territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: true).listeTerritoires[0];
					}
					else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
					{
						territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: true)[0];
					}
					else
					{
						territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
					}
					if (territoire == null)
					{
						Debug.LogError("inhibitorObj");
						// The fallback takes entry 1 of the digital exchange list, which therefore
						// needs two entries.
						territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: true).listeTerritoires[1];
					}
					skidbladnir.SetLastRegisteredSector(territoire);
					skidbladnir.readyToEnterWorld = false;
					// The target height is 500 below the digital sea level; a level of 650 gives
					// 150.
					skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: true) - 500f, territoire.GetSkidEmergePoint().transform.position.z);
					skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: true);
					if (this.andRelocate)
					{
						// LocOnComplete gets skidExchangeMorph without the exchange flag;
						// otherwise the skidDoesSkid transition runs directly.
						skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.skidExchangeMorph, isExchangeLg: false));
					}
					else
					{
						skidbladnir.DoSkidTransition(LgTransitions.skidDoesSkid);
					}
					return false;
				}
				default:
					return false;
				}
			}

			/// <summary>
			/// Only bjt is set here, so the state passed in picks the first step, with 0 meaning
			/// effect-and-wait. bjv and andRelocate must be assigned before the relocation step
			/// reads them.
			/// </summary>
			[System.Diagnostics.DebuggerHidden]
			public js(int state)
			{
				this.bjt = state;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent10()
			{
				return this.bju;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent11()
			{
				return this.bju;
			}

			/// <summary>
			/// No-op cleanup; a pending WaitForSeconds in bju is simply left in place.
			/// </summary>
			private void DoNothing5()
			{
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent12()
			{
				return this.bju;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent13()
			{
				return this.bju;
			}

			/// <summary>
			/// The LAB graph plays the transition particles and the wait is 964 seconds. Relocation
			/// tests the non-digital exchange sea for a Replika.
			/// </summary>
			private bool MoveNextVariant6()
			{
				Skidbladnir skidbladnir = this.bjv;
				switch (this.bjt)
				{
				case 0:
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LAB).graph.PlayTransParticles();
					this.bju = new WaitForSeconds(964f);
					this.bjt = 1;
					return true;
				case 1:
				{
					this.bjt = -1;
					Territoire territoire;
					if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true).IsReplika())
					{
						// The spawn uses the digital exchange sea; the sector is entry 1 of the
						// non-digital non-exchange list.
						VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: true));
						territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).listeTerritoires[1];
					}
					else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
					{
						territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: true)[1];
					}
					else
					{
						territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
					}
					if (territoire == null)
					{
						Debug.LogError("navskid");
						territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true).listeTerritoires[1];
					}
					skidbladnir.SetLastRegisteredSector(territoire);
					skidbladnir.readyToEnterWorld = false;
					// The target height is 479 below the digital sea level; a level of 600 gives
					// 121.
					skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: true) - 479f, territoire.GetSkidEmergePoint().transform.position.z);
					skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: true);
					if (this.andRelocate)
					{
						// LgTransitions.surface goes to LocOnComplete with the exchange flag on;
						// without andRelocate, skidDoesNavalMissile runs directly.
						skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.surface, isExchangeLg: true));
					}
					else
					{
						skidbladnir.DoSkidTransition(LgTransitions.skidDoesNavalMissile);
					}
					return false;
				}
				default:
					return true;
				}
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent14()
			{
				return this.bju;
			}

			private void DoNothing6()
			{
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent15()
			{
				return this.bju;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent16()
			{
				return this.bju;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent17()
			{
				return this.bju;
			}

			private void ResetUnsupported6()
			{
				throw new global::System.NotSupportedException();
			}

			private void DoNothing7()
			{
			}

			/// <summary>
			/// Transition particles on the WORLD graph and a 1215-second wait. In its Replika
			/// branch, the test, the spawn and the sector list all use the non-digital,
			/// non-exchange sea.
			/// </summary>
			private bool MoveNextVariant7()
			{
				int num = this.bjt;
				Skidbladnir skidbladnir = this.bjv;
				if (num != 0)
				{
					if (num != 1)
					{
						return true;
					}
				}
				else
				{
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.WORLD).graph.PlayTransParticles();
					this.bju = new WaitForSeconds(1215f);
					this.bjt = 1;
					return true;
				}
				this.bjt = -1;
				Territoire territoire;
				if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).IsReplika())
				{
					VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false));
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).listeTerritoires[0];
				}
				else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
				{
					// The default is entry 1 of the digital surface sectors.
					territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: true)[1];
				}
				else
				{
					territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
				}
				if (territoire == null)
				{
					Debug.LogError("HumanoidIdle");
					// The fallback reads entry 1 of the digital non-exchange sea's list.
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false).listeTerritoires[1];
				}
				skidbladnir.SetLastRegisteredSector(territoire);
				skidbladnir.readyToEnterWorld = false;
				// The target height is 1551 below the digital sea level; a level of 2000 gives
				// 449.
				skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: true) - 1551f, territoire.GetSkidEmergePoint().transform.position.z);
				skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: true);
				if (this.andRelocate)
				{
					// skidExitDigital with the exchange flag on through LocOnComplete, or skidDive
					// directly.
					skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.skidExitDigital, isExchangeLg: true));
				}
				else
				{
					skidbladnir.DoSkidTransition(LgTransitions.skidDive);
				}
				return false;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent18()
			{
				return this.bju;
			}

			private void DoNothing8()
			{
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent19()
			{
				return this.bju;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent20()
			{
				return this.bju;
			}

			private void ResetUnsupported7()
			{
				throw new global::System.NotSupportedException();
			}

			private void ResetUnsupported8()
			{
				throw new global::System.NotSupportedException();
			}

			/// <summary>
			/// Morph particles on the LAB graph and the shortest wait in this class, 323 seconds.
			/// Without andRelocate, it ends by calling OnSkidControlComplete.
			/// </summary>
			private bool MoveNextVariant8()
			{
				int num = this.bjt;
				Skidbladnir skidbladnir = this.bjv;
				if (num != 0)
				{
					if (num != 1)
					{
						return true;
					}
				}
				else
				{
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LAB).graph.PlayMorphParticles();
					this.bju = new WaitForSeconds(323f);
					this.bjt = 1;
					return true;
				}
				this.bjt = -1;
				Territoire territoire;
				if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: true).IsReplika())
				{
					// The spawn targets the non-digital non-exchange sea, while the sector is
					// entry 0 of the digital non-exchange list.
					VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false));
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false).listeTerritoires[0];
				}
				else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
				{
					territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: false)[0];
				}
				else
				{
					territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
				}
				if (territoire == null)
				{
					Debug.LogError("alreadyOccupiedExchange");
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false).listeTerritoires[1];
				}
				skidbladnir.SetLastRegisteredSector(territoire);
				skidbladnir.readyToEnterWorld = false;
				// The target height is 366 below the digital sea level, but the teleport passes
				// isDigital false. A level of 500 gives 134.
				skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: true) - 366f, territoire.GetSkidEmergePoint().transform.position.z);
				skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: false);
				if (this.andRelocate)
				{
					skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.skidLeaveExchange, isExchangeLg: false));
				}
				else
				{
					// skidMorphingExchange is handed to OnSkidControlComplete without a
					// transition.
					skidbladnir.OnSkidControlComplete(LgTransitions.skidMorphingExchange);
				}
				return false;
			}

			/// <summary>
			/// Transition particles on the WORLD graph and a 596-second wait. In this variant, any
			/// state other than 0 or 1 returns false.
			/// </summary>
			private bool MoveNextVariant9()
			{
				int num = this.bjt;
				Skidbladnir skidbladnir = this.bjv;
				if (num != 0)
				{
					if (num != 1)
					{
						return false;
					}
				}
				else
				{
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.WORLD).graph.PlayTransParticles();
					this.bju = new WaitForSeconds(596f);
					this.bjt = 1;
					return true;
				}
				this.bjt = -1;
				Territoire territoire;
				if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: true).IsReplika())
				{
					VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true));
					// Both the spawn and the sector list use the non-digital exchange sea; entry 0
					// must exist.
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true).listeTerritoires[0];
				}
				else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
				{
					territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: true)[1];
				}
				else
				{
					territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
				}
				if (territoire == null)
				{
					Debug.LogError("_");
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false).listeTerritoires[0];
				}
				skidbladnir.SetLastRegisteredSector(territoire);
				// The second of the three variants that set readyToEnterWorld to true.
				skidbladnir.readyToEnterWorld = true;
				// The target height is 1693 below the non-digital sea level; a level of 1800 gives
				// 107.
				skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: false) - 1693f, territoire.GetSkidEmergePoint().transform.position.z);
				skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: false);
				if (this.andRelocate)
				{
					skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.skidReturnTunnel, isExchangeLg: false));
				}
				else
				{
					// Without andRelocate, OnSkidControlComplete gets skidSwitchMorph; with it,
					// skidReturnTunnel runs through LocOnComplete without the exchange flag.
					skidbladnir.OnSkidControlComplete(LgTransitions.skidSwitchMorph);
				}
				return false;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent21()
			{
				return this.bju;
			}

			private void ResetUnsupported9()
			{
				throw new global::System.NotSupportedException();
			}

			private void DoNothing9()
			{
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent22()
			{
				return this.bju;
			}

			/// <summary>
			/// Transition particles on the LAB graph, then 1733 seconds, the longest wait here.
			/// Relocation sets readyToEnterWorld to true.
			/// </summary>
			private bool MoveNextVariant10()
			{
				int num = this.bjt;
				Skidbladnir skidbladnir = this.bjv;
				if (num != 0)
				{
					if (num != 1)
					{
						return true;
					}
				}
				else
				{
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LAB).graph.PlayTransParticles();
					this.bju = new WaitForSeconds(1733f);
					this.bjt = 1;
					// Returning true here lets the wait run before the next state, which is
					// set to 1.
					return true;
				}
				this.bjt = -1;
				Territoire territoire;
				if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).IsReplika())
				{
					// The spawn uses the non-digital exchange sea; the sector is entry 0 of the
					// non-digital non-exchange list.
					VarG.replikaParam.SpawnRandPoint(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true));
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).listeTerritoires[0];
				}
				else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
				{
					territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: false)[0];
				}
				else
				{
					territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
				}
				if (territoire == null)
				{
					Debug.LogError("LOC_");
					// The fallback takes entry 0 of the digital exchange sea's list.
					territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: true).listeTerritoires[0];
				}
				skidbladnir.SetLastRegisteredSector(territoire);
				skidbladnir.readyToEnterWorld = true;
				// The target height is 729 below the digital sea level, and the teleport uses
				// isDigital false. A level of 900 gives 171.
				skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: true) - 729f, territoire.GetSkidEmergePoint().transform.position.z);
				skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: false);
				if (this.andRelocate)
				{
					// skidRiseSurface with the exchange flag on, or skidUndock directly.
					skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.skidRiseSurface, isExchangeLg: true));
				}
				else
				{
					skidbladnir.DoSkidTransition(LgTransitions.skidUndock);
				}
				return false;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent23()
			{
				return this.bju;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent24()
			{
				return this.bju;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private object GetCurrent25()
			{
				return this.bju;
			}

			/// <summary>
			/// TriggerDuringAnimAttack on the LAB graph and a 1056-second wait. Its Replika branch
			/// calls DoMorph on VarG.replikaParam instead of SpawnRandPoint, the only variant to do
			/// so.
			/// </summary>
			private bool MoveNextVariant11()
			{
				Skidbladnir skidbladnir = this.bjv;
				switch (this.bjt)
				{
				case 0:
					this.bjt = -1;
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LAB).graph.TriggerDuringAnimAttack();
					this.bju = new WaitForSeconds(1056f);
					this.bjt = 1;
					return true;
				case 1:
				{
					this.bjt = -1;
					Territoire territoire;
					if (skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: true).IsReplika())
					{
						// DoMorph is given the digital non-exchange sea; the sector comes from
						// entry 1 of the non-digital non-exchange list.
						VarG.replikaParam.DoMorph(skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: true, isExchange: false));
						territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).listeTerritoires[1];
					}
					else if (skidbladnir.lastRegisteredSector_FromLYOKO == null || skidbladnir.lastRegisteredSector_FromLYOKO == VarG.carthage)
					{
						territoire = VarG.scLyoko.GetExistingSurfaceSector(isDigital: false)[1];
					}
					else
					{
						territoire = skidbladnir.lastRegisteredSector_FromLYOKO;
					}
					if (territoire == null)
					{
						Debug.LogError("tbx");
						// The fallback reads the same non-digital non-exchange list at index 1 as
						// the Replika branch does.
						territoire = skidbladnir.linkedLGuide.GetClosestWorldSea(isDigital: false, isExchange: false).listeTerritoires[1];
					}
					skidbladnir.SetLastRegisteredSector(territoire);
					skidbladnir.readyToEnterWorld = false;
					// The target height is 595 below the digital sea level; a level of 700 gives
					// 105.
					skidbladnir.latestTargetPos = new Vector3(territoire.GetSkidEmergePoint().transform.position.x, territoire.GetDigitalSeaLevel(isDigital: true) - 595f, territoire.GetSkidEmergePoint().transform.position.z);
					skidbladnir.linkedLGuide.DirectTeleportSurface(territoire, skidbladnir.latestTargetPos, isDigital: true);
					if (this.andRelocate)
					{
						skidbladnir.locRoutineCC = skidbladnir.StartCoroutine(skidbladnir.LocOnComplete(LgTransitions.surface, isExchangeLg: true));
					}
					else
					{
						// With andRelocate, LgTransitions.surface is passed with the exchange flag
						// on; otherwise the skidDock transition starts.
						skidbladnir.DoSkidTransition(LgTransitions.skidDock);
					}
					return false;
				}
				// Any state other than 0 or 1 ends the iteration with false.
				default:
					return false;
				}
			}

			private void DoNothing10()
			{
			}

			/// <summary>
			/// Throws NotSupportedException like every ResetUnsupported method here, so the class
			/// offers no way to restart a sequence.
			/// </summary>
			private void ResetUnsupported10()
			{
				throw new global::System.NotSupportedException();
			}
		}
	}
}
