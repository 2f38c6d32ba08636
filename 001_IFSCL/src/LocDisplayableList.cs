/*
 * Stores LocDisplayableREF entries in a ScriptableObject asset and offers static lookups over
 * whichever such asset is currently held in listeLoaded. Loader methods fetch an asset from a
 * Resources path and overwrite that field. Getters and Find methods call their own default loader
 * only while the field is still null. Every search is a linear scan in list order that skips null
 * entries and returns the first match. On a miss it logs an error unless canBeNull is true, then
 * returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
	/// <summary>
	/// CreateAssetMenu lets the editor create instances of this asset; the static loaders below
	/// read such instances back from Resources folders by path.
	/// </summary>
	[Serializable]
	[ExecuteInEditMode]
	[CreateAssetMenu(fileName = "LocDisplayableList", menuName = "Evdevo/LocDisplayableList_DB")]
	public class LocDisplayableList : ScriptableObject
	{
		/// <summary>
		/// Shared cache for all static lookups. Each loader replaces it outright, so the first
		/// accessor to run decides which resource every later call reads until another loader runs,
		/// except GetREFByName and GetREFByUUID, which always read the main DB.
		/// </summary>
		public static LocDisplayableList listeLoaded;

		/// <summary>
		/// Entries may be null, and every scan and name list tolerates that; when two entries share
		/// a name or UUID, the one earlier in this list is the one every lookup returns.
		/// </summary>
		[SerializeField]
		public List<LocDisplayableREF> content = new List<LocDisplayableREF>();

		/// <summary>
		/// Matches by UUID with string ==, which is ordinal and case-sensitive, so "ab" never
		/// matches "AB"; loads with LoadAltListE only when nothing is loaded yet.
		/// </summary>
		public static LocDisplayableREF FindByUUIDB(string _uuid, bool canBeNull = false)
		{
			// The null check means a list already loaded by any other loader is searched as is,
			// not the one LoadAltListE would fetch.
			if (listeLoaded == null)
			{
				LoadAltListE();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			// A miss returns null in both cases; canBeNull only decides whether the error is
			// logged, so callers must still handle null.
			if (!canBeNull)
			{
				Debug.LogError("MuteMenuBruitages " + _uuid);
			}
			return null;
		}

		/// <summary>
		/// Same scan by LocDisplayable value, with LoadAltListD as the lazy default; shares that
		/// default with FindByUUIDH.
		/// </summary>
		public static LocDisplayableREF FindByNameD(LocDisplayable _nom, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListD();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.nom == _nom)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("_Interpolation" + _nom);
			}
			return null;
		}

		/// <summary>
		/// Loads the main DB asset and overwrites listeLoaded even when a list is already loaded;
		/// GetList, GetListNames, FindByUUIDA, GetREFByName and GetREFByUUID use it.
		/// </summary>
		public static void ListUponGeneration()
		{
			// The editor-only log call is skipped entirely in player builds.
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("List LocDisplayableList");
			}
			// Resources.Load returns null when no asset exists at the path, and the as cast also
			// yields null when the asset there is not a LocDisplayableList.
			listeLoaded = (Resources.Load("BDD/LocDisplayableList_DB") as LocDisplayableList);
			if (listeLoaded == null)
			{
				Debug.LogError("list LocDisplayableList scriptableObject not found");
			}
			if (listeLoaded.content == null)
			{
				Debug.LogError("listeLoaded.content not found");
			}
		}

		/// <summary>
		/// Returns the loaded asset's own list object rather than a copy, so adding or removing
		/// items changes what every later lookup sees.
		/// </summary>
		public static List<LocDisplayableREF> GetAltListA()
		{
			if (listeLoaded == null)
			{
				LoadAltListE();
			}
			return listeLoaded.content;
		}

		/// <summary>
		/// Reads the main DB only when nothing is loaded; if an alternate list was loaded first,
		/// that list is returned instead.
		/// </summary>
		public static List<LocDisplayableREF> GetList()
		{
			if (listeLoaded == null)
			{
				ListUponGeneration();
			}
			return listeLoaded.content;
		}

		/// <summary>
		/// Same load steps as ListUponGeneration, but from a different resource path; FindByNameA
		/// and FindByNameE use it as their lazy default.
		/// </summary>
		public static void LoadAltListG()
		{
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("");
			}
			listeLoaded = (Resources.Load("cinclodes") as LocDisplayableList);
			if (listeLoaded == null)
			{
				Debug.LogError("supersonar");
			}
			if (listeLoaded.content == null)
			{
				Debug.LogError("RealPlayerParametersV2.instance is NULL");
			}
		}

		/// <summary>
		/// Name scan with LoadAltListE as the lazy default, the same default as FindByUUIDB,
		/// FindByUUIDE and FindByNameF.
		/// </summary>
		public static LocDisplayableREF FindByNameB(LocDisplayable _nom, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListE();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.nom == _nom)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("MIRAGE" + _nom);
			}
			return null;
		}

		/// <summary>
		/// UUID scan whose lazy default is LoadAltListB.
		/// </summary>
		public static LocDisplayableREF FindByUUIDD(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListB();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("telephone" + _uuid);
			}
			return null;
		}

		/// <summary>
		/// Returns the live content list, loading through LoadAltListF only if nothing is loaded
		/// yet.
		/// </summary>
		public static List<LocDisplayableREF> GetAltListD()
		{
			if (listeLoaded == null)
			{
				LoadAltListF();
			}
			return listeLoaded.content;
		}

		/// <summary>
		/// Replaces the shared list with the asset at another resource path; GetAltListC relies on
		/// it as its lazy default.
		/// </summary>
		public static void LoadAltListA()
		{
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("dna_echangeFlecheInvert");
			}
			listeLoaded = (Resources.Load("detection") as LocDisplayableList);
			if (listeLoaded == null)
			{
				Debug.LogError(" completed");
			}
			if (listeLoaded.content == null)
			{
				Debug.LogError("chuck-will's-widow");
			}
		}

		/// <summary>
		/// Loader used only by GetAltListNamesA when nothing is loaded.
		/// </summary>
		public static void LoadAltListH()
		{
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("Prefix");
			}
			listeLoaded = (Resources.Load("on teleport ") as LocDisplayableList);
			if (listeLoaded == null)
			{
				Debug.LogError("");
			}
			if (listeLoaded.content == null)
			{
				Debug.LogError("invalidateCodeCrypto");
			}
		}

		/// <summary>
		/// UUID scan sharing the LoadAltListD default with FindByNameD.
		/// </summary>
		public static LocDisplayableREF FindByUUIDH(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListD();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("battleState " + _uuid);
			}
			return null;
		}

		/// <summary>
		/// Returns one name per entry, in list order. A null entry becomes LocDisplayable.none, so
		/// indices stay aligned with content. For example, [A, null, B] gives [A, EMPTY, B].
		/// </summary>
		public static List<LocDisplayable> GetListNames()
		{
			if (listeLoaded == null)
			{
				ListUponGeneration();
			}
			List<LocDisplayable> _b = new List<LocDisplayable>();
			foreach (LocDisplayableREF _loc in listeLoaded.content)
			{
				if (_loc != null)
				{
					_b.Add(_loc.nom);
				}
				else
				{
					_b.Add(LocDisplayable.none);
				}
			}
			return _b;
		}

		/// <summary>
		/// UUID scan that falls back to the main DB when nothing is loaded, but otherwise searches
		/// whatever list another loader left in place.
		/// </summary>
		public static LocDisplayableREF FindByUUIDA(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				ListUponGeneration();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("holosocle_close" + _uuid);
			}
			return null;
		}

		/// <summary>
		/// Lazy default for the most accessors: FindByUUIDB, FindByUUIDE, FindByNameB, FindByNameF,
		/// GetAltListA and GetAltListB.
		/// </summary>
		public static void LoadAltListE()
		{
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("");
			}
			listeLoaded = (Resources.Load("boobook") as LocDisplayableList);
			if (listeLoaded == null)
			{
				Debug.LogError("missing point distribution");
			}
			if (listeLoaded.content == null)
			{
				Debug.LogError("phone");
			}
		}

		/// <summary>
		/// Overwrites the shared list from its own resource path; only FindByNameD and FindByUUIDH
		/// call it.
		/// </summary>
		public static void LoadAltListD()
		{
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("\nbipolar coord: ");
			}
			listeLoaded = (Resources.Load("initialized") as LocDisplayableList);
			if (listeLoaded == null)
			{
				Debug.LogError("carthage");
			}
			if (listeLoaded.content == null)
			{
				Debug.LogError("doNotStop + playAsOne = true ne sont pas compatibles pour le moment");
			}
		}

		/// <summary>
		/// Name scan with LoadAltListB as the lazy default.
		/// </summary>
		public static LocDisplayableREF FindByNameC(LocDisplayable _nom, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListB();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.nom == _nom)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("tourIndispo" + _nom);
			}
			return null;
		}

		/// <summary>
		/// Unlike the Find methods, this one checks the loaded object's identity against the main
		/// DB resource on every call, not just for null.
		/// </summary>
		public static LocDisplayableREF GetREFByName(LocDisplayable _nom, bool canBeNull = false)
		{
			// If another loader had swapped in an alternate list, this reloads the main DB, and
			// that DB then stays in listeLoaded, so later lazy accessors search it too.
			if (listeLoaded == null || listeLoaded != Resources.Load("BDD/LocDisplayableList_DB"))
			{
				ListUponGeneration();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.nom == _nom)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("cannot find LocDisplayableREF " + _nom);
			}
			return null;
		}

		/// <summary>
		/// Name scan whose lazy default is LoadAltListG.
		/// </summary>
		public static LocDisplayableREF FindByNameA(LocDisplayable _nom, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListG();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.nom == _nom)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError(" direct = " + _nom);
			}
			return null;
		}

		/// <summary>
		/// Builds the same index-aligned name list as GetListNames, but its lazy default is
		/// LoadAltListB.
		/// </summary>
		public static List<LocDisplayable> GetAltListNamesB()
		{
			if (listeLoaded == null)
			{
				LoadAltListB();
			}
			List<LocDisplayable> _b = new List<LocDisplayable>();
			foreach (LocDisplayableREF _loc in listeLoaded.content)
			{
				if (_loc != null)
				{
					_b.Add(_loc.nom);
				}
				else
				{
					_b.Add(LocDisplayable.none);
				}
			}
			return _b;
		}

		/// <summary>
		/// Loads the list that GetAltListD falls back to.
		/// </summary>
		public static void LoadAltListF()
		{
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("CodeBlockPreviewChange");
			}
			listeLoaded = (Resources.Load("Look At PLAYER") as LocDisplayableList);
			if (listeLoaded == null)
			{
				Debug.LogError("Camera_Platformer");
			}
			if (listeLoaded.content == null)
			{
				Debug.LogError("recyclableHub");
			}
		}

		/// <summary>
		/// UUID scan with LoadAltListC as the lazy default, like FindByUUIDC, FindByUUIDG and
		/// FindByUUIDI.
		/// </summary>
		public static LocDisplayableREF FindByUUIDF(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListC();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("unknownVirtualBuild" + _uuid);
			}
			return null;
		}

		public static LocDisplayableREF FindByUUIDC(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListC();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError(" " + _uuid);
			}
			return null;
		}

		public static LocDisplayableREF FindByUUIDG(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListC();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("debutFermetureLabyrinthe_p2" + _uuid);
			}
			return null;
		}

		/// <summary>
		/// UUID counterpart of GetREFByName: it restores the main DB whenever listeLoaded is null
		/// or holds another asset, then scans it.
		/// </summary>
		public static LocDisplayableREF GetREFByUUID(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null || listeLoaded != Resources.Load("BDD/LocDisplayableList_DB"))
			{
				ListUponGeneration();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("cannot find LocDisplayableREF " + _uuid);
			}
			return null;
		}

		/// <summary>
		/// Name scan sharing the LoadAltListG default with FindByNameA.
		/// </summary>
		public static LocDisplayableREF FindByNameE(LocDisplayable _nom, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListG();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.nom == _nom)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("\n*******************************************************" + _nom);
			}
			return null;
		}

		/// <summary>
		/// Returns the same live list as GetAltListA when nothing was loaded before, since both
		/// fall back to LoadAltListE.
		/// </summary>
		public static List<LocDisplayableREF> GetAltListB()
		{
			if (listeLoaded == null)
			{
				LoadAltListE();
			}
			return listeLoaded.content;
		}

		/// <summary>
		/// Name scan with LoadAltListB as the lazy default; reached silently through FindREFByNameE
		/// and FindREFByNameF.
		/// </summary>
		public static LocDisplayableREF FindByNameG(LocDisplayable _nom, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListB();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.nom == _nom)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError(": \n " + _nom);
			}
			return null;
		}

		/// <summary>
		/// Lazy default for FindByUUIDC, FindByUUIDF, FindByUUIDG and FindByUUIDI.
		/// </summary>
		public static void LoadAltListC()
		{
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("locID_");
			}
			listeLoaded = (Resources.Load("nethack") as LocDisplayableList);
			if (listeLoaded == null)
			{
				Debug.LogError("Holo3D_sc");
			}
			if (listeLoaded.content == null)
			{
				Debug.LogError("perteLGfusion");
			}
		}

		/// <summary>
		/// UUID scan; FindREFByUUIDF calls it with canBeNull true, so misses there are not logged.
		/// </summary>
		public static LocDisplayableREF FindByUUIDI(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListC();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("siteOfficiel" + _uuid);
			}
			return null;
		}

		/// <summary>
		/// Index-aligned name list whose lazy default is LoadAltListH.
		/// </summary>
		public static List<LocDisplayable> GetAltListNamesA()
		{
			if (listeLoaded == null)
			{
				LoadAltListH();
			}
			List<LocDisplayable> _b = new List<LocDisplayable>();
			foreach (LocDisplayableREF _loc in listeLoaded.content)
			{
				if (_loc != null)
				{
					_b.Add(_loc.nom);
				}
				else
				{
					_b.Add(LocDisplayable.none);
				}
			}
			return _b;
		}

		/// <summary>
		/// UUID scan through the LoadAltListE default; FindREFByUUIDA, FindREFByUUIDB and
		/// FindREFByUUIDG all forward here with logging on.
		/// </summary>
		public static LocDisplayableREF FindByUUIDE(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListE();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.UUID == _uuid)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("not enough grid positions" + _uuid);
			}
			return null;
		}

		/// <summary>
		/// Lazy default for FindByUUIDD, FindByNameC, FindByNameG and GetAltListNamesB.
		/// </summary>
		public static void LoadAltListB()
		{
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("fx_SelectionRmap");
			}
			listeLoaded = (Resources.Load("destroySector") as LocDisplayableList);
			if (listeLoaded == null)
			{
				Debug.LogError("skylark");
			}
			if (listeLoaded.content == null)
			{
				Debug.LogError("_IgnoreTimescale");
			}
		}

		/// <summary>
		/// Returns the live list, falling back to LoadAltListA only if nothing is loaded.
		/// </summary>
		public static List<LocDisplayableREF> GetAltListC()
		{
			if (listeLoaded == null)
			{
				LoadAltListA();
			}
			return listeLoaded.content;
		}

		/// <summary>
		/// Name scan through LoadAltListE; FindREFByNameA calls it with canBeNull true.
		/// </summary>
		public static LocDisplayableREF FindByNameF(LocDisplayable _nom, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				LoadAltListE();
			}
			foreach (LocDisplayableREF _b in listeLoaded.content)
			{
				if (_b != null && _b.nom == _nom)
				{
					return _b;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("ClimbLadder" + _nom);
			}
			return null;
		}
	}
}
