/*
 * Models each supercomputer as a VirtualBuild and keeps every registered one in the static
 * listeSc, where its listID is its index. Initialisation registers those with a continent and sets
 * them up in a fixed order: country, map position taken from VarG.gridPositionsSc, cryptocode,
 * world identifier, name, access key and a VirtualCore. Creer and Detruire move the status, and
 * OnStatusChanged and the destruction callbacks mirror it onto the web connection and the cached
 * map objects. The static methods walk listeSc for discovery, mass creation, resets and timers.
 * LoadFromSavegame applies a VirtualWorldData by matching each saved sc_id to a listID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.Skid;

namespace IFSCL.VirtualWorld
{
	public class Supercalculateur : VirtualBuild
	{
		/// <summary>
		/// Default of the saved working status (RealWorldData.scWorkingStatus): its numbers are
		/// those of RealWorld.ScWorkingState, which the save stores and reads.
		/// </summary>
		public enum WorkingMode { normal = RealWorld.ScWorkingState.working }

		/// <summary>
		/// Default of the saved scanner-room state (RealWorldData.scState): its numbers are those of
		/// RealWorld.ScState; a new game starts with the iris closed and locked.
		/// </summary>
		public enum ScState { running = RealWorld.ScState.closedAndLocked }


		/// <summary>
		/// Registry shared by the static helpers; for supercomputers added by Initialisation the
		/// index equals listID. ClearLikeDomainReload and both restart resets empty it.
		/// </summary>
		static public List<Supercalculateur> listeSc = new List<Supercalculateur>();

		public string cryptocode = "XX000";

		public SMapWorld cached_SmapObject;

		public string supercomputerName = "scName complex";
		public Camps camp = Camps.jeremie;
		public Continent continent;
		public int countryID;

		public int worldIdentifier;
		public int accesClefNumerique;
		public bool cryptocodeCracked;
		public float seuilDegats;
		public bool canbeFound;

		[SerializeField] bool locationDiscovered;


		public bool connectedToWeb; //connexion web


		public bool discoveredOnStartup;


		public Vector3 coordinatesRmap;
		public Vector3 coordinatesVmap;

		public string replikaSectorRef = "undefined";
		public int replikaLayoutSeed = -1;

		public MazeManager mazeManager;
		public VirtualCore core;


		public WorldVmap cachedVmapObject;
		public bool gripsOpened;


		[SerializeField]	bool shellConnected;
		public bool shellAutoConnect;

		public bool isRebooting;

		public bool waitSecondWave_ToEnd;

		public bool hadOneTowerDocked_duringThisTime;

		public List<Territoire> listeTerritoires = new List<Territoire>();

		//dernière case occupée
		public int listID = -1;

		/// <summary>
		/// With Continent.none it only sets camp to neutre and bumps the counter: no registration,
		/// position, codes or core. Any other continent goes through the full set-up below.
		/// </summary>
		public Supercalculateur Initialisation(string NOM, bool withMazeManager = false, Continent _continent = Continent.none, bool _canbeFound=false, bool _discoveredOnStartup = false)
		{
			nom = NOM;

			continent = _continent;
			canbeFound = _canbeFound;

			if(continent == Continent.none)
			{
				camp = Camps.neutre;
			}
			else
			{
				// The Contains guard keeps a repeated call from registering twice. listID is the
				// count before adding, so the third supercomputer registered gets 2.
				if (!listeSc.Contains(this))
				{
					listID = listeSc.Count;

					listeSc.Add(this);
				}

				// The name is compared in lower case, so "Lyoko" and "LYOKO" both count as the
				// home world.
				if (nom.ToLower() == "lyoko")
				{
					camp = Camps.jeremie;
				}
				else
				{
					camp = Camps.xana;
				}

				discoveredOnStartup = _discoveredOnStartup;

				if (nom.ToLower() == "lyoko")
				{
					countryID = 12;  //AUCUN
					coordinatesRmap = Vector2.zero;

					locationDiscovered = true;
					discoveredOnStartup = true;
					cryptocodeCracked = true;
				}
				else
				{
					countryID = GeoData.GetRandomCountryId(_continent, true);

					if (discoveredOnStartup)
					{
						locationDiscovered = true;
					}
					cryptocodeCracked = false;

					if (VarG.gridPositionsSc.Count == 0)
					{
						Debug.LogError("not enough grid positions");
					}

					// Picks a grid slot, jitters x and z by up to 0.3 either way, then removes the
					// slot so later supercomputers cannot reuse it.
					int randomPosID = Random.Range(0, VarG.gridPositionsSc.Count - 1);
					coordinatesRmap = new Vector3(VarG.gridPositionsSc[randomPosID].x + Random.Range(-0.3f, 0.3f), VarG.gridPositionsSc[randomPosID].y, VarG.gridPositionsSc[randomPosID].z+ Random.Range(-0.3f, 0.3f));

					VarG.gridPositionsSc.RemoveAt(randomPosID);
				}

				// Example: an Rmap position of (1.2, 0, -0.5) gives a Vmap position of (1200, 0,
				// -500); LoadFromSavegame also adds the network's position.
				coordinatesVmap = coordinatesRmap * 1000;

				// Runs after countryID and listID are set, because the cryptocode is built from
				// both.
				GenerateCryptoCode();

				// Unity's integer Random.Range excludes its max, so the prefix runs from 100 to
				// 998. Example: 457 and listID 3 give 457003, so the last three digits hold listID
				// while it stays under 1000.
				worldIdentifier = Random.Range(100, 999) * 1000 + listID;

				GenerateScName();

				GenerateClefNumerique();

				// The core is added to the GameScene object only once; a later call reuses it.
				if (core == null)
				{
					core = GameScene.Instance.gameObject.AddComponent<VirtualCore>();
					core.linkedMV = this;
				}

				if (nom.ToLower() == "lyoko")
				{
					core.nomLoaded =	"CARTHAGE";
					core.passwordLoaded =	"SCIPIO";

					StringValue.GetAndSet("sc_punicwars_2_place", core.nomLoaded);
					StringValue.GetAndSet("sc_punicwars_2_code", core.passwordLoaded);
				}
				else
				if (nom.ToLower() == "reseau")
				{
					core.nomLoaded =	"";
					core.passwordLoaded =	"";
				}
				else
				{
					core.SetupUnusedNameAndPass(nom);

					DefineSeedForReplika(this);
				}

				// Skipped when the game came from a save, so the shell setup and the generated
				// hubs only happen for a fresh game.
				if (VarG.currentGameLoadedFromAnySave == -1)
				{
					PrgVirtualShell.SetFromMV(this);
				}

				connectedToWeb = true;

				if (VarG.currentGameLoadedFromAnySave == -1)
				{
					SupercalculateurHub.GenerateAroundPos(coordinatesRmap, this, false);
				}
			}

			// Counts every call, including the neutral ones that skip the set-up above.
			VarG.otherData.totalReplikasCreatedOnStart++;

			return this;
		}

		/// <summary>The scene's supercomputers, each set up with the values its object holds (as TestScene_MiniCard sets up "lyoko").</summary>
		public static void Initialiser()
		{
			VarG.gridPositionsSc = SMap3D.Instance.gridScSpawnRef.GetAllVector3Copy(); // the places of the sea's map (its supercomputers' grid) that each replika's set-up takes one of
			foreach (Supercalculateur sc in FindObjectsOfType<Supercalculateur>())
				sc.Initialisation(sc.nom, false, sc.continent, sc.canbeFound, sc.discoveredOnStartup);
		}

		public void OnRebootStarted()
		{
			isRebooting = true;
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).UpdateRebootStatus();
		}

		/// <summary>
		/// Acts only for the Lyoko supercomputer and not during a RAZ restart. Part 1 plays the
		/// first sphere animation. Part 2 plays the second, starts the 4-second end wait and clears
		/// isRebooting. The virtual map window is opened first so it can play the sound.
		/// </summary>
		public void CallRebootWave(bool part2 = false)
		{
			if (this != VarG.scLyoko || RAZ.restarting)
			{
				return;
			}

			Debug.Log("CallRebootWave part2=" + part2);
			if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).IsOpen(false))
			{
				Debug.Log("carte virtuelle non ouverte, execution de la fenpetre");
				ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(false, false);
			}
			ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.sonRebootWave);

			foreach (Territoire t in listeTerritoires)
			{
				t.CallRebootWave();
			}

			if (!part2)
				Holo3D.RebootSphere_PlayPart1_ALL();
			else
			{
				// waitSecondWave_ToEnd is set right after the coroutine starts; the coroutine's
				// first wait lasts 4 seconds, so the flag stays true until then.
				StartCoroutine(WaitEndWave());
				waitSecondWave_ToEnd = true;
				Holo3D.RebootSphere_PlayPart2_ALL();

				LyokoGuideUtilities.OnRebootEnds(this);

				isRebooting = false;
			}
		}

		public IEnumerator WaitEndWave()
		{
			yield return new WaitForSeconds(4);

			waitSecondWave_ToEnd = false;
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).UpdateRebootStatus();
		}

		/// <summary>
		/// Returns true at the first sector found in creation or destruction; with
		/// _excludeCarthage, VarG.carthage is ignored.
		/// </summary>
		public bool IsThereSectorChangingStatus(bool _excludeCarthage = false)
		{

			foreach (Territoire t in listeTerritoires)
			{
				if (_excludeCarthage && t == VarG.carthage)
					continue;

				if (t.GetStatus() == VirtualBuildStatus.inCreation || t.GetStatus() == VirtualBuildStatus.inDestruction)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Collects created surface sectors; if none are found and the flag is set, it falls back
		/// to every surface sector whatever its status.
		/// </summary>
		public List<Territoire> GetExistingSurfaceSector(bool alsoNonCreatedOnes_ifNoneFound = false)
		{
			List<Territoire> allTerritoires = new List<Territoire>();

			foreach (Territoire t in listeTerritoires)
			{
				if (t.IsCreated() && t.tType == TerritoireType.surface)
				{
					allTerritoires.Add(t);
				}
			}

			if(alsoNonCreatedOnes_ifNoneFound && allTerritoires.Count==0)
			{
				foreach (Territoire t in listeTerritoires)
				{
					if (t.tType == TerritoireType.surface)
					{
						allTerritoires.Add(t);
					}
				}

			}

			return allTerritoires;
		}


		/// <summary>
		/// Keeps only created supercomputers, optionally dropping Lyoko and undiscovered ones. An
		/// empty result is logged as an error but still returned.
		/// </summary>
		static public List<Supercalculateur> GetAvailableSc(bool excludeLyoko=false, bool excludeUndiscoveredReplikas=false)
		{
			List<Supercalculateur> availableList = new List<Supercalculateur>();

			foreach (Supercalculateur sc in listeSc)
			{
				if( excludeLyoko && sc==VarG.scLyoko)
				{
					continue;
				}

				if (sc.GetStatus() == VirtualBuildStatus.created)
				{
					if (excludeUndiscoveredReplikas)
					{
						if (sc.IsDiscovered())
						{
							availableList.Add(sc);
						}
					}
					else
					{
						availableList.Add(sc);
					}
				}
			}
			if(availableList.Count==0)
			{
				Debug.LogError("couldn't find enough SC");
			}
			return availableList;
		}

		static public Supercalculateur GetByWorldID(int _identifier)
		{
			foreach (Supercalculateur sc in listeSc)
			{
				if (sc.worldIdentifier == _identifier)
				{
					return sc;
				}
			}
			return null;
		}

		/// <summary>
		/// Any index outside 0..Count-1, such as the -1 of an unused save slot, gives null.
		/// </summary>
		static public Supercalculateur GetSC_ByListId(int _listID)
		{
			if (_listID >= 0 && _listID <= listeSc.Count - 1)
			{
				return listeSc[_listID];
			}
			return null;
		}

		public void RegenAllTowers()
		{
			foreach (Territoire t in listeTerritoires)
			{
				t.RegenAllTowers();
			}
		}

		public string GetCountryEnumString()
		{
			return GeoData.GetCountryEnumString(continent, countryID);
		}

		public Vector2 GetLatitudeLongitude()
		{
			return GeoData.GetCountryLatitudeLongitude(continent, countryID);
		}

		/// <summary>
		/// Marks the cryptocode as cracked, opens this supercomputer's virtual shell window and, by
		/// default, opens the grips.
		/// </summary>
		public void OnSkidbladnir_EndsCryptoSmash(bool andOpenGrips=true)
		{
			cryptocodeCracked = true;

			PrgVirtualShell.GetByMV(this, true).Execution(false, false);

			if(andOpenGrips)
			{
				OpenGrips();
			}


		}



		public void OnSkidbladnir_StartsExiting()
		{
			OpenGrips();
		}

		public void OnSkidbladnir_EndsExiting()
		{
			CloseGrips();
		}


		public void OnSkidbladnir_EndsEntering()
		{
			CloseGrips();
		}


		public void OnSkidbladnir_BackToFlyingHeight()
		{
			CloseGrips();
		}

		/// <summary>
		/// Keeps gripsOpened in step with the map object's grips.
		/// </summary>
		private void OpenGrips()
		{
			cachedVmapObject.OpenGrips();
			gripsOpened = true;

		}
		void CloseGrips()
		{
			cachedVmapObject.CloseGrips();
			gripsOpened = false;
		}

		public void Surcharger()
		{
			PrgAnomaly.ExecuteComposite("failComputingPowerReception", OSTarget.SC);
		}

		public bool IsShellConnected()
		{
			return shellConnected;
		}

		/// <summary>
		/// Logs only when the state actually changes, but a false value runs the disconnection
		/// notifications on every call. A replika also loses everything inside it unless
		/// VarG.skidbladnir.IsMater() is true and its last registered sector is this core sector.
		/// </summary>
		public void ConnectShell(bool _onOff)
		{
			if (shellConnected != _onOff)
			{
				if (_onOff)
				{
					Debug.Log("<color=green>Connect Virtual Shell: " + GetTranslatedName() + "</color>");
				}
				else
				{
					Debug.Log("<color=orange>Disconnect Virtual Shell: " + GetTranslatedName() + "</color>");
				}
			}

			shellConnected = _onOff;

			if(!_onOff)
			{
				ProgramsF.GetA_SC<PrgEnergieTransm>().OnShellDisconnected(this);

				ProgramsF.GetA_SC<PrgSkidControl>().graph.OnShellDisconnected();
				ProgramsF.GetA_SC<PrgMonoscan>().OnShellDisconnected();

				foreach (PrgNavskidControl p in PrgNavskidControl.liste)
				{
					p.graph.OnShellDisconnected();
				}

				if(IsReplika() && (VarG.skidbladnir.IsMater() == false || VarG.skidbladnir.lastRegisteredSector != GetCoreSector()))
				{
					LyokoGuerrierUtils.LooseAllInReplika();
				}


			}
			else
			{
				ProgramsF.GetA_SC<PrgMonoscan>().OnShellConnected();

			}
		}

		public string GetTranslatedContinent()
		{
			return MSG.GetContinent(continent.ToString());
		}

		public string GetTranslatedCountry()
		{
			return MSG.GetCountry(GetCountryEnumString());
		}

		/// <summary>
		/// Lyoko is kept discovered by its name; only findable supercomputers are reset before the
		/// map visibility is refreshed.
		/// </summary>
		static public void ResetAllDiscoveries()
		{
			foreach (Supercalculateur s in listeSc)
			{
				if (s.canbeFound && s.nom != "lyoko")
					s.locationDiscovered = false;
			}
			SMap3D.CheckVisibility(true);
		}

		/// <summary>
		/// With Continent.none every continent counts; otherwise only findable, undiscovered
		/// supercomputers on that continent do.
		/// </summary>
		static public bool AreYetScToDiscover(Continent exclusiveContinent = Continent.none)
		{
			foreach (Supercalculateur s in listeSc)
			{
				if (exclusiveContinent == Continent.none)
				{
					if (s.canbeFound && !s.IsDiscovered())
						return true;
				}
				else
				{
					if (s.continent == exclusiveContinent && s.canbeFound && !s.IsDiscovered())
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Counts supercomputers that are discovered, connected to the web and not in the
		/// notCreated status.
		/// </summary>
		static public int GetTotalDiscovered_And_NotDestroyed()
		{
			int number = 0;

			foreach (Supercalculateur s in listeSc)
				if (s.IsDiscovered() && s.connectedToWeb && s.GetStatus() != VirtualBuildStatus.notCreated)
				{
					number++;
				}
			return number;
		}

		static public bool HasDiscoveredReplikasAvailable()
		{
			foreach (Supercalculateur sc in listeSc)
			{
				if (sc.IsReplika() && sc.locationDiscovered && sc.GetStatus() == VirtualBuildStatus.created )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Writes to the replika passed in rather than to this one. Random.Range(1, 4) gives a
		/// layout seed of 1, 2 or 3.
		/// </summary>
		public void DefineSeedForReplika(Supercalculateur replika)
		{
			replika.replikaSectorRef = "mountain";
			replika.replikaLayoutSeed = Random.Range(1,4);
		}

		public void RecreateFromRAZ()
		{
			Creer(true, true);
		}

		public bool IsDiscovered()
		{
			return locationDiscovered;
		}

		public void OnUnisonAppeared()
		{
			locationDiscovered = true;
		}

		public void Discover(bool silent = false)
		{
			locationDiscovered = true;
			if (cached_SmapObject)
				cached_SmapObject.OnDiscovered(silent);
		}
		public void Undiscover(bool silent = false)
		{
			locationDiscovered = false;
			if (cached_SmapObject)
				cached_SmapObject.OnUndiscovered(silent);
		}

		/// <summary>
		/// GetAvailableSc is called twice: once for the list and once for its count, which bounds
		/// the random index.
		/// </summary>
		static public Supercalculateur GetRandomAvailableSc(bool excludeLyoko=false, bool excludeUndiscoveredReplikas=false)
		{
			return GetAvailableSc(excludeLyoko, excludeUndiscoveredReplikas)[Random.Range(0, GetAvailableSc(excludeLyoko, excludeUndiscoveredReplikas).Count)];
		}


		/// <summary>
		/// Gathers findable, undiscovered supercomputers, optionally limited to one continent, and
		/// returns one of them at random.
		/// </summary>
		static public Supercalculateur PickUndiscoveredSc(Continent clampedChoice)
		{
			List<Supercalculateur> tmp = new List<Supercalculateur>();

			foreach (Supercalculateur s in listeSc)
				if (clampedChoice == Continent.none || s.continent == clampedChoice)
					if (s.canbeFound && !s.IsDiscovered())
						tmp.Add(s);

			int rdm = Random.Range(0, tmp.Count);

			Supercalculateur result = tmp[rdm];
			if (result == null)
			{
				Debug.LogError("no random undiscovered SC has been found");
			}
			return result;
		}

		/// <summary>
		/// With onlyStack it only picks an undiscovered supercomputer; otherwise it picks one from
		/// any continent and confirms its discovery on the map.
		/// </summary>
		static public Supercalculateur DiscoverRandomSc(bool onlyStack = false)
		{
			if (onlyStack)
				return PickUndiscoveredSc(Continent.none);

			List<Supercalculateur> tmp = new List<Supercalculateur>();

			foreach (Supercalculateur s in listeSc)
				if (s.canbeFound && !s.IsDiscovered())
					tmp.Add(s);

			int rdm = Random.Range(0, tmp.Count);
			Supercalculateur result = tmp[rdm];
			if (result == null)
			{
				Debug.LogError("no random undiscovered SC has been found");
			}

			result.ConfirmScDiscovery();
			return result;
		}


		/// <summary>
		/// created connects to the web and tells the core the world exists; notCreated disconnects.
		/// The in-between statuses change nothing here.
		/// </summary>
		override public void OnStatusChanged()
		{
			if(GetStatus() == VirtualBuildStatus.created)
			{
				ConnectSc();
				if( core)
					core.OnWorldCreated();
			}
			if(GetStatus() == VirtualBuildStatus.notCreated)
			{
				DisconnectSc();
			}
		}
		public void ConfirmScDiscovery()
		{
			locationDiscovered = true;

			SMap3D.Instance.OnNewScDiscovered();

		}
		public void ConnectSc()
		{
			connectedToWeb = true;
			SMap3D.CheckVisibility(false);
		}
		/// <summary>
		/// Besides hiding the supercomputer from the web, it lets the Skidbladnir react to losing
		/// it.
		/// </summary>
		public void DisconnectSc()
		{
			connectedToWeb = false;
			SMap3D.CheckVisibility(false);

			Skidbladnir.instance.OnDestroyedScOrDisconnectedHub(this);
		}



		static public void CreateAll()
		{
			foreach (Supercalculateur sc in listeSc)
			{
				sc.Creer(true, true);
			}
		}

		static public void CreerAllReplikas()
		{
			foreach (Supercalculateur sc in listeSc)
			{
				if (sc.nom != "lyoko")
				{
					sc.Creer(true, true);
				}
			}
			SMap3D.CheckVisibility(true);
		}
		static public void DetruireAllReplikas()
		{
			foreach (Supercalculateur sc in listeSc)
			{
				if (sc.nom != "lyoko")
				{
					sc.Detruire(true);
				}
			}
			SMap3D.CheckVisibility(true);
		}

		/// <summary>
		/// Same work as RazAll_FromFenleren: clears reboot and damage state, then resets each maze
		/// and core.
		/// </summary>
		static public void TimeSkipAllFromClock()
		{
			foreach (Supercalculateur s in listeSc)
			{
				s.Raz();
				s.ResetMazeAndCore();
			}
		}
		static public void RazAll_FromFenleren()
		{
			foreach (Supercalculateur s in listeSc)
			{
				s.Raz();
				s.ResetMazeAndCore();
			}
		}

		static public void ClearLikeDomainReload()
		{
			listeSc.Clear();
		}

		/// <summary>
		/// Destroys each supercomputer immediately, drops its sectors, resets its maze and core,
		/// then empties the registry.
		/// </summary>
		static public void RazAll_ByRestart_P2()
		{
			foreach (Supercalculateur s in listeSc)
			{
				s.Detruire(true);
				s.listeTerritoires.Clear();
				s.ResetMazeAndCore();
			}
			listeSc.Clear();
		}

		static public void RazALL_ByRestart()
		{
			foreach (Supercalculateur s in listeSc)
			{
				s.Raz();
			}
			listeSc.Clear();
		}

		/// <summary>
		/// Clears reboot flags and the damage threshold; for replikas it also clears each
		/// TerritoireReplika's docked-tower tag.
		/// </summary>
		public void Raz()
		{
			isRebooting = false;
			waitSecondWave_ToEnd = false;
			seuilDegats = 0f;

			if (IsReplika())
			{
				foreach (Territoire t in listeTerritoires)
				{
					if (t.GetComponent<TerritoireReplika>())
					{
						t.GetComponent<TerritoireReplika>().UntagOneTowerHadDocked();
					}
				}
			}
		}

		public void ResetMazeAndCore()
		{

			if ( mazeManager!=null)
				mazeManager.Raz();
			if ( core!=null)
				core.Raz();
		}

		/// <summary>
		/// Advances only the maze timers; UpdateTimers below advances the core timers.
		/// </summary>
		static public void UpdateTimersFast()
		{
			foreach (Supercalculateur s in listeSc)
			{
				if ( s.mazeManager != null)
					s.mazeManager.UpdateTimer();
			}
		}
		static public void UpdateTimers()
		{
			foreach (Supercalculateur s in listeSc)
			{
				if ( s.core != null)
					s.core.UpdateTimer();
			}
		}

		static public void TimeSkipOnTickClock()
		{
			foreach (Supercalculateur sc in listeSc)
			{
				if (sc != null)
				{
					foreach (Territoire t in sc.listeTerritoires)
					{
						if (t != null)
						{
							t.ForceUpdateInAgenda_DaySkipped();
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the code from a translated country prefix plus listID padded to three digits, so
		/// listID 7 ends in "007". Antarctica and space use their own prefixes.
		/// </summary>
		public void GenerateCryptoCode()
		{

			if (continent == Continent.antarctica)
			{
				cryptocode = MSG.GetCountry("antarctica_UN") + string.Format("{0:000}", listID);
			}
			else
			if (continent == Continent.space)
			{
				cryptocode = MSG.GetCountry("space_UN") + string.Format("{0:000}", listID);
			}
			else
			{
				cryptocode = MSG.GetCountry(GetCountryEnumString() + "_UN") + string.Format("{0:000}", listID);
			}
		}
		private void GenerateClefNumerique()
		{
			// Unity's float Random.Range includes both ends, so after flooring the key lies
			// between 0 and 99999.
			accesClefNumerique = Mathf.FloorToInt(Random.Range(0f, 99999f));
		}
		/// <summary>
		/// Space and the United Kingdom choose among three name variants, China and Poland among
		/// two, and every other country uses variant 0. The key is built as country plus "_" plus
		/// the index.
		/// </summary>
		public void GenerateScName()
		{
			if (continent == Continent.space || GetCountryEnumString() == EuropeCountries.unitedkingdom.ToString())
			{
				//choix entre 3 systeme scientifique
				supercomputerName = MSG.GetCountry(GetCountryEnumString() + "_" + Random.Range(0, 3));
			}
			else
			if (GetCountryEnumString() == AsiaCountries.china.ToString() || GetCountryEnumString() == EuropeCountries.poland.ToString())
			{
				//choix entre 2 systeme futurs high tech ou moins high tech
				supercomputerName = MSG.GetCountry(GetCountryEnumString() + "_" + Random.Range(0, 2));
			}
			else
			{
				supercomputerName = MSG.GetCountry(GetCountryEnumString() + "_0");
			}

			translatedName = supercomputerName;
		}

		public void AddTerritoire(Territoire t)
		{
			listeTerritoires.Add(t);
		}

		/// <summary>
		/// Marks the supercomputer as being destroyed and lets its sea-map object start its own
		/// destruction display.
		/// </summary>
		public void OnCoreSectorDestructionStarted()
		{
			SetStatus(VirtualBuildStatus.inDestruction);
			cached_SmapObject.OnCoreSectorDestructionStarted();
		}

		/// <summary>
		/// Frontline warriors are lost on every call, but the status change and map update run only
		/// the first time. For a replika, the destroyed count is raised, and when it reaches
		/// exactly 3 with the option still at 0, the option is set, the holovis file is unlocked, a
		/// jingle plays and the profile is saved.
		/// </summary>
		public void OnCoreSectorDestructionCompleted(bool immediat = false)
		{
			LyokoGuerrierUtils.LooseAllFrontLw(this);

			if (GetStatus() != VirtualBuildStatus.notCreated)
			{
				SetStatus(VirtualBuildStatus.notCreated);
				cached_SmapObject.OnCoreSectorDestructionCompleted(immediat);

				if (IsReplika())
				{
					VarG.otherData.lastReplikaDestroyedWorldID = worldIdentifier;
					VarG.otherData.replikaDestroyed++;

					if (VarG.otherData.replikaDestroyed == 3 && SavedProfileOptions.unlock45X_HV.currentValue == 0)
					{
						SavedProfileOptions.unlock45X_HV.SetValue(69340);

						HolovisFile.GetByEnum(HolovisType.dalrenor).Unlock(true);
						BanqueSonore.PlayJingle(BanqueSonore.instance.data.dalrenorHoloviz);


						SaveGameManager.SaveProfile(true, false);
					}
				}
			}

			if (cachedVmapObject)
			{
				cachedVmapObject.OnCreateOrDestroy(GetStatus(), immediat);
			}

		}



		public Transform GetTransform_ExitOrigin()
		{
			return cachedVmapObject.exitOrigin;
		}

		public Transform GetTransform_EnterTarget()
		{
			return cachedVmapObject.enterTarget;
		}

		public Transform GetTransform_ExitTarget()
		{
			return cachedVmapObject.exitTarget;
		}

		public Transform GetTransform_EnterOrigin()
		{
			return cachedVmapObject.enterOrigin;
		}

		/// <summary>
		/// Uses the exit target's x and z with y set to the network's flying height, so the vehicle
		/// leaves at cruising altitude.
		/// </summary>
		public Vector3 GetExitTargetNormalized()
		{
			return new Vector3(cachedVmapObject.exitTarget.position.x, VarG.reseau.transform.position.y +VarG.reseau. skidFlyingHeight, cachedVmapObject.exitTarget.position.z);
		}

		/// <summary>
		/// Example: x 1.5 and z 2 give "7.5.10", since each value is multiplied by 5 and the two
		/// are joined with a dot.
		/// </summary>
		public string GetSavedCountryFormat(Vector3 crd)
		{
			return (crd.x*5f) + "." + (crd.z*5f);
		}

		/// <summary>
		/// Floors each value, so (12.7, _, -3.2) gives "12.-4".
		/// </summary>
		public string GetSavedCoordinatesFormat(Vector3 crd)
		{
			return Mathf.FloorToInt(crd.x) + "." + Mathf.FloorToInt(crd.z);
		}

		/// <summary>
		/// Runs only from notCreated. withSectors creates each sector with immediat passed for both
		/// of its flags. A new access key is drawn on every creation, and only immediat reaches
		/// created at once; otherwise the status stays inCreation here.
		/// </summary>
		public void Creer(bool immediat = false, bool withSectors= true)
		{

			if (GetStatus() != VirtualBuildStatus.notCreated)
				return;

			SetStatus(VirtualBuildStatus.inCreation);

			if (withSectors)
			{
				foreach (Territoire t in listeTerritoires)
				{
					if (t == null)
					{
						Debug.LogError("territoire t is NULL");
						continue;
					}
					t.Creer(immediat, immediat);
				}
			}

			GenerateClefNumerique();

			if (immediat)
				SetStatus(VirtualBuildStatus.created);

			if (cachedVmapObject != null)
				cachedVmapObject.OnCreateOrDestroy(GetStatus(), immediat);
		}
		/// <summary>
		/// Does nothing if already notCreated or being destroyed. A replika that is not the morphed
		/// one skips its sectors and goes straight to destruction completion; otherwise every
		/// sector is destroyed toward the neutral camp.
		/// </summary>
		public void Detruire(bool immediat = false)
		{
			if (GetStatus() == VirtualBuildStatus.notCreated || GetStatus() == VirtualBuildStatus.inDestruction)
				return;

			Debug.Log("detruire SC " + nom);
			SetStatus(VirtualBuildStatus.inDestruction);

			if (IsReplika() && VarG.replikaParam.superc != this)
			{
				Debug.Log("replika isn't morphed, avoid touching territoire component");
				OnCoreSectorDestructionCompleted(immediat);
				return;
			}


			foreach (Territoire t in listeTerritoires)
			{

				t.Detruire(immediat, null, Camp.NEUTRE, false);

			}
		}

		/// <summary>
		/// Discovers, not silently, each undiscovered supercomputer whose virtual map object lies
		/// closer than sonarDistance to the vehicle.
		/// </summary>
		static public void CheckDistanceToDiscover(Vector3 skidWorldPos, float sonarDistance)
		{
			foreach (Supercalculateur scF in listeSc)
			{
				if(!scF.locationDiscovered)
					if(Vector3.Distance(scF.cachedVmapObject.transform.position, skidWorldPos) < sonarDistance)
					{
						scF.Discover(false);
					}
			}
		}

		/// <summary>
		/// Restores grid positions, creates the network, then replays each saved slot whose sc_id
		/// matches a listID. Status 0 destroys, 1 to 3 create without sectors (the sectors load
		/// afterwards from subData.sectors by index), and other values keep the current status. The
		/// slot matching replikaMorphListID is morphed, and a garage value of 1 to 3 enables the
		/// garage vehicle.
		/// </summary>
		static public void LoadFromSavegame(VirtualWorldData data)
		{
			if (data == null)
				return;

			// Assigns the saved list itself, so later removals by Initialisation change the save
			// object's list too.
			VarG.gridPositionsSc = data.gridPositionsSc;

			VarG.scReseau.Creer(true, true);

			foreach (SC_SubData subData in data.superc)
			{
				Supercalculateur s = GetSC_ByListId(subData.sc_id);

				if (s == null)
					continue;

				DebugLogList.LogSave("found _sc to load " + subData.sc_id + " " + s.nom);

				switch (subData.vbs)
				{
					case 0:
						s.Detruire(true);
						break;

					case 1:
					case 2:
					case 3:
						s.Creer(true, false);
						break;
				}

				if (subData.isDisc)
				{
					s.Discover(true);
				}
				else
				{
					s.Undiscover(true);
				}

				s.canbeFound = subData.canBeFnd;
				s.worldIdentifier = subData.sc_worldId;
				s.cryptocode =  subData.crc;
				s.cryptocodeCracked = subData.crcc;
				s.countryID =subData.countryID;
				s.core.passwordID = subData.coPass;
				s.core.nomID = subData.coName;

				s.core.SetNomPass(s.nom, subData.nomLoaded, subData.passwordLoaded);
				s.hadOneTowerDocked_duringThisTime = subData.hadOneTowerDocked;

				// Vector3.one means no saved position. A saved position is scaled by 1000 and
				// offset by the network's position before the map object is moved.
				if (subData.crdRMap != Vector3.one)
				{
					s.coordinatesRmap = subData.crdRMap;
					s.coordinatesVmap = s.coordinatesRmap*1000;
					s.coordinatesVmap += VarG.reseauParam.transform.position;

					if (s.cachedVmapObject == null)
					{
						MSG.AffCriticalInfo(" _sc.cachedVmapObject of " + s.GetNom() + " is NULL");
					}
					s.cachedVmapObject.transform.position = s.coordinatesVmap;
				}

				if (subData.aHP != -1)
				{
					s.core.SetShield_A_HP(subData.aHP);
				}
				s.accesClefNumerique = subData.acn;
				s.replikaSectorRef = subData.repSectorRef;
				s.replikaLayoutSeed = subData.repLayoutSeed;

				int e = 0;

				// Relies on the saved sectors keeping the same order as listeTerritoires, which
				// AddSectors produces.
				foreach(Territoire t in s.listeTerritoires)
				{
					t.LoadFromGameSave(subData.sectors[e]);
					e++;
				}

				if (s.mazeManager)
				{
					switch (subData.maze_vbs)
					{
						case 1:
						case 2:
						case 3:
							s.mazeManager.SetStatus(VirtualBuildStatus.created);
							break;

						case 0:
							s.mazeManager.SetStatus(VirtualBuildStatus.notCreated);
							break;
					}
				}
				// The morphed replika also becomes the last one visited before it is morphed.
				if (s.listID == data.replikaMorphListID)
				{
					DebugLogList.LogSave("load replika _scMorph found of name "+s.nom);
					VarG.replikaParam.lastReplikaVisited = s.nom;

					VarG.replikaParam.DoMorph(s);
				}

			}

			VarG.carthageParam.EnableGarageSkid(data.garageSkidVbs == 2 || data.garageSkidVbs == 1 || data.garageSkidVbs == 3, true);
		}

		public bool IsLyoko()
		{
			return this == VarG.scLyoko;
		}

		/// <summary>
		/// Lyoko uses Carthage, a name containing "cinquieme" uses the replika Carthage, and every
		/// other supercomputer uses its first sector.
		/// </summary>
		public Territoire GetCoreSector()
		{
			if (this == VarG.scLyoko)
				return VarG.carthage;

			if(nom.ToLower().Contains("cinquieme"))
				return VarG.replika_carthage;

			return listeTerritoires[0];
		}

		/// <summary>
		/// Anything that is neither Lyoko nor the network counts, including neutral supercomputers.
		/// </summary>
		public bool IsReplika()
		{
			return this != VarG.scLyoko && this != VarG.scReseau;
		}
	}
}
