/*
 * Maps each MusicPreset value to the tracks for morning, afternoon, dawn, evening and rainy days,
 * stored in one asset. The list is fetched through GameSceneData.ResourcesLoadReplacement_DB.
 * GetREF and GetRandom load it lazily, and return null if it still cannot be obtained.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace IFSCL.Database
{
	[System.Serializable]
	[ExecuteInEditMode]
	[CreateAssetMenu(fileName = "MusicPresetList", menuName = "Evdevo/MusicPresetList")]
	public class MusicPresetList : ScriptableObject
	{
		[SerializeField]
		public List<MusicPresetREF> content = new List<MusicPresetREF>();
		[SerializeField]
		public static List<MusicPreset> currentMusicList = new List<MusicPreset>();

		public static MusicPresetList listeLoaded;

		public static void PRE_LOAD()
		{
			if (Application.isEditor)
				DirectEditorLoading.Log("PRE_LOAD - List " + nameof(MusicPresetList));
			// The as cast leaves listeLoaded null when the loaded object is not a MusicPresetList.
			listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("MusicPresetList_DB") as MusicPresetList;
		}

		public static MusicPresetREF GetREF(MusicPreset _obj, bool canBeNull = false)
		{
			if (listeLoaded == null)
				PRE_LOAD();
			if (listeLoaded != null)
				foreach (MusicPresetREF _list in listeLoaded.content.Where(_gb => _gb.obj == _obj))
					return _list;

			if (!canBeNull)
				Debug.LogError("cannot find REF " + _obj.ToString());
			return null;
		}
		public static MusicPresetREF GetRandom()
		{
			if (listeLoaded == null)
				PRE_LOAD();
			if (listeLoaded != null)
				return listeLoaded.content[Random.Range(0, listeLoaded.content.Count)];
			else
				return null;
		}
	}

	[System.Serializable]
	public class MusicPresetREF
	{
		[SerializeField]
		public MusicPreset obj;
		public MusicTrack morning;
		public MusicTrack afternoon;
		/// <summary>
		/// These attributes let data serialized under the names sunset, twilight or dusk load into
		/// dawn.
		/// </summary>
		[UnityEngine.Serialization.FormerlySerializedAs("sunset")]
		[UnityEngine.Serialization.FormerlySerializedAs("twilight")]
		[UnityEngine.Serialization.FormerlySerializedAs("dusk")]
		public MusicTrack dawn;

		public MusicTrack evening;
		public MusicTrack rainyDay;

		public void Setup(MusicPreset _obj)
		{
			obj = _obj;
		}
		public static MusicPresetREF GetByEnum(MusicPreset _enum, bool canBeNull = false)
		{
			return MusicPresetList.GetREF(_enum, canBeNull);
		}
		public float GetCurrentValue()
		{
			return 0;
		}

		public Color GetGUIColor()
		{
			// Presets whose enum name contains "none" show grey; all others show white.
			return (!obj.ToString().Contains("none") ? Color.white : Color.grey);
		}
	}
}
