/*
 * Keeps the 3D models of the Skidbladnir and its navskids in step with the game state. Every
 * instance adds itself to a static list on Awake. It also finds its four navskid child objects by
 * name and fixes the set of renderers used for breakdown coloring. UpdateModels pushes lock,
 * assembly and rotation flags into the Animator, then shows or hides each navskid object according
 * to its status, its dock state and whether it is a map copy. UpdateAllModels runs that on every
 * live instance, and UpdateBreakdownModulesMat swaps module renderers between the damaged and the
 * normal shared material.
 */
namespace IFSCL.Programs.SkidContent {
	using System.Collections.Generic;
	using IFSCL.Skid;
	using IFSCL.VirtualWorld;

	using UnityEngine;
	using UnityEngine.SceneManagement;

	public class SkidModelManager : MonoBehaviour {
		

		/// <summary>
		/// Empties the static registry of instances; being static, it otherwise persists across
		/// scene loads.
		/// </summary>
		public static void RazALL () {
			liste.Clear();
		}
		[HideInInspector] public GameObject navskidP;
		[HideInInspector] public GameObject navskidS;
		[HideInInspector] public GameObject navskidY;
		[HideInInspector] public GameObject navskidR;
		[HideInInspector] public Animator animator;
		public List<GameObject> listeNavskids;
		public bool hasAssembleAnimation;
		public bool hasContinuousRotation;
		public bool hasEnergyRotationAnim;
		public bool hasAutoPilotFeedback;
		private bool init; //to avoid a false update before start
		public bool forceDirect; //permet de placer au dernier frame une anim (done en termes directs)
		public bool modulesBreakdown; //modèle SKID avec une animation de behavior breakdown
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
		public bool hasAxisAnimation = true;
		public GameObject autoPilotFeedback;
		public MeshRenderer[] breakdownArray = new MeshRenderer[0];

		/// <summary>
		/// Holds every instance that has run Awake; UpdateAllModels prunes destroyed entries and
		/// refreshes the rest.
		/// </summary>
		static List<SkidModelManager> liste = new List<SkidModelManager>();



		private void Awake() {
			//Listing others
			if (!liste.Contains(this)) {
				liste.Add(this);
			}

			//Getting components
			animator = GetComponent<Animator>();
			// Inactive children are searched too (the true argument), so hidden navskids are still
			// found. Matching is by substring, so an object named navskidP_vmap is taken as
			// navskidP, and if several children match, the last one visited wins.
			foreach (MeshRenderer mr in GetComponentsInChildren<MeshRenderer>(true)) {
				if (mr.gameObject.name.Contains("navskidP")) {
					navskidP = mr.gameObject;
				}
				if (mr.gameObject.name.Contains("navskidR")) {
					navskidR = mr.gameObject;
				}
				if (mr.gameObject.name.Contains("navskidY")) {
					navskidY = mr.gameObject;
				}
				if (mr.gameObject.name.Contains("navskidS")) {
					navskidS = mr.gameObject;
				}
			}
			// The feedback object starts hidden until UpdateAutoPilotAsset matches it to the
			// autopilot; it must be assigned whenever hasAutoPilotFeedback is set.
			if (hasAutoPilotFeedback) {
				autoPilotFeedback.SetActive(false);
			}

			// Any of the four entries may be null when no matching child exists; UpdateModels
			// strips nulls before walking the list.
			listeNavskids = new List<GameObject> {
				navskidP, navskidS, navskidY, navskidR,
			};



			//Set up
			init = true;

			// These eight fixed renderers replace whatever the Inspector held;
			// UpdateBreakdownModulesMat matches them by GameObject name.
			breakdownArray = new MeshRenderer[] { torpedos, sonar, mainAxis, clamps, digitalKey, stabilizers, retroBrakes, shields };
		}

		/// <summary>
		/// A renderer is recolored when its GameObject name equals the module's enum name, e.g. a
		/// module whose value prints as X recolors the renderer named X. Propulsors and turbo helix
		/// also recolor their own arrays. The materials are the shared ones held by
		/// AbstractWorldStage.instance.
		/// </summary>
		public void UpdateBreakdownModulesMat(SkidModule _skModule) {
			foreach(MeshRenderer mr in breakdownArray) {
				if (mr.gameObject.name == _skModule.module.ToString()) {
					if (_skModule.damaged) {
						mr.sharedMaterial = AbstractWorldStage.instance.damagedMR.sharedMaterial;
					} else {
						mr.sharedMaterial = AbstractWorldStage.instance.skidMR.sharedMaterial;
					}
				}
			}
			if (_skModule.module == SkModule.propulsors) {
				if (_skModule.damaged) {
					foreach(MeshRenderer mr in propulsorArms) {
						mr.sharedMaterial = AbstractWorldStage.instance.damagedMR.sharedMaterial;
					}
				} else {
					foreach (MeshRenderer mr in propulsorArms) {
						mr.sharedMaterial = AbstractWorldStage.instance.skidMR.sharedMaterial;
					}
				}
			}
			if (_skModule.module == SkModule.turboHelix) {
				if (_skModule.damaged) {
					foreach (MeshRenderer mr in turboHelixMeshes) {
						mr.sharedMaterial = AbstractWorldStage.instance.damagedMR.sharedMaterial;
					}
				} else {
					foreach (MeshRenderer mr in turboHelixMeshes) {
						mr.sharedMaterial = AbstractWorldStage.instance.skidMR.sharedMaterial;
					}
				}
			}
		}

		private void Start () {
			// The first refresh runs only once game init has ended and a Skidbladnir exists, and
			// never in the menu scene.
			if (GameScene.initEnd && VarG.skidbladnir) {
				if (SceneManager.GetActiveScene().name != "MenuScene") {
					UpdateModels();
				}
			}

			//CHECKING ROOT MOTION
			if (transform.parent.name == "skidbladnir_vmap" && animator && !animator.hasRootMotion) {
				Debug.Log("root motion IS mandatory on this (not the parent animator, attention) to avoid skidmodel rotation being forced on overallObject layer (the simple presence of anims that are not called is already affecting rotation");
			}
		}
		public void SetDirect (bool onOff) {
			forceDirect = onOff;
		}
		public void UpdateAutoPilotAsset () {
			if (hasAutoPilotFeedback) {
				autoPilotFeedback.SetActive(VarG.skidbladnir.autopilot);
			}
		}



		public void UpdateModels () {
			// Returns at once while disabled, before Awake has run, or before game init, so
			// UpdateAllModels can safely reach idle instances.
			if (!isActiveAndEnabled || !init || !GameScene.initEnd) {
				return;
			}

			if (animator) {
				if (hasAxisAnimation) {
					animator.SetBool("mainAxisLocked", VarG.skidbladnir.mainAxisLocked);
					// With forceDirect the state is played at normalized time 1, which jumps
					// straight to its last frame instead of animating.
					if (forceDirect) {
						if (VarG.skidbladnir.mainAxisLocked) {
							animator.Play("SkidMergedLocked", animator.GetLayerIndex("mainAxis"), 1);
						} else {
							animator.Play("SkidMergedUnlocked", animator.GetLayerIndex("mainAxis"), 1);
						}
					}


					animator.SetBool("armsLocked", VarG.skidbladnir.armsLocked);
					if (forceDirect) {
						if (VarG.skidbladnir.armsLocked) {
							animator.Play("SkidMergedArmsLocked", animator.GetLayerIndex("arms"), 1);
						} else {
							animator.Play("SkidMergedArmsUnlocked", animator.GetLayerIndex("arms"), 1);
						}
					}
				}
				// Assembly models mirror the builder's final-confirm flag; other models get only
				// the rotation flags.
				if (hasAssembleAnimation) {
					animator.SetBool("finished", ProgramsF.GetA_SC<PrgVirtualBuilder>().waitForFinalConfirm);
				} else {
					animator.SetBool("continousRotation", hasContinuousRotation);
					animator.SetBool("energyAnimation", hasEnergyRotationAnim);
				}
			}
			listeNavskids.RemoveAll(item => item == null);

			foreach (GameObject _navskidObject in listeNavskids) {
				// Stripping _vmap lets a map copy resolve to the same navskid as the scene object.
				Navskid _navskid = Navskid.GetNavskidByName(_navskidObject.name.Replace ("_vmap",""));
				// A materialized navskid away from the dock is hidden on the scene model and its
				// change flag is cleared; map copies never take this branch.
				if (_navskid.IsMater() && !_navskid.IsDocked() && !_navskidObject.name.Contains("vmap")) {
					_navskid.IsChanging = false;
                    _navskidObject.SetActive(false);
				} else if (!_navskid.IsChanging) {
					if (hasAssembleAnimation) {
						if (!_navskidObject.activeSelf && _navskid.CanAppearInAssembler()) {
							_navskidObject.SetActive(true);
						}
						else if (_navskidObject.activeSelf && !_navskid.CanAppearInAssembler()) {
							_navskidObject.SetActive(false);
						}
					}else if (!_navskidObject.activeSelf && _navskid.GetStatus() == VirtualBuildStatus.created
						&& _navskid.IsDocked()) {
						if (_navskidObject.name.Contains("_vmap")) {
							Debug.Log("APPEAR " + _navskidObject.name + " / " + _navskidObject.activeSelf.ToString() + " / " + _navskid.GetStatus().ToString());
						}
						_navskidObject.SetActive(true);
					} else if (_navskidObject.activeSelf) {
						if (_navskid.GetStatus() == VirtualBuildStatus.notCreated
							|| !_navskid.IsDocked()) {
							// Traced out, this hides the object unless it is a map copy of a
							// created, undocked navskid, so map copies keep showing navskids that
							// left the dock while scene copies vanish.
							if (!_navskidObject.name.Contains("_vmap") || !(_navskid.GetStatus() == VirtualBuildStatus.created) || _navskid.IsDocked()) {
								if (_navskidObject.name.Contains("_vmap")) {
									Debug.Log("DISAPPEAR " + _navskidObject.name + " / " + _navskidObject.activeSelf.ToString() + " / " + _navskid.GetStatus().ToString());
								}
								_navskidObject.SetActive(false);
							}
						}
					}
				}
			}
		}

		public static void UpdateAllModels () {
			Debug.Log("SKID UpdateAllModels");
			// Destroyed instances compare equal to null in Unity and are dropped before the loop.
			liste.RemoveAll(item => item == null);
			foreach (SkidModelManager model in liste) {
				model.UpdateModels();
			}
		}
	}
}
