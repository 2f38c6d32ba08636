/*
 * Holds the project's layer masks in one asset that PRE_LOAD loads from Resources into the static
 * instance. The static getters read that instance, so PRE_LOAD must run before them.
 * GetFromMixedMask maps a MixedLayerMask value to one of the stored masks.
 */
using UnityEngine;

namespace IFSCL.Database
{
	public class LayerMaskParameterList : ScriptableObject
	{
		public static LayerMaskParameterList instance;

		public LayerMask interactLayerMask;

		public LayerMask scannersCullingMask;
		public LayerMask defaultCullingMask;
		public LayerMask everythingCullingMask;
		public LayerMask factoryExtCullingMask;
		public LayerMask cableCullingMask;
		public LayerMask postProcessLayer;


		/// <summary>
		/// Read through GetVmapTerritoireMask; GetFromMixedMask has no case for it.
		/// </summary>
		public LayerMask territoireVmap;
		public LayerMask territoireAndTowerMask;

		public LayerMask mazeGround;


		public static void PRE_LOAD()
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
				DirectEditorLoading.Log("PRE_LOAD - LayerMaskSet");

			instance = Resources.Load<LayerMaskParameterList>("BDD/LayerMaskList_DB");
		}

		public static LayerMask GetVmapTerritoireMask()
		{
			return instance.territoireVmap;
		}

		public static LayerMask GetFromMixedMask(MixedLayerMask mlm)
		{
			switch (mlm)
			{
				case MixedLayerMask.defaultCM:
					return instance.defaultCullingMask;
				case MixedLayerMask.scannersCM:
					return instance.scannersCullingMask;
				case MixedLayerMask.factoryExtCM:
					return instance.factoryExtCullingMask;
				case MixedLayerMask.everythingCM:
					return instance.everythingCullingMask;
				case MixedLayerMask.cableCM:
					return instance.cableCullingMask;
				case MixedLayerMask.territoireAndTowerRendering:
					return instance.territoireAndTowerMask;
				case MixedLayerMask.mazeGround:
					return instance.mazeGround;
				default:
					// Values with no case get LayerMask.GetMask() called with no names, which is
					// an empty mask.
					return LayerMask.GetMask();
			}
		}

		/// <summary>
		/// Each defaults to 14; values saved in the asset replace these initializers.
		/// </summary>
		public int triggerLayerID = 14;
		public int toursVmapLayerID = 14;
		public int postProcessLayerID = 14;
	}
}
