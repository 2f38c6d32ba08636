/*
 * Builds save snapshots of live game state. Each constructor reads static registries or scene
 * objects, such as OtherFile.liste, VPackFile.liste, Supercalculateur.listeSc and
 * RewindableState.AllRegistered, at the moment it is called. Enums are stored as ints and object
 * references as names or UUIDs, so these snapshots have to be built after those registries are
 * filled. Most classes only copy data one way. CodeBlockSeed_Data also rebuilds MethodSeed objects
 * through LoadMSeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using LanvoVo;
using IFSCL.Database;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using IFSCL.Skid;
using IFSCL.Programs;
using IFSCL.Programs.VPack;
using IFSCL.RealWorld;

namespace IFSCL.Save
{
	/// <summary>
	/// Save class for fron'tiere profiling
	/// </summary>
	[Serializable]
	public class FrontiereProfileSubData
	{
		public float progressionEffacement;
		public bool effacementActif;
		public float chargeTotale;
		public string territoireEnergieNom;
		public string sectorOriginNom;
		public bool wasUnstableBeforeFrontier;


		/// <summary>
		/// Copies the profile's erase progress, erasing flag and total charge. Missing territory or
		/// origin sectors are saved as empty names.
		/// </summary>
		public FrontiereProfileSubData(FrontiereProfile data)
		{
			this.progressionEffacement = data.progressionEffacement;
			this.effacementActif = data.IsErasing();
			this.chargeTotale = data.GetChargeTotale();
			this.territoireEnergieNom = data.territoireEnergie != null ? data.territoireEnergie.nom : "";
			this.sectorOriginNom = data.sectorOrigin != null ? data.sectorOrigin.nom : "";
			// No version of FrontiereProfile keeps wasUnstableBeforeFrontier and nothing reads it back;
			// the field stays false.
			// this.wasUnstableBeforeFrontier = data.wasUnstableBeforeFrontier;
		}



	}

	public class SneakingPulseSaveData
	{
		public readonly float countdownTimer;
		public readonly bool doMonitor;
		public readonly int linkedCharacter;

		/// <summary>
		/// A null manager leaves every field at its default: 0, false and 0.
		/// </summary>
		public SneakingPulseSaveData(SneakingPulseManager data)
		{
			if (data == null)
			{
				return;
			}
			doMonitor = data.doMonitor;
			// The enum is stored as its numeric value, so renumbering that enum changes what old
			// saves mean.
			linkedCharacter = (int)data.linkedCharacter;
			if (data.countdownUnit != null)
			{
				// The timer stays 0 when no countdownUnit exists.
				countdownTimer = data.countdownUnit.GetTotalSecondsLeft();
			}
		}
	}

	public class ActivitySaveData
	{
		public int echoesCompletionObjective;
		public string echoesCompletionUUID;
		public bool echoesListened;
		public List<ActivityEchoesSave> activityEchoes = new List<ActivityEchoesSave>();

		/// <summary>
		/// activity data overrider
		/// </summary>
		public ActivitySaveData()
		{
			// Reads the static ActivitySet_Echoes state at construction. It then adds one
			// ActivityEchoesSave per set, in list order.
			this.echoesCompletionObjective = (int)ActivitySet_Echoes.echoesCompletionObjective;
			this.echoesCompletionUUID = ActivitySet_Echoes.echoesCompletionUUID;
			this.echoesListened = ActivitySet_Echoes.echoesListened;
			foreach (ActivitySet_Echoes item in ActivitySet_Echoes.liste)
			{
				this.activityEchoes.Add(new ActivityEchoesSave(item));
			}
		}
	}

	public class ActivityEchoesSave
	{
		public string UUID;
		/// <summary>
		/// gameobject savearray :
		/// [0] - echoesIntro light CT
		/// [1] - echoesGB interactible
		/// [2] - echoesWaiting LightCT
		/// [3] - echoesOptional
		/// </summary>
		public bool[] gbActives;
		public string cexWaiting;
		public string cexComplete;

		public ActivityEchoesSave(ActivitySet_Echoes _set)
		{
			// Always four slots, matching the index layout in the summary above.
			this.gbActives = new bool[4]
			{
			default(bool),
			default(bool),
			default(bool),
			default(bool)
			};
			this.UUID = _set.storyFileSet.UUID;

			// storyIntroLightCT and interactiveElement are read without a null check, so every set
			// must have both.
			this.gbActives[0] = _set.storyIntroLightCT.gameObject.activeSelf;
			this.gbActives[1] = _set.interactiveElement.gameObject.activeSelf;

			// Unity's bool conversion is false for a missing or destroyed light, and that case
			// saves false and an empty name.
			if (_set.waitingLightCT)
			{
				this.gbActives[2] = _set.waitingLightCT.gameObject.activeSelf;
				// The null-conditional chain gives null, not "", when the light has no cEX.
				this.cexWaiting = _set.waitingLightCT?.cEX?.name;
			}
			else
			{
				this.gbActives[2] = false;
				this.cexWaiting = "";
			}

			// Null when no cexCompleteSave exists. Otherwise the name with its whitespace removed
			// by RemoveWhitespace.
			this.cexComplete = _set.cexCompleteSave?.name.RemoveWhitespace();

			if (_set.opt_listenContainer != null)
			{
				this.gbActives[3] = _set.opt_listenContainer.gameObject.activeSelf;
			}
			else
			{
				this.gbActives[3] = false;
			}
		}
	}

	/// <summary>
	/// Serializable key/value pair that stands in for one dictionary entry.
	/// </summary>
	[Serializable]
	public class CamLocEntry
	{
		public int locPropertyID;
		public int variation;
	}

	public class CamLocData
	{
		public List<CamLocEntry> locAndCam = new List<CamLocEntry>();

		public CamLocData()
		{
			// One entry per key of CamLocVariation.listeLocAndCam, in the dictionary's enumeration
			// order.
			this.locAndCam = CamLocVariation.listeLocAndCam
				.Select(kvp => new CamLocEntry { locPropertyID = kvp.Key, variation = kvp.Value })
				.ToList();
		}
	}

	/// <summary>
	/// meta savedata for other files
	/// </summary>
	public class OtherFileData
	{
		public List<OtherFileSaveData> liste = new List<OtherFileSaveData>();

		public OtherFileData() 
		{ 
			// Only the name and UUID of each OtherFile are saved.
			foreach (OtherFile data in OtherFile.liste)
			{
				this.liste.Add(new OtherFileSaveData(data.nom, data.UUID));
			}
		}
	}

	public class OtherFileSaveData
	{
		public string nom = "unnamed";
		public string UUID = "";

		public OtherFileSaveData(string _nom, string _UUID)
		{
			this.nom = _nom;
			this.UUID = _UUID;
		}
	}

	/// <summary>
	/// Meta savedata for codeblocks (VPACK subfiles)
	/// </summary>
	public class CodeBlockFileData
	{
		public List<CodeBlockFileSaveData> liste = new List<CodeBlockFileSaveData>();

		public CodeBlockFileData()
		{
			foreach (CodeBlockFile data in CodeBlockFile.liste)
			{
				this.liste.Add(new CodeBlockFileSaveData(data.codeBlockType, data.UUID));
			}
		}


	}

	/// <summary>
	/// Meta savedata for codeblocks (VPACK subfiles)
	/// </summary>
	public class CodeBlockFileSaveData
	{
		public int codeBlockType;
		public string UUID = "";

		public CodeBlockFileSaveData(CodeBlockType _codeBlockType, string _UUID)
		{
			// Stored as the enum's int value.
			this.codeBlockType = (int)_codeBlockType;
			this.UUID = _UUID;
		}
	}

	/// <summary>
	/// Meta savedata for vpack main files
	/// </summary>
	public class VPackSaveData
	{
		public List<VPackFileSaveData> liste = new List<VPackFileSaveData>();

		public VPackSaveData()
		{
			foreach (VPackFile data in VPackFile.liste)
			{
				// Passes the live dataSlices list, which VPackFileSaveData copies into per-slice
				// records.
				this.liste.Add(new VPackFileSaveData(data.nom, data.colorPaletteID, data.needsReading, data.outdated, data.dataSlices, data.UUID));
			}
		}

	}

	/// <summary>
	/// Gives access to a dataslice save data
	/// </summary>
	public class DataSliceSaveData
	{
		public int cb;
		public int cp;
		public bool ex;
		public int ffid;
		public bool c2;

		/// <summary>
		/// Copies codeblockType as an int into cb, colorInPalette into cp, extracted into ex, ffid,
		/// and isCyphered into c2.
		/// </summary>
		public DataSliceSaveData(DataSlice slice)
		{
			this.cb = (int)slice.codeblockType;
			this.cp = slice.colorInPalette;
			this.ex = slice.extracted;
			this.ffid = slice.ffid;
			this.c2 = slice.isCyphered;
		}
	}


	/// <summary>
	/// Vpack file save data containing dataSlices
	/// </summary>
	public class VPackFileSaveData
	{
		public readonly string nom;
		/// <summary>
		/// color palette ID
		/// </summary>
		public int cID;
		public bool needsR;
		public bool outdated;
		public string UUID;
		public List<DataSliceSaveData> slices = new List<DataSliceSaveData>();

		public VPackFileSaveData(string _nom, int _cID, bool _needsR, bool _outdated, List<DataSlice> _slices, string _UUID)
		{
			this.nom = _nom;
			this.cID = _cID;
			this.needsR = _needsR;
			this.outdated = _outdated;
			this.UUID = _UUID;

			// Null slices are skipped, so the saved list can be shorter than the live one and
			// indices need not match.
			foreach (DataSlice slice in _slices.Where(s => s != null))
			{
				this.slices.Add(new DataSliceSaveData(slice));
			}
		}
	}

	public class VirtualWorldSaveData
	{
		public class SphereSaveData
		{
			public readonly bool active;
			public readonly int interfaceUnivID;

			public string vpackFileUUID;

			/// <summary>
			/// Keeps the sphere's active state, its interface ID and the UUID of its pack. The UUID
			/// is null when no pack is set.
			/// </summary>
			public SphereSaveData(DataSphere _sphere)
			{

				if (this.interfaceUnivID != -1)
				{
					this.active = _sphere.gameObject.activeSelf;
					this.interfaceUnivID = _sphere.interfaceID;
					this.vpackFileUUID = _sphere.pack?.UUID;
				}
			}

		}

		public readonly VirtualBuildCommonData garageSkidData;
		public readonly int replikaMorphListID;
		public readonly List<Vector3> gridPositionsSc = new List<Vector3>();
		public readonly List<SC_SubData> superc = new List<SC_SubData>();
		public readonly List<SCHub_SubData> hubs = new List<SCHub_SubData>();
		public readonly List<SphereSaveData> spheres = new List<SphereSaveData>();
		public readonly TimeUnitDateSubSaveData time_DangerousSeaEnds;
		public readonly float minimumCapSMap;
		public readonly float sealedDoorsCountdownSeconds;




		public VirtualWorldSaveData()
		{
			foreach (Supercalculateur sc in Supercalculateur.listeSc)
			{
				this.superc.Add(new SC_SubData(sc));
			}

			foreach (SupercalculateurHub sh in SupercalculateurHub.listeSh)
			{
				this.hubs.Add(new SCHub_SubData(sh));
			}

			// Spheres with interfaceID -1 are not saved.
			foreach (DataSphere sphere in DataSphereManager.instance.liste.Where(_sphere => _sphere.interfaceID != -1))
			{
				this.spheres.Add(new SphereSaveData(sphere));
			}

			// Saves -1 when there is no replika parameter object, no supercomputer on it, or a
			// currentSeed of -1.
			if (VarG.replikaParam && VarG.replikaParam.superc != null && VarG.replikaParam.currentSeed != -1)
			{
				this.replikaMorphListID = VarG.replikaParam.superc.listID;
			}
			else
			{
				this.replikaMorphListID = -1;
			}
			this.garageSkidData = new VirtualBuildCommonData(VarG.garageSkid);
			// Stores the same list reference, replacing the initializer's list, so later edits to
			// VarG.gridPositionsSc show up in this snapshot.
			this.gridPositionsSc = VarG.gridPositionsSc;

			// No version of DangerLevelAlgorithm_SMap keeps a time_DangerousSeaEnds timer and nothing reads it
			// back; the field stays null.
			// this.time_DangerousSeaEnds = DangerLevelAlgorithm_SMap.instance.time_DangerousSeaEnds.GenerateSave();
			this.minimumCapSMap = DangerLevelAlgorithm_SMap.instance.minimumCap;

			// Without sealed doors the countdown stays at zero. No version of TerritoireReplika keeps a
			// CU_DoorsSealed countdown and nothing reads it back, so it stays at zero.
			// if (VarG.replikaParam &&VarG.replikaParam.CU_DoorsSealed != null)
			// {
			// 	this.sealedDoorsCountdownSeconds = VarG.replikaParam.CU_DoorsSealed.GetTotalSecondsLeft();
			// }
		}




	}

	public class RewindableStateData
	{
		public List<RewindableStateSubData> states = new List<RewindableStateSubData>();

		public RewindableStateData()
		{
			// One record per registered state, keyed by its uuid.
			foreach (RewindableState state in RewindableState.AllRegistered)
			{
				this.states.Add(new RewindableStateSubData(state));
			}
		}
	}

	public class RewindableStateSubData
	{
		public string uuid;
		public int currentValue;
		public int anchorValue;
		public long firstChangeTicks;

		public RewindableStateSubData(RewindableState _state)
		{
			this.uuid = _state.uuid;
			this.currentValue = _state.CurrentValue;
			this.anchorValue = _state.AnchorValue;
			// The first-change date is saved as its Ticks count.
			this.firstChangeTicks = _state.FirstChangeDate.Ticks;
		}
	}

	public class DevicePlayerSubData
	{
		public readonly int opStatus;
		public readonly string itUUID = "";

		/// <summary>
		/// A null player leaves opStatus 0 and itUUID empty.
		/// </summary>
		public DevicePlayerSubData(RealWorld.Inventory.Lecteur lecteurInstance)
		{
			if (lecteurInstance != null)
			{
				if (lecteurInstance.HasCurrentItem())
				{
					itUUID = lecteurInstance.currentItem.item.UUID;
				}
				else
				{
					itUUID = "";
				}
				// The open/close status is stored as its enum int value.
				opStatus = (int)lecteurInstance.interactiveElement.openCloseStatus;
			}
		}

	}

	/// <summary>
	/// MMORPG TChat subdata, contains the message and links it with a target (ringctrl)
	/// </summary>
	public class TChat_Save
	{
		public int saveUserChara;
		public int saveUserCostume;
		public int saveReceiverChara;
		public int saveReceiverCostume;

		public string smsTXT = "";
		/// <summary>
		/// Starts at -1, but the constructor always overwrites it with _osTarget.
		/// </summary>
		public int osTarget = -1;

		public TChat_Save(int _osTarget, string _smsTXT, int _userChara, int _userCostume, int _receiverChara, int _receiverCostume)
		{
			this.osTarget = _osTarget;
			this.smsTXT = _smsTXT;
			this.saveUserChara = _userChara;
			this.saveUserCostume = _userCostume;
			this.saveReceiverChara = _receiverChara;
			this.saveReceiverCostume = _receiverCostume;
		}
	}

	/// <summary>
	/// Savedata unit able to link effectively FFDD files to their saved state after PostSceneInit (acehes)
	/// </summary>
	public class FolderFileREF_PostInit_Save
	{
		public string nom;
		public int fileType;
		public int subFolderType;
		public string UUID;
		public bool cyphered;
		public bool needsReading;

		/// <summary>
		/// Copies the reference's fields, with fileType and subFolderType stored as ints.
		/// </summary>
		public FolderFileREF_PostInit_Save(IFSCL.Programs.FolderFileREF folderFileRef)
		{
			this.nom = folderFileRef.nom;
			this.fileType = (int)folderFileRef.fileType;
			this.subFolderType = (int)folderFileRef.subFolderType;
			this.UUID = folderFileRef.UUID;
			this.cyphered = folderFileRef.cyphered;
			this.needsReading = folderFileRef.needsReading;
		}

	}

	/// <summary>
	/// store weather progression and status
	/// </summary>
	public class RealMapItemWeatherCalculationData : RealMapItemData
	{
		public RealMapItemWeatherCalculationData(RealWeatherCalculation _item)
		{
			// The inherited BaseSave does all the copying. This subclass adds no fields.
			this.BaseSave(_item);
		}
	}

	/// <summary>
	/// store prgscanner data (isblue)
	/// </summary>
	public class PrgScannerIndivSubData
	{
		public bool isBlue;
		public string wUUID;
		public string prgLinkWUUID = "";

		/// <summary>
		/// wUUID identifies the scanner entry and prgLinkWUUID the linked entry. An empty link is
		/// stored as passed.
		/// </summary>
		public PrgScannerIndivSubData(string _wUUID, bool _isBlue, string _prgLinkWUUID)
		{
			this.wUUID = _wUUID;
			this.isBlue = _isBlue;
			this.prgLinkWUUID = _prgLinkWUUID;
		}
	}

	/// <summary>
	/// store a vpackseed savedata
	/// </summary>
	public class CodeBlockSeed_Data
	{
		public readonly List<MethodSeedData> methodSeedData = new List<MethodSeedData>();

		public CodeBlockSeed_Data(BlockCodeSeed data)
		{
			// Keeps the seed's methodSeeds order, which LoadMSeed reproduces.
			foreach (MethodSeed methodSeed in data.methodSeeds)
			{
				this.methodSeedData.Add(new MethodSeedData(methodSeed));
			}


		}

		/// <summary>
		/// Returns a new list on every call, with one MethodSeed per saved entry in the stored
		/// order, each rebuilt by LoadMS.
		/// </summary>
		public List<MethodSeed> LoadMSeed()
		{
			List<MethodSeed> result = new List<MethodSeed>();

			foreach (MethodSeedData singleData in this.methodSeedData)
			{
				result.Add(singleData.LoadMS());
			}


			return result;
		}




	}
}
