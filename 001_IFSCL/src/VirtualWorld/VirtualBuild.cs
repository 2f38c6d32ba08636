/*
 * Keeps every virtual build in static registries and schedules the called ones as a queue that
 * runs one after another. Each instance registers itself in listeVirtualBuilds on Awake, and
 * AddToBuildList appends it to buildsCalled, whose order is the build order. SetupReadyTimes walks
 * that queue and delays each build by the summed timeNeeded of the builds before it, so the last
 * entry ends last. RAZ_AllVb stops the timers and empties the queue, while RAZ_AllVb_FromRestart
 * clears all three lists. Subclasses react to status changes and submit saves through the virtual
 * hooks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld
{
	public class VirtualBuild : MonoBehaviour
	{	
		        
		// Variables Static
		public static List<VirtualBuild> listeVirtualBuilds = new List<VirtualBuild>();
		/// <summary>
		/// Queue order is build order; after SetupReadyTimes the last entry holds the latest end
		/// time.
		/// </summary>
		public static List<VirtualBuild> buildsCalled = new List<VirtualBuild>();
		public static List<VirtualBuild> buildsCalled_Save = new List<VirtualBuild>();

		[SerializeField]
		private VirtualBuildStatus status;
		public string nom = "vBuild_unknown";
		[HideInInspector]
		public string buildCode = "0000";
		[HideInInspector]
		public VirtualBuildValue overallValue = VirtualBuildValue.structure;
		[HideInInspector]
		public string translatedName = ""; //"Name of the build as is displayed in the virtualBuildWindows"
		[HideInInspector]
		public VirtualBuildWindow windowType = VirtualBuildWindow.lyokoAssembler;
		[HideInInspector]
		public bool isOption = false;

		public TimeUnitDateManager time_BuildEnds;
		public TimeUnitDateManager timeReadyWithoutExtras;
		public int timeNeeded = 0;
		public bool savedSubmitOnce;

		public static TimeUnitDateManager GetFurthestBuildEnd()
		{
			// Reads the last queued build, on the assumption that the queue was scheduled by
			// SetupReadyTimes.
			if (buildsCalled.Count > 0)
			{
				return buildsCalled[buildsCalled.Count - 1].time_BuildEnds;
			}
			else
			{
				return null;
			}

		}

		public static bool AreAllBuildFinished()
		{
			// An empty queue counts as not finished, so callers get false when nothing was called.
			if (buildsCalled.Count > 0)
			{
				return !buildsCalled[buildsCalled.Count - 1].time_BuildEnds.IsRUNNING();
			}
			else
			{
				Debug.Log("BUILD CALLED ARE AT 0");
				return false;
			}
		}

		public static void RAZ_AllVb_FromRestart()
		{

			buildsCalled.Clear();
			listeVirtualBuilds.Clear();
			buildsCalled_Save.Clear();

		}

		public virtual string GenerateBuildCode(string baseLetter1, string baseLetter2)
		{
			// Random.Range with ints excludes the upper bound, giving 10 to 98, so codes take the
			// form "42s17k": two digits, a lowercased letter, two digits, a lowercased letter.
			string retstr = Random.Range(10, 99).ToString() + baseLetter1.ToLower() + Random.Range(10, 99).ToString() + baseLetter2.ToLower();
			return retstr;
		}

		public void SetStatus(VirtualBuildStatus _status)
        {
			if(_status != status)
            {
				UnityEngine.Debug.Log(nom + " setStatus " + _status.ToString());
				status = _status;
				OnStatusChanged();
            }
			// Runs on every call, even when the status is unchanged; OnStatusChanged runs only on
			// a real change.
			OnStatusUpdated();
        }

		public VirtualBuildStatus GetStatus()
        {
			return status;
        }

		public void SetupReadyTime(int _additionalDF)
		{
			if (time_BuildEnds == null)
			{
				time_BuildEnds = new TimeUnitDateManager();
			}

			// The end timer includes the queue offset, while timeReadyWithoutExtras below counts
			// only this build's own timeNeeded.
			time_BuildEnds.Set(timeNeeded + _additionalDF, AgendaTimeMarkerType.buildEnds, "");
			if(timeReadyWithoutExtras == null)
            {
				timeReadyWithoutExtras = new TimeUnitDateManager();
            }
			timeReadyWithoutExtras.Set(timeNeeded, AgendaTimeMarkerType.none, "");
			UnityEngine.Debug.Log("SetupReadyTime - timeReady - " + GetTranslatedName() + ": " + time_BuildEnds.GetDateTime().ToShortTimeString());
		}

		public static void SetupReadyTimes()
		{
			int i = 0;
			int df = 0;
			foreach (VirtualBuild g in buildsCalled)
			{
				g.SetupReadyTime(df);
				// buildsCalled[i] is the same item as g. With timeNeeded 3, 5 and 2, the offsets
				// are 0, 3 and 8, so the builds end at 3, 8 and 10.
				df = df + buildsCalled[i].timeNeeded;
				i++;
			}
		}

		public static bool NeedLyokoWindow()
		{
			foreach (VirtualBuild g in buildsCalled)
			{
				if (g.windowType == VirtualBuildWindow.lyokoAssembler)
				{
					return true;
				}
			}
			return false;
		}

		public static bool NeedSkidWindow()
		{
			foreach (VirtualBuild g in buildsCalled)
			{
				if (g.windowType == VirtualBuildWindow.skidAssembler)
				{
					return true;
				}
			}
			return false;
		}

		public static bool NeedNavskidWindow()
		{
			foreach (VirtualBuild g in buildsCalled)
			{
				if (g.windowType == VirtualBuildWindow.navskidAssembler)
				{
					return true;
				}
			}
			return false;
		}

		public string GetNom()
		{
			return nom;
		}

        public void SetNom(string _nom)
        {
			nom = _nom;
        }

        public string GetTranslatedName()
		{
			return translatedName;
		}

        public void GenerateBuildInfo(string _nameToTranslate, VirtualBuildWindow _windowType, int _compilationTotal_DF, bool _isOption = false)
		{
			// "skidbladnir" is kept as is rather than being looked up through MSG.GetName.
			if (_nameToTranslate == "skidbladnir")
			{
				translatedName = _nameToTranslate;
			}
			else
			{
				translatedName = MSG.GetName(_nameToTranslate);
			}

			windowType = _windowType;
			// Only lyokoAssembler builds count as structure; every other window type is treated as
			// seaVehicle.
			switch (windowType)
			{
				case VirtualBuildWindow.lyokoAssembler:
					overallValue = VirtualBuildValue.structure;
					break;
				default:
					overallValue = VirtualBuildValue.seaVehicle;
					break;
			}
			isOption = _isOption;


			timeNeeded = _compilationTotal_DF;

			// The name must have at least two characters, or Substring throws
			// ArgumentOutOfRangeException.
			buildCode = GenerateBuildCode(_nameToTranslate.Substring(0, 1), _nameToTranslate.Substring(1, 1));
		}

        private void Awake()
		{
			// The Contains check stops a second Awake on the same instance from registering it
			// twice.
			if (listeVirtualBuilds.Contains(this) == false)
			{
				listeVirtualBuilds.Add(this);
			}
			time_BuildEnds = new TimeUnitDateManager();
			timeReadyWithoutExtras = new TimeUnitDateManager();
		}

		public void AddToBuildList()
        {
			buildsCalled.Add(this);
        }

		public static void RAZ_AllVb(bool razInCreation = false)
		{
			// The first pass covers only queued builds and may reset a build's status, which fires
			// its status hooks. The second pass reaches every registered build, including ones
			// never queued.
			foreach (VirtualBuild g in buildsCalled)
			{
				if(razInCreation && g.GetStatus() == VirtualBuildStatus.inCreation)
                {				
					g.SetStatus(VirtualBuildStatus.notCreated);
                }
				if(g.time_BuildEnds != null)
				{
					g.time_BuildEnds.DESACTIVER();

				}
				if(g.timeReadyWithoutExtras != null)
                {
					g.timeReadyWithoutExtras.DESACTIVER();

				}
			}

			foreach (VirtualBuild g in listeVirtualBuilds)
			{
				if (g.time_BuildEnds != null)
				{
					g.time_BuildEnds.DESACTIVER();
				}
				if (g.timeReadyWithoutExtras != null)
				{
					g.timeReadyWithoutExtras.DESACTIVER();
				}
				g.ResetSubmits();
			}

			// Only the queue is emptied; the registry keeps its builds for later lookups.
			buildsCalled.Clear();
		}

		public virtual void OnStatusUpdated()
		{

		}

		public virtual void ResetSubmits()
		{

		}

		public virtual void SaveSubmits()
		{
			UnityEngine.Debug.Log("save submits " + nom);
			savedSubmitOnce = true;
		}

		public virtual void RestoreSubmits()
		{
			UnityEngine.Debug.Log("restore submits " + nom);
		}

		public virtual void OnStatusChanged()
        {

        }

		public static void CompleteAllNow()
		{
			foreach (VirtualBuild vb in buildsCalled)
			{
				// An offset of 0 means each build ends after its own timeNeeded, without waiting
				// for the builds ahead of it.
				vb.SetupReadyTime(0); ;
			}
		}

        public static void RTTP_AllVb(int dayFragmentsToRemove)
		{
			foreach (VirtualBuild vb in buildsCalled)
			{
				// Both timers are shifted by the same amount, so the gap between them stays the
				// same.
				if(vb.time_BuildEnds != null)
					vb.time_BuildEnds.RemoveTimeUnits(dayFragmentsToRemove);

				if (vb.timeReadyWithoutExtras != null)
					vb.timeReadyWithoutExtras.RemoveTimeUnits(dayFragmentsToRemove);
			}
		}

		public static VirtualBuild GetBuildableByName(string _a)
		{
			// Searched in this order: territories, over vehicles, sea vehicles, then the maze and
			// skid garage aliases. The first match wins, and null comes back if nothing matches.
			foreach (Territoire t in VarG.scLyoko.listeTerritoires)
			{
				if(t.GetNom().ToLower() == _a.ToLower() || t.GetTranslatedName().ToLower() == _a.ToLower())
				{
					return t;
				}
				else if(t.IsNamed(_a.ToLower()))
				{
					return t;
				}
			}
			foreach(OverVehicle o in OverVehicle.listeOverv)
			{

				if (string.Equals(o.nom, _a, System.StringComparison.CurrentCultureIgnoreCase) || o.GetTranslatedName().ToLower() == _a.ToLower())
				{
					return o;

				}
			}
			foreach(SeaVehicle s in SeaVehicle.listeSeaVehicles)
			{
				// The "skid" alias is compared exactly, so it is case-sensitive, unlike the name
				// checks beside it.
				if(string.Equals(s.nom, _a, System.StringComparison.CurrentCultureIgnoreCase) || s.GetTranslatedName().ToLower() == _a.ToLower() || (s == VarG.skidbladnir && _a == "skid"))
				{
					return s;
				}
			}
			if(_a.ToLower() == "maze" || string.Equals(_a, VarG.scLyoko.mazeManager.GetTranslatedName(), System.StringComparison.CurrentCultureIgnoreCase))
			{
				return VarG.scLyoko.mazeManager;
			}
			if (_a.ToLower() == "garageskid" || string.Equals(_a, VarG.garageSkid.GetTranslatedName(), System.StringComparison.CurrentCultureIgnoreCase))
			{
				return VarG.garageSkid;
			}



			return null;
		}
	}
}
