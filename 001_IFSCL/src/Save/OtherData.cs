/*
 * Holds miscellaneous saved game state (flags, counters, district maps, team list) and re-applies
 * some of it to live systems after a load. LoadInGame routes the saved energy boost and sneaking
 * mode through their setters, so loading and in-game changes trigger the same refreshes.
 */
using System.Collections.Generic;
using IFSCL.AbstractWorld;
using UnityEngine;



namespace IFSCL.Save
{
	public class OtherData
	{
		public bool carthageDiscovered;

		// Each district's discovered and locked state, kept in the save (DistrictManager).
		public Dictionary<WorldType, bool> w_DiscoveredStatus = new Dictionary<WorldType, bool>();

		public Dictionary<WorldType, bool> w_LockedStatus = new Dictionary<WorldType, bool>();

		public bool scyphozoaDiscovered;

		public bool multiAgentDiscovered;

		public bool strategiesAvailable;

		public bool taldalorDiaryUploaded = true;

		public bool diaryF_possessed;

		public int diaryLockState;

		public bool transferPtcModeVirtual;

		public bool coreAttacksAutoWindowOpening = true;

		public bool netHack_configDone;

		public bool laptopAutoRetrieval = true;

		public int energyBoost;

		public bool blueRttp_MasterUnlocked;

		public bool isRttpFreezed;

		public bool fusionDnaTriggered;

		public bool vcamTiltedMode;

		public int lastReplikaWorldID_for_happeningDestroyReplika = -1;

		public int lastReplikaDestroyedWorldID = -1;

		public int replikaDestroyed;

		public bool sneakingMode;

		public int pulsationLevel;

		public int totalReplikasCreatedOnStart;

		public bool drawerDeliversFloppyDisk;

		public bool toolbarLecteurFD_available = true;

		public bool toolbarLecteurCD_available = true;

		public bool toolbarTelevision_available = true;

		public bool toolbarWeb_available = true;

		public bool toolbarHorloge_available = true;

		public bool toolbarDiaryWriter_available = true;

		public bool toolbarChat_available = true;

		/// <summary>
		/// Starts with three entries, all zero, on a fresh instance.
		/// </summary>
		public List<int> uniqueInterruptorValues = new List<int> { 0, 0, 0 };

		public CostumeType averageEarthCostumeType = CostumeType.EarthS3;

		public List<CharacterBase> playerTeam = new List<CharacterBase>();

		/// <summary>
		/// Needs NetHack3D.instance to exist when called. Re-setting a field to its own value is
		/// deliberate: the setters trigger the refreshes. The NetHack branch runs either way, so
		/// the scene is configured or unset to match the saved flag.
		/// </summary>
		public void LoadInGame()
		{
			SetEnergyBoost(energyBoost);
			SetSneakingMode(sneakingMode);
			if (netHack_configDone)
			{
				NetHack3D.instance.DoFinalConfiguration(true);
			}
			else
			{
				NetHack3D.instance.DoUnsetup();
			}
		}

		/// <summary>
		/// The field is assigned before both UpdateALL calls run.
		/// </summary>
		public void SetSneakingMode(bool onOff)
		{
			sneakingMode = onOff;
			SneakingPoi.UpdateALL();
			SneakingAgent.UpdateALL();
		}

		/// <summary>
		/// The value is stored before EnergyManager.UpdateBoost is called.
		/// </summary>
		public void SetEnergyBoost(int a)
		{
			energyBoost = a;
			EnergyManager.UpdateBoost();
		}
	}
}
