/*
 * Keeps a ship model in step with the shared state in VarG.skidbladnir: animator flags for the
 * main axis and arms, which navskid child objects are shown, the autopilot indicator, and damaged
 * or normal materials on module meshes. Each instance adds itself to a static list in Awake, so
 * UpdateAllModels can refresh every live model at once, and RazALL empties that list. Awake must
 * run first, because it finds the navskid children and sets init. UpdateModels does nothing until
 * then, or while GameScene.initEnd is false.
 */
using System;
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL.Skid
{
	public class SkidModelManager : MonoBehaviour
	{
		[HideInInspector]
		public GameObject navskidP;

		[HideInInspector]
		public GameObject navskidS;

		[HideInInspector]
		public GameObject navskidY;

		[HideInInspector]
		public GameObject navskidR;

		[HideInInspector]
		public Animator animator;

		public List<GameObject> listeNavskids;

		public bool hasAssembleAnimation;

		public bool hasContinuousRotation;

		public bool hasEnergyRotationAnim;

		public bool hasAutoPilotFeedback;

		private bool init;

		public bool forceDirect;

		public bool modulesBreakdown;

		/// <summary>
		/// Registry shared by all instances; entries for destroyed objects stay here until
		/// UpdateAllModels prunes them.
		/// </summary>
		private static List<SkidModelManager> liste = new List<SkidModelManager>();

		public MeshRenderer torpedos;

		public MeshRenderer sonar;

		public MeshRenderer mainAxis;

		public MeshRenderer clamps;

		public MeshRenderer digitalKey;

		public MeshRenderer stabilizers;

		public MeshRenderer retroBrakes;

		public MeshRenderer shields;

		public MeshRenderer[] propulsorArms;

		public MeshRenderer[] turboHelixMeshes;

		public MeshRenderer[] breakdownArray = new MeshRenderer[0];

		public GameObject autoPilotFeedback;

		public bool hasAxisAnimation = true;

		public static void RazALL()
		{
			liste.Clear();
		}

		public static void UpdateAllModels()
		{
			// Destroyed Unity objects compare equal to null, so their entries are dropped before
			// UpdateModels is called on them.
			liste.RemoveAll((SkidModelManager item) => item == null);
			foreach (SkidModelManager item2 in liste)
			{
				item2.UpdateModels();
			}
		}

		public void SetDirect(bool onOff)
		{
			forceDirect = onOff;
		}

		private void Awake()
		{
			if (!liste.Contains(this))
			{
				liste.Add(this);
			}
			animator = GetComponent<Animator>();
			// includeInactive lets hidden navskids be found too. Matching is by substring: if
			// several renderers contain the same fragment, the last one found wins, and a missing
			// child leaves its field null.
			MeshRenderer[] componentsInChildren = GetComponentsInChildren<MeshRenderer>(includeInactive: true);
			foreach (MeshRenderer meshRenderer in componentsInChildren)
			{
				if (meshRenderer.gameObject.name.Contains("navskidP"))
				{
					navskidP = meshRenderer.gameObject;
				}
				if (meshRenderer.gameObject.name.Contains("navskidR"))
				{
					navskidR = meshRenderer.gameObject;
				}
				if (meshRenderer.gameObject.name.Contains("navskidY"))
				{
					navskidY = meshRenderer.gameObject;
				}
				if (meshRenderer.gameObject.name.Contains("navskidS"))
				{
					navskidS = meshRenderer.gameObject;
				}
			}
			if (hasAutoPilotFeedback)
			{
				// autoPilotFeedback must be assigned whenever hasAutoPilotFeedback is set; it
				// starts hidden until UpdateAutoPilotAsset runs.
				autoPilotFeedback.SetActive(value: false);
			}
			// Any null entry here, from a navskid that was not found, is removed at the start of
			// the loop in UpdateModels.
			listeNavskids = new List<GameObject> { navskidP, navskidS, navskidY, navskidR };
			init = true;
			// UpdateBreakdownModulesMat matches these renderers by GameObject name, so their order
			// here does not matter.
			breakdownArray = new MeshRenderer[8] { torpedos, sonar, mainAxis, clamps, digitalKey, stabilizers, retroBrakes, shields };
		}

		private void Start()
		{
			if (GameScene.initEnd && (bool)VarG.skidbladnir && SceneManager.GetActiveScene().name != "MenuScene")
			{
				UpdateModels();
			}
			// Assumes the model has a parent transform; without one, this line throws.
			if (base.transform.parent.name == "skidbladnir_vmap" && !animator.hasRootMotion)
			{
				Debug.Log("root motion IS mandatory on this (not the parent animator, attention) to avoid skidmodel rotation being forced on overallObject layer (the simple presence of anims that are not called is already affecting rotation");
			}
		}

		public void UpdateModels()
		{
			if (!base.isActiveAndEnabled || !init || !GameScene.initEnd)
			{
				return;
			}
			if (hasAxisAnimation)
			{
				animator.SetBool("mainAxisLocked", VarG.skidbladnir.mainAxisLocked);
				if (forceDirect)
				{
					if (VarG.skidbladnir.mainAxisLocked)
					{
						// A normalized time of 1f jumps straight to the end of the state, so with
						// forceDirect the pose snaps into place instead of animating.
						animator.Play("SkidMergedLocked", animator.GetLayerIndex("mainAxis"), 1f);
					}
					else
					{
						animator.Play("SkidMergedUnlocked", animator.GetLayerIndex("mainAxis"), 1f);
					}
				}
				animator.SetBool("armsLocked", VarG.skidbladnir.armsLocked);
				if (forceDirect)
				{
					if (VarG.skidbladnir.armsLocked)
					{
						animator.Play("SkidMergedArmsLocked", animator.GetLayerIndex("arms"), 1f);
					}
					else
					{
						animator.Play("SkidMergedArmsUnlocked", animator.GetLayerIndex("arms"), 1f);
					}
				}
			}
			if (hasAssembleAnimation)
			{
				// The assembler model follows the builder program's waitForFinalConfirm; other
				// models drive their two rotation flags instead.
				animator.SetBool("finished", ProgramsF.GetA_SC<PrgVirtualBuilder>().waitForFinalConfirm);
			}
			else
			{
				animator.SetBool("continousRotation", hasContinuousRotation);
				animator.SetBool("energyAnimation", hasEnergyRotationAnim);
			}
			listeNavskids.RemoveAll((GameObject item) => item == null);
			foreach (GameObject listeNavskid in listeNavskids)
			{
				// Removing "_vmap" makes a copy such as "navskidP_vmap" look up the same navskid
				// as "navskidP".
				Navskid navskidByName = Navskid.GetNavskidByName(listeNavskid.name.Replace("_vmap", ""), false);
				// On the non-vmap model, an undocked navskid for which IsMater is true is hidden
				// and its IsChanging flag is cleared.
				if (navskidByName.IsMater() && !navskidByName.IsDocked() && !listeNavskid.name.Contains("vmap"))
				{
					navskidByName.IsChanging = false;
					listeNavskid.SetActive(value: false);
				}
				else
				{
					// A navskid whose IsChanging flag is set is left as it is, shown or hidden.
					if (navskidByName.IsChanging)
					{
						continue;
					}
					if (hasAssembleAnimation)
					{
						if (!listeNavskid.activeSelf && navskidByName.CanAppearInAssembler())
						{
							listeNavskid.SetActive(value: true);
						}
						else if (listeNavskid.activeSelf && !navskidByName.CanAppearInAssembler())
						{
							listeNavskid.SetActive(value: false);
						}
					}
					else if (!listeNavskid.activeSelf && navskidByName.GetStatus() == VirtualBuildStatus.created && navskidByName.IsDocked())
					{
						if (listeNavskid.name.Contains("_vmap"))
						{
							Debug.Log("APPEAR " + listeNavskid.name + " / " + listeNavskid.activeSelf + " / " + navskidByName.GetStatus());
						}
						listeNavskid.SetActive(value: true);
					}
					else if (listeNavskid.activeSelf && ((navskidByName.GetStatus() == VirtualBuildStatus.notCreated || !navskidByName.IsDocked()) && (!listeNavskid.name.Contains("_vmap") || navskidByName.GetStatus() != VirtualBuildStatus.created || navskidByName.IsDocked())))
					{
						if (listeNavskid.name.Contains("_vmap"))
						{
							Debug.Log("DISAPPEAR " + listeNavskid.name + " / " + listeNavskid.activeSelf + " / " + navskidByName.GetStatus());
						}
						listeNavskid.SetActive(value: false);
					}
				}
			}
		}

		public void UpdateAutoPilotAsset()
		{
			if (hasAutoPilotFeedback)
			{
				autoPilotFeedback.SetActive(VarG.skidbladnir.autopilot);
			}
		}

		public void UpdateBreakdownModulesMat(SkidModule _skModule)
		{
			foreach (MeshRenderer meshRenderer in breakdownArray)
			{
				// The name must equal the SkModule member's ToString text exactly; a null entry in
				// breakdownArray would throw here.
				if (meshRenderer.gameObject.name == _skModule.module.ToString())
				{
					if (_skModule.damaged)
					{
						// Assigns the material asset from the world stage's reference renderers,
						// so no per-renderer material copy is made.
						meshRenderer.sharedMaterial = AbstractWorldStage.instance.damagedMR.sharedMaterial;
					}
					else
					{
						meshRenderer.sharedMaterial = AbstractWorldStage.instance.skidMR.sharedMaterial;
					}
				}
			}
			// Propulsors and turboHelix also tint their extra arrays of meshes, apart from the
			// eight in breakdownArray.
			if (_skModule.module == SkModule.propulsors)
			{
				if (_skModule.damaged)
				{
					foreach (MeshRenderer propulsorArm in propulsorArms)
					{
						propulsorArm.sharedMaterial = AbstractWorldStage.instance.damagedMR.sharedMaterial;
					}
				}
				else
				{
					foreach (MeshRenderer propulsorArm in propulsorArms)
					{
						propulsorArm.sharedMaterial = AbstractWorldStage.instance.skidMR.sharedMaterial;
					}
				}
			}
			if (_skModule.module == SkModule.turboHelix)
			{
				if (_skModule.damaged)
				{
					foreach (MeshRenderer turboHelixMesh in turboHelixMeshes)
					{
						turboHelixMesh.sharedMaterial = AbstractWorldStage.instance.damagedMR.sharedMaterial;
					}
					return;
				}
				foreach (MeshRenderer turboHelixMesh in turboHelixMeshes)
				{
					turboHelixMesh.sharedMaterial = AbstractWorldStage.instance.skidMR.sharedMaterial;
				}
			}
		}
	}
}
