/*
 * A ScriptableObject asset holding the game's named layer masks and layer IDs, loaded into a
 * static instance from Resources by PRE_LOAD. The static getters read that instance, so PRE_LOAD
 * must run before any of them or they dereference null.
 */
using UnityEngine;

namespace IFSCL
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
		public LayerMask locatorSkidCullingMask;
		public LayerMask locatorLyoko3DCullingMask;
		public LayerMask allVirtualGroundsMask;
		public LayerMask postProcessLayer;
		public LayerMask territoireVmap;
		public LayerMask territoireAndTowerMask;
		public LayerMask ui;
		public LayerMask mazeGround;

		public int triggerLayerID = 14;
		public int onlyStrategicCamID = 14;
		public int toursVmapLayerID = 14;
		public int postProcessLayerID = 14;

		public static void PRE_LOAD()
		{
			if (Application.isEditor && global::DebugLogList.logBeforeSceneLoad)
			{
				global::DirectEditorLoading.Log("PRE_LOAD - LayerMaskSet");
			}

			// Resources.Load returns null when no asset of this type exists at the path, leaving
			// instance null.
			instance = Resources.Load<LayerMaskParameterList>("BDD/LayerMaskList_DB");
		}

		public static LayerMask GetVmapTerritoireMask()
		{
			return instance.territoireVmap;
		}

		/// <summary>
		/// Maps an enum value to one of the stored masks; enum values without a case fall through
		/// to the default branch.
		/// </summary>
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
				case MixedLayerMask.allVirtualGrounds:
					return instance.allVirtualGroundsMask;
				case MixedLayerMask.territoireAndTowerRendering:
					return instance.territoireAndTowerMask;
				case MixedLayerMask.mazeGround:
					return instance.mazeGround;
				default:
					// GetMask with no layer names yields 0, a mask that matches no layer.
					return LayerMask.GetMask();
			}
		}
	}
}
