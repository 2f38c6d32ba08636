/*
 * Per-location settings asset holding the world scene link, study and research flags, lighting,
 * shadow, fog and camera values. PRE_LOAD fills a static cache from the DatabaseLC resources
 * folder, and Get searches that cache for the asset matching a location. Instance methods then
 * check or additively load the location's scene, resolve its translated name and decide whether
 * studying or coding is allowed. Static editor hooks push changed angle or inspector values into
 * the ambiance manager.
 */
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL
{
	public class LocConfig : ScriptableObject
	{
		public LocationProperty location;

		public WorldType worldType;

		public AdditiveWorld sceneLink;

		[Header("STUDY CODE ANALYZE")]
		public bool canStudyOrCode;

		public bool canResearch;

		[Header("Atmospheres")]
		public MusicPreset presetMusic;

		public AtmospherePreset atmospherePreset;

		public FloorType mainFloorType = FloorType.grass;

		public AtmospherePerspective atmospherePerspective = AtmospherePerspective.none;

		[Space]
		public bool dlightOff;

		public bool dlightChara;

		public bool charaShadowsDayOff;

		public bool charaShadowsNightOff;

		/// <summary>
		/// FormerlySerializedAs lets assets saved under the older field name keep their value when
		/// Unity deserializes them.
		/// </summary>
		[FormerlySerializedAs("charaShadowsSunsetSunriseOff")]
		public bool charaShadowsTwilightOff;

		public Color day_dlightChara;

		[FormerlySerializedAs("sunset_dlightChara")]
		public Color dusk_dlightChara;

		public Color night_dlightChara;

		public Color red_dlightChara;

		[FormerlySerializedAs("sunrise_dlightChara")]
		public Color dawn_dlightChara;

		[Space]
		public bool exteriorElements;

		public bool hasSkyInfluence;

		public bool useBlobShadow;

		public bool strongShadows;

		public bool enableFog;

		public bool defaultFogsColors;

		public Color fogDayColor;

		public Color fogNightColor;


		/// <summary>
		/// Hidden light rotations, one for each of day, dusk, night, red and dawn, all defaulting
		/// to identity.
		/// </summary>
		[HideInInspector]
		public Quaternion dayLightAngleNew = Quaternion.identity;

		[HideInInspector, FormerlySerializedAs("sunsetLightAngleNew")]
		public Quaternion duskLightAngleNew = Quaternion.identity;

		[HideInInspector]
		public Quaternion nightLightAngleNew = Quaternion.identity;

		[HideInInspector]
		public Quaternion redLightAngleNew = Quaternion.identity;

		[HideInInspector, FormerlySerializedAs("sunriseLightAngleNew")]
		public Quaternion dawnLightAngleNew = Quaternion.identity;

		[HideInInspector]
		public float shadowLevelDay = 1f;

		[HideInInspector]
		public float shadowLevelOthers = 1f;

		/// <summary>
		/// Fog distances as two-component vectors, each defaulting to 10 and 500.
		/// </summary>
		[HideInInspector]
		public Vector2 defaultFogDistance = new Vector2(10f, 500f);

		[HideInInspector]
		public Vector2 fogDayDistance = new Vector2(10f, 500f);

		[HideInInspector]
		public Vector2 fogNightDistance = new Vector2(10f, 500f);

		[HideInInspector]
		public Vector2 fogRedQuakeDistance = new Vector2(10f, 500f);

		[Space]
		public MixedLayerMask camCullingMask;

		public int camClippingDistance = 999;

		public RealCameraType camTypeBase = RealCameraType.tps;

		public UnityEngine.Sprite btnVisual;

		[Space, HideInInspector]
		public Vector3 crdPOS = new Vector3(0f, 0f, 0f);

		[HideInInspector]
		public Quaternion crdROT = Quaternion.identity;

		public static LocConfig[] loaded;

		public static void PRE_LOAD()
		{
			if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("PRE_LOAD - LocationConfig");
}
// LoadAll returns every LocConfig under this path, and the array's order decides which asset Get
// returns when two share a location.
loaded = Resources.LoadAll<LocConfig>("DatabaseLC/");
			if (loaded == null)
				{
				UnityEngine.Debug.LogError("Location configs cannot be found");
}
		}

		public static LocConfig Get(LocationProperty _loc, bool canBeNull = false)
		{
			// In edit mode the cache may be empty, so it is filled on demand. In play mode Get
			// relies on PRE_LOAD having already run.
			if (!Application.isPlaying && loaded == null)
			{
				PRE_LOAD();
			}

			// Linear search where the first asset whose location matches wins. With no match it
			// returns null, and it also logs an error unless canBeNull is set.
			foreach (LocConfig c in loaded)
			{
				if (c.location == _loc)
				{
					return c;
				}
			}
			if (!canBeNull)
			{
				Debug.LogError("cannot find locConfig for " + _loc.ToString());
			}
			return null;
		}

		public bool IsSceneWorldLoaded()
		{
			for (int i = 0; i < UnityEngine.SceneManagement.SceneManager.sceneCount; i++)
			{
				UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetSceneAt(i);
				// Compares the scene name with the sceneLink enum name ignoring case, so a link
				// named Foo matches a loaded scene called "foo".
				if (scene.name.ToLower() == sceneLink.ToString().ToLower() && scene.isLoaded)
					return true;
			}
			return false;
		}

		public string GetTranslatedName()
		{
			return MSG.GetName(location.ToString().ToLower());
		}

		public void LoadIfNotThere()
		{
			// Loads only when the location manager has no loaded entry for this location.
			// Hermitage and ishihouse world types map to fixed scene names, and every other type
			// uses the sceneLink enum name.
			if (LocManager.GetInLoadedList(this.location, true) == null)
			{
				if (this.worldType == WorldType.hermitage)
				{
					SceneLoadManager.LoadAdditional("Hermitage");
				}
				else
				{
					if (this.worldType == WorldType.ishihouse)
					{
						SceneLoadManager.LoadAdditional("IshiHouse");
					}
					else
					{
						SceneLoadManager.LoadAdditional(this.sceneLink.ToString());
					}
				}
				}
}

		public bool CanStudyOrCodeNow()
		{
			// In Story mode a study-capable location is usable only when its enum value equals the
			// runtime value of the exclusive work location constant. For example, location 5 with
			// runtimeValue 5 gives true, while runtimeValue 3 gives false. Outside Story mode the
			// flag alone decides.
			if (this.canStudyOrCode && VarG.gameMode == GameMode.Story)
			{
				return (int)this.location == StoryConstantList.GetREF(StoryConstantType.exclusiveWorkLocation).runtimeValue;
}
return this.canStudyOrCode;
		}

		public UnityEngine.Sprite GetButtonVisual()
		{
			return btnVisual;
		}

		public static void OnAngleValueChanged()
		{
			IFSCL.RealWorld.AmbianceManager.instance.UpdateLightAngle();
		}

		public static void OnInspectorValueChanged()
		{
			// Only outside play mode, it re-applies the current time unit and then re-sets the
			// ambiance with the current sky and weather, so inspector edits show at once.
			if (!Application.isPlaying)
			{
				TimeManager.ABSTRACT_TIME.SetCurrentUnit(TimeManager.ABSTRACT_TIME.GetCurrentUnit(), true);
				IFSCL.RealWorld.AmbianceManager.instance.SetAmbiance(IFSCL.RealWorld.AmbianceManager.instance.GetCurrentSky(), IFSCL.RealWorld.AmbianceManager.instance.GetCurrentWeather(), false);
			}
}
	}
}
