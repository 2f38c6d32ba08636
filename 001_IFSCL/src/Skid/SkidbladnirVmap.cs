/*
 * Drives the vehicle's model on the virtual map: it colours the shared skid, navskid and damage
 * materials held by AbstractWorldStage, shows the particle effects for each module, tower-dock
 * pods and VFX, aims the heading arrows, and plays the break-apart sequence. Awake publishes the
 * static instance, and Init must then run before the module and fade logic, because Init caches
 * the particle MainModules and their authored lifetimes and sets `started`. Colour changes go
 * through SkidMatSetColor and DamageMatSetColor, either set at once or tweened with DOTween, and
 * `colorBeingChanged` tracks whether a skid tween is still running. LateUpdate polls game state
 * every frame for the nav wheel, the adrift radius and the taken-tower effect.
 */
using UnityEngine;
using System.Collections;
using DG;
using DG.Tweening;
using System;
using System.IO;
using TMPro;
using IFSCL.VirtualWorld;
using IFSCL;
using IFSCL.Save;

namespace IFSCL.Skid
{
	public class SkidbladnirVmap : MonoBehaviour
	{
		/// <summary>
		/// Assigned in Awake, so the last instance to awake wins; SetWheelDisplay reads it and
		/// copes with it still being null.
		/// </summary>
		public static SkidbladnirVmap instance;
		/// <summary>
		/// Set true when SkidMatSetColor starts a tween, and cleared when that tween's _Color
		/// completes or by EndColorChange; direct colour sets never touch it.
		/// </summary>
		public bool colorBeingChanged;
		public GameObject detectionFeedback;

		#region COLORS
		public Color32 yellow;
		public Color32 yellow_rim;
		/// <summary>
		/// Used by DamageMatSetColor for any colour name other than "white".
		/// </summary>
		[ColorUsage(true, true)][SerializeField]public Color32 red;
		public Color32 orange;
		public Color32 orange_rim;
		public Color32 blue;
		public Color32 blue_rim;
		public Color32 pink;
		public Color32 pink_rim;
		public Color32 green;
		public Color32 green_rim;
		/// <summary>
		/// SkidMatSetColor uses this for both the main and the rim colour.
		/// </summary>
		[ColorUsage(true, true)]public Color32 white;
		public Color32 grey;
		public Color32 grey_rim;
		#endregion

		#region FX
		public GameObject turboHelixFx;
		public ParticleSystem turboHelixFx_Particles1;
		/// <summary>
		/// The cached MainModule fields are filled in Init and stay default until then, which is
		/// why OnSkidModuleUpdate refuses to run before `started` is set.
		/// </summary>
		ParticleSystem.MainModule turboHelixFx_Particles1_main;
		public ParticleSystem turboHelixFx_Particles2;
		ParticleSystem.MainModule turboHelixFx_Particles2_main;
		public ParticleSystem turboHelixFx_ParticlesBoosted;
		ParticleSystem.MainModule turboHelixFx_ParticlesBoosted_main;

		public GameObject digitalKeyFx;
		public ParticleSystem digitalKeyFx_Particles1;
		ParticleSystem.MainModule digitalKeyFx_Particles1_main;
		public ParticleSystem digitalKeyFx_Particles2;
		ParticleSystem.MainModule digitalKeyFx_Particles2_main;
		public GameObject digitalKeyFx_ParticlesDamaged;

		public GameObject propulsorsFxL;
		public ParticleSystem propulsorsFxL_Particles1;
		ParticleSystem.MainModule propulsorsFxL_Particles1_main;
		public ParticleSystem propulsorsFxL_ParticlesBoosted;
		ParticleSystem.MainModule propulsorsFxL_ParticlesBoosted_main;

		public GameObject propulsorsFxR;
		public ParticleSystem propulsorsFxR_Particles1;
		ParticleSystem.MainModule propulsorsFxR_Particles1_main;
		public ParticleSystem propulsorsFxR_ParticlesBoosted;
		ParticleSystem.MainModule propulsorsFxR_ParticlesBoosted_main;

		public Color particlesGreen;
		/// <summary>
		/// Overwritten in Init with the left propulsor's authored start lifetime, so any inspector
		/// value is replaced; it restores both sides when the propulsors resume.
		/// </summary>
		public float propulsorsFx_LifeTimeParticles;
		/// <summary>
		/// Both turbo helix lifetimes are captured in Init and written back when the helix effect
		/// restarts after a fade-out.
		/// </summary>
		public float turboHelixFx_LifeTimeParticles1;
		public float turboHelixFx_LifeTimeParticles2;

		public GameObject towerDockFx;
		public ParticleSystem towerDockFx_Particles1;
		/// <summary>
		/// A start lifetime below 0.1 on these modules is treated as "fading out or off"; see
		/// OnDockingStatusChange.
		/// </summary>
		public ParticleSystem.MainModule towerDockFx_Particles1_main;
		public float towerDockFx_LifeTimeParticles1;
		public ParticleSystem towerDockFx_Particles2;
		public ParticleSystem.MainModule towerDockFx_Particles2_main;
		public float towerDockFx_LifeTimeParticles2;

		public GameObject torpedosFx;
		public GameObject retrobrakesFx;
		public GameObject supersonarFx;
		/// <summary>
		/// Set by Init; gates OnSkidModuleUpdate so it never writes to uninitialised MainModules.
		/// </summary>
		bool started;
        #endregion

        #region REFS
        public GameObject flecheTargetRotation;
        public GameObject flecheCurrentRotation;
        public SpriteRenderer flecheCurrentColor;
        public Color32 colorCapCorresponds;
        public Color32 colorCapDonotCorresponds;
        public GameObject navWheel;
        public GameObject adriftLimitRadius;
     
        /// <summary>
        /// Captured in Init from the nav wheel's world rotation and written back every LateUpdate,
        /// so the wheel keeps that orientation however its parents turn.
        /// </summary>
        public Quaternion baseRotation;
        public Animator animator;
        public TextMeshPro[] capsTexts;

        public LyokoElement towerPod_skid;
        public LyokoElement towerPod_navskidP;
        public LyokoElement towerPod_navskidR;
        public LyokoElement towerPod_navskidY;
        public LyokoElement towerPod_navskidS;

        /// <summary>
        /// Rebuilt in Init from the four navskid pods only; towerPod_skid is left out and
        /// GetPodFromName checks it separately.
        /// </summary>
        public LyokoElement[] navskidPods;
        public GameObject[] navskidAnchors;

        public Transform mainAxis;
        public GameObject reconRadius;
        public GameObject regenVfx;
        public GameObject regenVfx_armsOpen;
		public GameObject takenTowerVfx;
		public GameObject animatedModel;
        public GameObject piecesModel;
        public DigitalSeaHit[] pieces;
        public SkidModelManager modelManager;
        public ParticleSystem sea_Particles;
        public ParticleSystem.MainModule sea_Particles_main;
        public ParticleSystem sea_ParticlesClose;
        public ParticleSystem.MainModule sea_ParticlesClose_main;
        /// <summary>
        /// Explode waits 1 s, then timeExplode, then timePiecesSpawnAfterExplodeStart; with the
        /// defaults the pieces appear 2.3 s after the coroutine starts.
        /// </summary>
        public float timeExplode = 0.8f;
        public float timePiecesSpawnAfterExplodeStart = 0.5f;
        /// <summary>
        /// Radius, power and upwards modifier passed to Physics.OverlapSphere and
        /// Rigidbody.AddExplosionForce in Explode.
        /// </summary>
        float explosionRadius = 10;
        float explosionUpwardsModifier = -1;
        float explosionPower = 2;

        #endregion

        /// <summary>
        /// Polled every LateUpdate. It shows the effect only while docked at a tower that is also
        /// the tower Camps.xana.utils.GetTowerTarget returns for the linked guide's GetSuperc()
        /// result. The null check keeps the effect hidden when there is no target, even if
        /// Tour.GetByUnivID also yields null.
        /// </summary>
        public void CheckTakenTowerVfxDisplay()
        {
	        
	        if (VarG.skidbladnir.dockedType == SeaVehicleDockType.tower && Camps.xana.utils.GetTowerTarget(VarG.skidbladnir.linkedLGuide.GetSuperc()) != null && Camps.xana.utils.GetTowerTarget(VarG.skidbladnir.linkedLGuide.GetSuperc()) == Tour.GetByUnivID( VarG.skidbladnir.GetDockedTower()) )
	        {
		        takenTowerVfx.SetActive(true);
	        }

	        else{
		        takenTowerVfx.SetActive(false);
	        }
        }

        public void ShowDetectionFeedback(bool onOff)
        {
	        detectionFeedback.SetActive(onOff);
        }

        /// <summary>
        /// Matches by substring of the GameObject name, and the first anchor in array order wins.
        /// When nothing matches it logs an error and returns null, which callers must handle.
        /// </summary>
        public GameObject GetNavskidAnchor(string navskidName)
        {
	        foreach (var anchor in navskidAnchors)
	        {
		        if (anchor.name.Contains( navskidName))
		        {
			        return anchor;
		        }

	        }

	        Debug.LogError("couldn't find navskid anchor");
	        return null;
        }

		/// <summary>
		/// Debug helper: it tweens the skid materials to blue over the default 1 s, then tweens
		/// mainAxis's shared material over 1 s; EndColorChange clears `colorBeingChanged` when that
		/// tween finishes.
		/// </summary>
		public void DBG_SetColorProgressive_Blue()
		{
			SkidMatSetColor("blue", false);
			DebugLogList.LogSkid("ColorParameterList.instance.skidMat= " + AbstractWorldStage.instance.skidMR);
			DebugLogList.LogSkid("modelManager.mainAxis.mat= " + modelManager.mainAxis.material);
			Color32 col4 = blue;
			Color32 col4_rim = blue_rim;
			modelManager.mainAxis.sharedMaterial.DOColor(col4, "_Color", 1).OnComplete(EndColorChange);
			modelManager.mainAxis.sharedMaterial.DOColor(col4_rim, "_RimColor", 1);
			modelManager.mainAxis.sharedMaterial.DOColor(col4, "_Color", 1);
		}

        #region GENERAL
        /// <summary>
        /// Static, so it is shared by every instance and keeps its value across scene loads;
        /// ShowNavWheel(true) is ignored while it is false.
        /// </summary>
        public static bool displayWheelAuthorized = true;

		/// <summary>
		/// Turning the wheel off hides it at once when an instance exists. Turning it on only
		/// allows it again; nothing shows until the next ShowNavWheel(true).
		/// </summary>
		public static void SetWheelDisplay(bool onOff)
		{
			Debug.Log("SetWheelDisplay" + onOff);
		    displayWheelAuthorized = onOff;
		    if (!onOff && instance != null)
		    {
		        Debug.Log("ShowNavWheel false");
				instance.ShowNavWheel(false);
			}
		}

	    public void DisplayRecon(bool _onOff)
	    {
	        reconRadius.SetActive(_onOff);
	    }

		/// <summary>
		/// First completes the skid and navskid tweens, leaving the damage material alone. It then
		/// picks the colour (skidClamp orange, tower pink, anything else blue) with a 1.5 s
		/// transition unless `direct` is set. The regen VFX is refreshed next, and the tower pods
		/// are shown only while docked at a tower.
		/// </summary>
		public void OnDockingStatusChange(SeaVehicleDockType dockedType, bool direct = false)
        {
			StopColors_NoDamage();
			if (dockedType == SeaVehicleDockType.skidClamp)
			{
				SkidMatSetColor("orange", direct, 1.5f);
			}
			else if(dockedType == SeaVehicleDockType.tower)
            {
				SkidMatSetColor("pink", direct, 1.5f);
			}
			else
            {
				SkidMatSetColor("blue", direct, 1.5f);
			}
			CheckRegenVfxDisplay();
			if (dockedType == SeaVehicleDockType.tower)
            {

				 towerPod_skid.gameObject.SetActive(true);
				 towerPod_navskidP.gameObject.SetActive(true);
				 towerPod_navskidR.gameObject.SetActive(true);
				 towerPod_navskidY.gameObject.SetActive(true);
				 towerPod_navskidS.gameObject.SetActive(true);
				// Restarts the dock effect only if it is inactive or already fading (lifetime
				// under 0.1). CancelInvoke stops a pending DisableTowerParticles from switching
				// the restarted effect off.
				if (!towerDockFx.activeSelf || towerDockFx_Particles1_main.startLifetime.constant < 0.1f)
                {
					CancelInvoke("DisableTowerParticles");
					towerDockFx.SetActive(true);
					towerDockFx_Particles1_main.startLifetime = towerDockFx_LifeTimeParticles1;
					towerDockFx_Particles2_main.startLifetime = towerDockFx_LifeTimeParticles2;
				}
			}
			else
            {
				towerPod_skid.gameObject.SetActive(false);
				towerPod_navskidP.gameObject.SetActive(false);
				towerPod_navskidR.gameObject.SetActive(false);
				towerPod_navskidY.gameObject.SetActive(false);
				towerPod_navskidS.gameObject.SetActive(false);
				if (towerDockFx.activeSelf)
                {
					// Fading out means setting the start lifetime to 0 so no new visible particles
					// appear, then disabling the object 2 s later. The 0.1 check stops repeated
					// calls from rescheduling the disable.
					if (towerDockFx_Particles1_main.startLifetime.constant > 0.1f)
					{
						towerDockFx_Particles1_main.startLifetime = 0;
						towerDockFx_Particles2_main.startLifetime = 0;
						Invoke("DisableTowerParticles", 2);
					}
                }
			}
		}

        /// <summary>
        /// Reads the authored particle lifetimes as its fade-restore baselines. It must therefore
        /// run while those lifetimes are unmodified; called after a fade-out, it would capture 0 as
        /// the baseline.
        /// </summary>
        public void Init()
        {

            regenVfx.SetActive(false);
            takenTowerVfx.SetActive(false);
            regenVfx_armsOpen.SetActive(false);
            // While a save is loading, the adrift radius keeps its current state and the appear
            // animation below is skipped.
            if (!SaveGameManager.isLoadingSavedGameData)
            {
                adriftLimitRadius.SetActive(true);
            }

            baseRotation = navWheel.transform.rotation;
            colorBeingChanged = false;
            turboHelixFx_Particles1_main = turboHelixFx_Particles1.main;
            turboHelixFx_Particles2_main = turboHelixFx_Particles2.main;

            digitalKeyFx_Particles1_main = digitalKeyFx_Particles1.main;
            digitalKeyFx_Particles2_main = digitalKeyFx_Particles2.main;

            turboHelixFx_ParticlesBoosted_main = turboHelixFx_ParticlesBoosted.main;

            propulsorsFxL_Particles1_main = propulsorsFxL_Particles1.main;
            propulsorsFxL_ParticlesBoosted_main = propulsorsFxL_ParticlesBoosted.main;
            propulsorsFxR_Particles1_main = propulsorsFxR_Particles1.main;
            propulsorsFxR_ParticlesBoosted_main = propulsorsFxR_ParticlesBoosted.main;

            propulsorsFx_LifeTimeParticles = propulsorsFxL_Particles1_main.startLifetime.constant;

            towerDockFx_Particles1_main = towerDockFx_Particles1.main;
            towerDockFx_Particles2_main = towerDockFx_Particles2.main;

            towerDockFx_LifeTimeParticles1 = towerDockFx_Particles1_main.startLifetime.constant;
            towerDockFx_LifeTimeParticles2 = towerDockFx_Particles2_main.startLifetime.constant;

            turboHelixFx_LifeTimeParticles1 = turboHelixFx_Particles1_main.startLifetime.constant;
            turboHelixFx_LifeTimeParticles2 = turboHelixFx_Particles2_main.startLifetime.constant;

            started = true;

            sea_Particles.gameObject.SetActive(false);
            sea_Particles_main = sea_Particles.main;
            sea_ParticlesClose.gameObject.SetActive(false);
            sea_ParticlesClose_main = sea_ParticlesClose.main;
            detectionFeedback.SetActive(false);

            // assign tower vmap eye to skidbladnirvmap capmark
            OnSkidModuleUpdate();
            
            // Every caps text needs a LanvoVo.FaceCam component, and VmapCam.instance must exist,
            // or this loop throws.
            foreach (var textMeshPro in capsTexts)
            {
                textMeshPro.GetComponent<LanvoVo.FaceCam>().CamLink = VmapCam.instance.rtCam;
            }

            // Fills the pod list used by GetPodFromName, then hides all five pods until
            // OnDockingStatusChange shows them for tower docking.
            navskidPods = new LyokoElement[]{ towerPod_navskidP, towerPod_navskidR, towerPod_navskidY, towerPod_navskidS };
            towerPod_skid.gameObject.SetActive(false);
            towerPod_navskidP.gameObject.SetActive(false);
            towerPod_navskidR.gameObject.SetActive(false);
            towerPod_navskidY.gameObject.SetActive(false);
            towerPod_navskidS.gameObject.SetActive(false);

            reconRadius.SetActive(false);

            // Returns the intact, animated model in case an earlier explosion left the pieces
            // state active.
            animatedModel.SetActive(true);
            piecesModel.SetActive(false);

            supersonarFx.SetActive(false);
            OnSkidModuleUpdate();
            if (!SaveGameManager.isLoadingSavedGameData)
                animator.Play("skidbladnirVmap_Appear", 0, 0);
        }

		/// <summary>
		/// Calls DOKill(true) on the three renderers, so tweens DOTween has registered to these
		/// renderers jump to their end values instead of stopping mid-way.
		/// </summary>
		public void StopColors()
        {
			AbstractWorldStage.instance.damagedMR.DOKill(true);
			AbstractWorldStage.instance.skidMR.DOKill(true);
			AbstractWorldStage.instance.navskidMR.DOKill(true);

		}

		/// <summary>
		/// Resets the damage material to red. The skid colour becomes pink or blue when docked
		/// (tower or not); undocked it goes through BackToBasicColors, which ignores transitionTime
		/// and uses the 1 s default.
		/// </summary>
		public void DoHighlightOff(bool direct, float transitionTime = 2)
        {
			DebugLogList.LogSkid("UpdateVmapModel_DoHighlightOff");
			StopColors();
			DamageMatSetColor("red", direct, transitionTime);
			if (VarG.skidbladnir.IsDocked())
			{
				if (VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
				{
					SkidMatSetColor("pink", direct, transitionTime);
				}
				else
				{
					SkidMatSetColor("blue", direct, transitionTime);
				}
			}
			else
			{
				BackToBasicColors(direct);
			}
		}

		void DisablePropulsorParticles()
		{
			propulsorsFxR.SetActive(false);
			propulsorsFxL.SetActive(false);
		}

		public void StopColors_NoDamage()
        {
			AbstractWorldStage.instance.skidMR.DOKill(true);
			AbstractWorldStage.instance.navskidMR.DOKill(true);
		}

		public void StopColors_NoNavskid()
		{
			AbstractWorldStage.instance.skidMR.DOKill(true);
			AbstractWorldStage.instance.damagedMR.DOKill(true);
		}

		/// <summary>
		/// Flashes both the skid (with navskid) and damage materials to white after `delay`; only
		/// the skid and navskid tweens are completed first.
		/// </summary>
		public void DoHighlightOn(bool direct, float delay = 0, float transitionTime = 0.5f)
        {
			DebugLogList.LogSkid("UpdateVmapModel_DoHighlightOn");
			StopColors_NoDamage();
			SkidMatSetColor("white", direct, transitionTime, delay);
			DamageMatSetColor("white", direct, transitionTime, delay);
		}

		/// <summary>
		/// Completion callback of the shrink tween in LateUpdate. Clearing the flag lets a later
		/// shrink start again.
		/// </summary>
		void HideAdriftLimitRadius()
		{
		    isScalingDownAdrift = false;
		    adriftLimitRadius.SetActive(false);
		}

		/// <summary>
		/// Called by name through Invoke, 2 s after the dock effect's lifetime is set to 0.
		/// </summary>
		void DisableTowerParticles()
		{
			towerDockFx.SetActive(false);
		}

		/// <summary>
		/// Flips the static permission; when the result is "off", SetWheelDisplay also hides the
		/// wheel.
		/// </summary>
		public static void SwapDisplayNavWheel()
		{
			SetWheelDisplay(!displayWheelAuthorized);
		}

		#endregion

		public void DBG_SetColorDirect_Blue()
		{
			SkidMatSetColor("blue", true);
			DebugLogList.LogSkid("ColorParameterList.instance.skidMat= " + AbstractWorldStage.instance.skidMR);
			DebugLogList.LogSkid("modelManager.mainAxis.mat= " + modelManager.mainAxis.material);
			Color32 col4 = blue;
			Color32 col4_rim = blue_rim;
			modelManager.mainAxis.sharedMaterial.SetColor("_Color", col4);
			modelManager.mainAxis.sharedMaterial.SetColor("_RimColor", col4_rim);
			modelManager.mainAxis.sharedMaterial.SetColor("_Color", blue);
		}

		#region Untitled region
		/// <summary>
		/// Does nothing without a GameScene. Running in LateUpdate lets it override the rotations
		/// the wheel and arrows inherited during the frame.
		/// </summary>
		public void LateUpdate()
		{
			if (!GameScene.Instance)
			{
				return;
			}
		    if (navWheel.activeSelf)
		    {
		        navWheel.transform.rotation = baseRotation;
		        // The current-heading arrow copies the rotation of the wheel's grandparent, and
		        // the target arrow is built from Skidbladnir.instance.capRotationTarget as Euler
		        // angles.
		        flecheCurrentRotation.transform.rotation = navWheel.transform.parent.transform.parent.rotation;
		        flecheTargetRotation.transform.rotation = Quaternion.Euler(Skidbladnir.instance.capRotationTarget);
		        // Unity's Quaternion == is approximate, so nearly equal headings count as
		        // matching. On a match the colour moves toward colorCapDonotCorresponds, otherwise
		        // toward colorCapCorresponds.
		        if (flecheCurrentRotation.transform.rotation == flecheTargetRotation.transform.rotation)
		        {
		            if (flecheCurrentColor.color != colorCapDonotCorresponds)
		            {
		                // The lerp factor is absolute game time times 0.05, clamped to 1 by
		                // Color32.Lerp. For example, at Time.time 10 the colour sits halfway, and
		                // from 20 s onward it jumps straight to the end colour.
		                flecheCurrentColor.color = Color32.Lerp(colorCapCorresponds, colorCapDonotCorresponds, Time.time*0.05f);
				    }
				}
		        else
		        {
					if (flecheCurrentColor.color != colorCapCorresponds)
		            {
		                flecheCurrentColor.color = Color32.Lerp(colorCapDonotCorresponds, colorCapCorresponds, Time.time*0.05f);
				    }
		        }
		    }

		    // When a navskid is drifting and IsMater() holds, the radius is shown and grows from
		    // zero to full size over 1 s.
		    if (Navskid.isThereAnyDrifting && VarG.skidbladnir.IsMater())
		    {
		        if (!adriftLimitRadius.activeSelf)
		        {
		            adriftLimitRadius.SetActive(true);
		            adriftLimitRadius.transform.localScale = Vector3.zero;
		            adriftLimitRadius.transform.DOScale(1, 1);
		        }
		    }
		    else if (adriftLimitRadius.activeSelf && !isScalingDownAdrift)
		    {
		        isScalingDownAdrift = true;
		        adriftLimitRadius.transform.DOScale(0, 1).OnComplete(() => HideAdriftLimitRadius());
		    }

		    CheckTakenTowerVfxDisplay();
		}

		/// <summary>
		/// Coroutine run by ExplodeInPieces: flash white, spawn the explosion FX, swap the animated
		/// model for the pieces model, push nearby rigidbodies, and schedule the pieces' removal.
		/// </summary>
		public IEnumerator Explode(Territoire _fromSector, bool _wasInGarage)
		{
		    // A null sector counts as network, so the pieces are disabled rather than set up
		    // against a sector.
		    bool inNetwork = _fromSector == null || _fromSector.tType == TerritoireType.reseau;

		    yield return new WaitForSeconds(1);

		    StopColors_NoNavskid();
		    // alsoNavskid is false here, so the navskid material keeps its colour during the
		    // flash.
		    SkidMatSetColor("white", false, 1, 0, false);
		    DamageMatSetColor("white", false);

		    yield return new WaitForSeconds(timeExplode);

		    if (_fromSector != null)
		    {
		        Fx_Vmap.Create(FxType.skidExplosion, transform.position, _fromSector, transform.gameObject.layer);
		    }

		    yield return new WaitForSeconds(timePiecesSpawnAfterExplodeStart);

		    animator.enabled = false;
		    animatedModel.SetActive(false);
		    // Restores the normal orange and red colours directly once the whole model is hidden.
		    SkidMatSetColor("orange", true, 0, 0, false);
		    DamageMatSetColor("red", true);

		    // Lifetime of the pieces: 2 s in the garage (padding 1), 13 s outside the network, and
		    // 8 s in it. The padding only matters outside the network; for example, a non-garage
		    // piece there gets a delayed explosion between 13 and 18 s.
		    int destroyPieceDelay = 8;
		    int minRandomPadding = 5;
		    if (_wasInGarage)
		    {
		        destroyPieceDelay = 2;
		        minRandomPadding = 1;
		    }
		    else if (!inNetwork)
		    {
		        destroyPieceDelay = 13;
		    }

		    if (_fromSector != null)
		    {
				// Reparented with its world position kept, so the pieces stay in the sector
				// instead of following this object.
				piecesModel.transform.SetParent(_fromSector.gameObject.transform, true);
			}

		    foreach (var piece in pieces)
		    {
		        if (inNetwork)
		        {
		            piece.enabled = false;
		        }
		        else
		        {
		            piece.Setup(_fromSector);
		        }
		    }

		    piecesModel.SetActive(true);
			var explosionPos = transform.position;
			// Every rigidbody within 10 units is pushed, not only the pieces.
			Collider[] colliders = Physics.OverlapSphere(explosionPos, explosionRadius);
			foreach (Collider hit in colliders)
			{
				Rigidbody rb = hit.GetComponent<Rigidbody>();

				if (rb != null)
					rb.AddExplosionForce(explosionPower, explosionPos, explosionRadius, explosionUpwardsModifier);
			}

		    if (!inNetwork)
		    {
		        foreach (var piece in pieces)
		        {
		            piece.StartDelayedExplosion(destroyPieceDelay + UnityEngine.Random.Range(0f, minRandomPadding));
		        }
		    }

		    if (piecesModel != null)
		    {
		        // The pieces root is destroyed after destroyPieceDelay seconds, whatever the
		        // pieces' own random delays are.
		        Destroy(piecesModel, destroyPieceDelay);
		    }
		}

		/// <summary>
		/// Only "white" is recognised; any other name gives red. It does not kill earlier tweens on
		/// the damage material, so callers do that first (StopColors, StopColors_NoNavskid).
		/// </summary>
		public void DamageMatSetColor(string _colorName, bool direct, float transitionTime = 1, float delay = 0)
		{
			Color32 damagedColor;
			if (_colorName == "white")
			{
				damagedColor = white;
			}
			else
			{
				damagedColor = red;
			}
			if (direct)
			{
				AbstractWorldStage.instance.damagedMR.sharedMaterial.SetColor("_Color", damagedColor);
			}
			else
			{
				AbstractWorldStage.instance.damagedMR.sharedMaterial.DOColor(damagedColor, "_Color", transitionTime).SetDelay(delay);
			}

		}

		/// <summary>
		/// Shows a regen effect only when modules can be repaired and GetTotal_Hp(true) is below
		/// the maximum. The garage dock uses the arms-open variant, other states the plain one;
		/// otherwise both are hidden.
		/// </summary>
		public void CheckRegenVfxDisplay()
		{
		    if (VarG.skidbladnir.CanModulesBeRepaired() && VarG.skidbladnir.GetTotal_Hp(true) < VarG.skidbladnir.GetTotal_HpMAX() && regenVfx != null && regenVfx_armsOpen != null)
		    {
		        if (VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid)
		        {
		            regenVfx.SetActive(false);
		            regenVfx_armsOpen.SetActive(true);
		        }
		        else
		        {
		            regenVfx.SetActive(true);
		            regenVfx_armsOpen.SetActive(false);
		        }
		    }
		    else
		    {
		        regenVfx.SetActive(false);
		        regenVfx_armsOpen.SetActive(false);
		    }
		}

		/// <summary>
		/// Autopilot gives yellow, manual control orange, always with the default 1 s transition.
		/// </summary>
		void BackToBasicColors(bool direct)
		{
			if (VarG.skidbladnir.autopilot)
			{
				SkidMatSetColor("yellow", direct);
			}
			else
			{
				SkidMatSetColor("orange", direct);
			}
		}
		#endregion

		#region Colors
		/// <summary>
		/// Resolves the colour by priority. With no linked guide, or during destruction, it changes
		/// nothing (so Explode's colours stand). Without power it sets grey and an instant red.
		/// During any of the listed guide transitions it sets instant white. Otherwise it sets red
		/// damage plus pink or blue when docked, or the basic colour.
		/// </summary>
		public void UpdateVmapModel_Colors(bool direct)
		{
			DebugLogList.LogSkid("UpdateVmapModel_Colors | colorBeingChanged=" + colorBeingChanged );
			if (VarG.skidbladnir.linkedLGuide == null)
			{
				return;
			}
			if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
            {
				return;
            }
			DebugLogList.LogSkid("UpdateVmapModel_Colors | Direct=" + direct + " | Transition=" + VarG.skidbladnir.linkedLGuide.lgTransition);
			StopColors();
			if (VarG.skidbladnir.rawPowerState != RawPowerState.PowerReceived)
			{
				SkidMatSetColor("grey", direct);
				DamageMatSetColor("red", true);
				return;
			}

			if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidWaitInBetween ||
			    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidEnteringTunnel ||
			    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidEnteringPassage ||
			    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidEnteringHub ||
			    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidEnteringWorld
			    )
			{
				SkidMatSetColor("white", true);
				DamageMatSetColor("white", true);
				return;
			}

			DamageMatSetColor("red", direct);
            
			if (VarG.skidbladnir.IsDocked())
			{
				Debug.Log("Skid docked | pink or blue | direct = " + direct);
				if (VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
				{
					SkidMatSetColor("pink", direct);
				}
				else
				{
					SkidMatSetColor("blue", direct);
				}
			}
			else
			{
				BackToBasicColors(direct);
			}
		}
		#endregion

		void EndColorChange()
        {
            colorBeingChanged = false;
        }

		/// <summary>
		/// Searches the navskid pods first, then towerPod_skid, by substring of the name. It relies
		/// on Init having filled navskidPods, and logs and returns null on a miss.
		/// </summary>
		public LyokoElement GetPodFromName(string _pod)
		{
			foreach (var pod in navskidPods)
			{
				if (pod.name.Contains(_pod))
				{
					return pod;
				}
				
			}
			if (towerPod_skid.name.Contains(_pod))
			{
				return towerPod_skid;
			}
			Debug.LogError("pod not found");
			return null;
		}

        /// <summary>
        /// Editing sharedMaterial changes the material assets themselves, which persist after Play
        /// mode in the Editor. In the Editor only, this puts them back to orange and red on quit.
        /// </summary>
        public void OnApplicationQuit()
        {
            if (Application.isEditor && modelManager != null && ColorParameterList.instance != null
                && AbstractWorldStage.instance != null && AbstractWorldStage.instance.skidMR != null && AbstractWorldStage.instance.damagedMR != null)
            {
                SkidMatSetColor("orange", true);
                DamageMatSetColor("red", true);
            }
        }

		/// <summary>
		/// Maps the colour name to a main and rim colour, with any unknown name falling back to
		/// blue. The navskid gets blue for pink, yellow and orange, and the main colour otherwise;
		/// for example, "pink" gives pink/pink_rim on the skid and blue on the navskid.
		/// </summary>
		public void SkidMatSetColor(string _colorName, bool direct, float transitionTime = 1, float delay = 0, bool alsoNavskid = true)
		{
			Color32 newColor;
			Color32 rimColor;
			Color32 ZnavskidColor;
			switch (_colorName)
			{
				case "blue":
					newColor = blue;
					rimColor = blue_rim;
					break;
				case "grey":
					newColor = grey;
					rimColor = grey_rim;
					break;
				case "orange":
					newColor = orange;
					rimColor = orange_rim;
					break;
				case "pink":
					newColor = pink;
					rimColor = pink_rim;
					break;
				case "yellow":
					newColor = yellow;
					rimColor = yellow_rim;
					break;
				case "white":
					newColor = white;
					rimColor = white;
					break;
				default:
					newColor = blue;
					rimColor = blue_rim;
					break;
			}

			if (_colorName == "pink" || _colorName == "yellow" || _colorName == "orange")
			{
				ZnavskidColor = blue;
			}
			else
			{
				ZnavskidColor = newColor;
			}

			// Kills running tweens on both materials without completing them, so a new tween
			// starts from the current mid-transition colour.
			AbstractWorldStage.instance.skidMR.sharedMaterial.DOKill();
			AbstractWorldStage.instance.navskidMR.sharedMaterial.DOKill();
			if (direct)
			{
				DebugLogList.LogSkid("Set skid color to " + _colorName);
				AbstractWorldStage.instance.skidMR.sharedMaterial.SetColor("_Color", newColor);
				AbstractWorldStage.instance.skidMR.sharedMaterial.SetColor("_RimColor", rimColor);
				if (alsoNavskid)
				{
					AbstractWorldStage.instance.navskidMR.sharedMaterial.SetColor("_Color", ZnavskidColor);
				}
			}
			else
			{
				DebugLogList.LogSkid("Tween skid color to " + _colorName);

				colorBeingChanged = true;
				// Only the main _Color tween clears `colorBeingChanged`; the rim and navskid
				// tweens run alongside it with the same duration and delay.
				AbstractWorldStage.instance.skidMR.sharedMaterial.DOColor(newColor, "_Color", transitionTime).SetDelay(delay).OnComplete(() => colorBeingChanged = false);
				AbstractWorldStage.instance.skidMR.sharedMaterial.DOColor(rimColor, "_RimColor", transitionTime).SetDelay(delay);
				if (alsoNavskid)
				{
					AbstractWorldStage.instance.navskidMR.sharedMaterial.DOColor(ZnavskidColor, "_Color", transitionTime).SetDelay(delay);
				}
				
			}
		}

		public void Awake()
		{
			instance = this;
		}

		public void OnSupersonarCloses()
		{
			supersonarFx.SetActive(false);
		}

		public void OnSupersonarOpens()
		{
			supersonarFx.SetActive(true);
		}

        /// <summary>
        /// Reads each module's inUse, boosted and damaged flags. Particle colour priority is
        /// damaged red, then boosted green, then cyan. Torpedos and retrobrakes are plain on/off
        /// toggles.
        /// </summary>
        public void OnSkidModuleUpdate()
        {
            if (!started)
            {
                return;
            }
            try
            {
                torpedosFx.SetActive(VarG.skidbladnir.torpedos.inUse);
                retrobrakesFx.SetActive(VarG.skidbladnir.retroBrakes.inUse);
                if (VarG.skidbladnir.turboHelix.inUse)
                {
                    // The helix uses the same lifetime fade as the tower dock effect: it restores
                    // the lifetimes and cancels a pending disable when restarting, or sets them to
                    // 0 and disables after 2 s when stopping.
                    if (turboHelixFx_Particles1_main.startLifetime.constant < 0.1f)
                    {
						CancelInvoke("DisableHelixParticles");
                        turboHelixFx.SetActive(true);
                        turboHelixFx_Particles1_main.startLifetime = turboHelixFx_LifeTimeParticles1;
                        turboHelixFx_Particles2_main.startLifetime = turboHelixFx_LifeTimeParticles2;
					}
                    turboHelixFx_ParticlesBoosted.gameObject.SetActive(VarG.skidbladnir.turboHelix.boosted);
                    if (VarG.skidbladnir.turboHelix.damaged)
                    {
						turboHelixFx_Particles1_main.startColor = Color.red;
						turboHelixFx_Particles2_main.startColor = Color.red;
					}
                    else if (VarG.skidbladnir.turboHelix.boosted)
                    {
                        turboHelixFx_Particles1_main.startColor = particlesGreen;
						turboHelixFx_Particles2_main.startColor = particlesGreen;
                        turboHelixFx_ParticlesBoosted_main.startColor = particlesGreen;
				    }
                    else
                    {
						turboHelixFx_Particles1_main.startColor = Color.cyan;
						turboHelixFx_Particles2_main.startColor = Color.cyan;
					}
				}
                else if (turboHelixFx_Particles1_main.startLifetime.constant > 0.1f)
                {
					turboHelixFx_Particles1_main.startLifetime = 0;
					turboHelixFx_Particles2_main.startLifetime = 0;
					Invoke("DisableHelixParticles", 2);
				}

				// The digital key has no fade; its effect and the damaged-only child simply follow
				// the flags.
				digitalKeyFx.SetActive(VarG.skidbladnir.digitalKey.inUse);
				if (VarG.skidbladnir.digitalKey.inUse)
				{
					if (VarG.skidbladnir.digitalKey.damaged)
					{
						digitalKeyFx_Particles1_main.startColor = Color.red;
						digitalKeyFx_Particles2_main.startColor = Color.red;
					}
					else if (VarG.skidbladnir.digitalKey.boosted)
					{
						digitalKeyFx_Particles1_main.startColor = particlesGreen;
						digitalKeyFx_Particles2_main.startColor = particlesGreen;
					}
					else
					{
						digitalKeyFx_Particles1_main.startColor = Color.cyan;
						digitalKeyFx_Particles2_main.startColor = Color.cyan;
					}

					if (VarG.skidbladnir.digitalKey.damaged)
					{
						digitalKeyFx_ParticlesDamaged.SetActive(true);
					}
					else
					{
						digitalKeyFx_ParticlesDamaged.SetActive(false);
					}
				}

				// The boosted propulsor children follow `boosted` even when the propulsors are not
				// in use.
				propulsorsFxR_ParticlesBoosted.gameObject.SetActive(VarG.skidbladnir.propulsors.boosted);
				propulsorsFxL_ParticlesBoosted.gameObject.SetActive(VarG.skidbladnir.propulsors.boosted);
				if (VarG.skidbladnir.propulsors.inUse)
				{
					// Only the right propulsor's lifetime is checked, and it stands for both
					// sides.
					if (propulsorsFxR_Particles1_main.startLifetime.constant < 0.1f)
                    {
						CancelInvoke("DisablePropulsorParticles");
						propulsorsFxL.SetActive(true);
						propulsorsFxR.SetActive(true);

						propulsorsFxL_Particles1_main.startLifetime = propulsorsFx_LifeTimeParticles;
						propulsorsFxR_Particles1_main.startLifetime = propulsorsFx_LifeTimeParticles;
					}
                    if (VarG.skidbladnir.propulsors.damaged)
                    {
						propulsorsFxR_Particles1_main.startColor = Color.red;
						propulsorsFxL_Particles1_main.startColor = Color.red;
					}
                    else if (VarG.skidbladnir.propulsors.boosted)
                    {
						propulsorsFxR_Particles1_main.startColor = particlesGreen;
						propulsorsFxL_Particles1_main.startColor = particlesGreen;

						propulsorsFxR_ParticlesBoosted_main.startColor = particlesGreen;
						propulsorsFxL_ParticlesBoosted_main.startColor = particlesGreen;
				    }
                    else
                    {
						propulsorsFxR_Particles1_main.startColor = Color.cyan;
						propulsorsFxL_Particles1_main.startColor = Color.cyan;
					}
				}
                else if (propulsorsFxR_Particles1_main.startLifetime.constant > 0.1f)
                {
					propulsorsFxR_Particles1_main.startLifetime = 0;
					propulsorsFxL_Particles1_main.startLifetime = 0;
					Invoke("DisablePropulsorParticles", 2);
				}
            }
            catch (Exception ex)
            {
                Debug.LogError("error skidmoduleupdate " + ex);
            }



        }

        /// <summary>
        /// Does nothing outside Play mode. It puts the animated model back and hides the pieces
        /// before deciding.
        /// </summary>
        public void ExplodeInPieces()
        {
			if(!Application.isPlaying)
			{
				return;
			}
				
            bool wasInGarage = false;
            Territoire fromSector = null;
            // The sector and the garage flag come from the linked guide only when VarG.skidbladnir
            // evaluates true; otherwise Explode gets a null sector, which counts as network.
            if (VarG.skidbladnir)
            {
                fromSector = VarG.skidbladnir.linkedLGuide.GetTerritoire();
                wasInGarage = VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.garageSkid;
            }


			animator.enabled = true;
			animatedModel.SetActive(true);
			Debug.Log("piecesModel.transform.position_1 " + piecesModel.transform.localPosition);
			piecesModel.SetActive(false);
			// Unity cannot start a coroutine on an inactive GameObject, so in that case the pieces
			// are destroyed at once and nothing is shown.
			if (!this.gameObject.activeSelf)
			{
				Debug.Log("skid destroyed while deactivated (likely in tunnel) - no explosion");
				animatedModel.SetActive(false);
				if (piecesModel != null)
				{
					Destroy(piecesModel);
				}
			}
			else
			{
				StartCoroutine(Explode(fromSector, wasInGarage));
			}
        }

		/// <summary>
		/// Showing requires displayWheelAuthorized, while hiding always goes through; nothing
		/// happens without an animator.
		/// </summary>
		public void ShowNavWheel(bool onOff)
		{
			if(animator == null){
				return;
			}
			if (onOff)
			{
				if (displayWheelAuthorized)
					animator.SetBool("showNavWheel", true);
			}
			else
				animator.SetBool("showNavWheel", onOff);
		}

		/// <summary>
		/// Moves all five pods to the new sector. The sea particles are enabled only in the Editor
		/// and only in a reseau-type sector.
		/// </summary>
		public void OnSectorChanged(Territoire _t)
		{
			towerPod_skid.SetTerritoire(_t);
			towerPod_navskidP.SetTerritoire(_t);
			towerPod_navskidR.SetTerritoire(_t);
			towerPod_navskidY.SetTerritoire(_t);
			towerPod_navskidS.SetTerritoire(_t);
			if (_t.tType == TerritoireType.reseau && Application.isEditor)
			{
				sea_Particles.gameObject.SetActive(true);
				sea_ParticlesClose.gameObject.SetActive(true);
			}
			else
			{
				sea_Particles.gameObject.SetActive(false);
				sea_ParticlesClose.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Called by name through Invoke, 2 s after the helix lifetimes are set to 0.
		/// </summary>
		void DisableHelixParticles()
		{
			turboHelixFx.SetActive(false);
		}

		#region ADRIFT
		/// <summary>
		/// Set when LateUpdate starts shrinking the adrift radius and cleared by
		/// HideAdriftLimitRadius.
		/// </summary>
		[SerializeField]
		private bool isScalingDownAdrift;
		#endregion
	}
}
