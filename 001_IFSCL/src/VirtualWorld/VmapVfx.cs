/*
 * Runs pooled visual effects on the virtual map, such as attacks, tower states and reseau world
 * creation or destruction. Create picks a prefab name and position offset for the effect type,
 * reuses the first recyclable pooled effect of that type or instantiates a new one, and hands it
 * to Launch. Launch parents, positions, layers and animates the effect and may schedule EndAnim.
 * EndAnim hides the effect and returns it to the static pool, and RazALL ends every effect and
 * empties the pool. Each frame, an effect with a sound source sets its volume from its distance to
 * the map camera.
 */
namespace IFSCL.VirtualWorld
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.Rendering;

    /// <summary> Represente un effet video : Destruction, attaque, emerge, creation de reseauWorld (pour des effets plus "standards") (pas les tours) </summary>
    public class VmapVfx : MonoBehaviour
    {

            #region PRIVATE MEMBERS

            /// <summary>
            /// Pool shared by all effects. Entries can be destroyed objects, so every reader skips
            /// nulls.
            /// </summary>
            private static readonly List<VmapVfx> liste = new List<VmapVfx> ( );
        #endregion


        #region PUBLIC MEMBERS
        public FxType fxType;
        public string animName;
        public AudioSource ad;
        private Territoire territoire;	// Le terri correspondant a l'ue
		/// <summary>
		/// Pending timed end of the current run; Launch stops it before reusing the effect.
		/// </summary>
		private Coroutine endAnimCC;

        public void SetColor(Color32 _color)
        {
            // Sets the Tint Color property on this renderer's material.
            gameObject.GetComponent<MeshRenderer>().material.SetColor("Tint Color", _color);
        }
        public void SetRotation(Quaternion _rotation)
        {
            transform.rotation = _rotation;
        }
        /// <summary>
        /// True while the effect is free for reuse by Create; Launch clears it and EndAnim sets it.
        /// </summary>
        public bool recyclable = true;
			#endregion

			
			#region PUBLIC METHODS

			public static VmapVfx Create ( FxType _fxType, Vector3 _worldPOS, Territoire _territoire, int _layerID,
			                               GameObject otherParent = null, string animSuffix = "" ) {
				string prefabName;
				switch ( _fxType ) {
					case FxType.attack:
						// Attack and teleport effects are raised 1 unit above the given position,
						// and tower attacks 21 units.
						_worldPOS +=  new Vector3 ( 0, 1, 0 );
						prefabName = "Fx_Attack_Prefab";
						break;
					case FxType.towerAttacked:
						_worldPOS +=  new Vector3 ( 0, 21, 0 );
						prefabName = "Fx_TowerAttacked_Prefab";
						break;
					case FxType.teleport:
						_worldPOS +=  new Vector3 ( 0, 1, 0 );
						prefabName = "Fx_Teleport_Prefab";
						break;
					default:
						// Other types build the prefab name from the type name passed through
						// UppercaseFirst.
						prefabName = "Fx_" + _fxType.ToString ( ).UppercaseFirst ( ) + "_Prefab";
						break;
				}

				// The first recyclable effect of the same type is relaunched and returned. Launch
				// clears recyclable, so the same instance is not handed out twice.
				foreach ( VmapVfx vfx in liste.Where ( _fx =>
					                                       _fx != null && _fx.recyclable && _fx.fxType == _fxType ) ) {
					vfx.Launch ( _fxType, _worldPOS, _territoire, _layerID, otherParent, animSuffix );
					return vfx;
				}

				// A new instance is added to the pool after its launch.
				GameObject _go = Instantiate ( GameSceneData.ResourcesLoadReplacement_FX ( prefabName ) as GameObject );
				_go.GetComponent <VmapVfx> ( ).Launch ( _fxType, _worldPOS, _territoire, _layerID, otherParent, animSuffix );
				liste.Add ( _go.GetComponent <VmapVfx> ( ) );
				return _go.GetComponent<VmapVfx>();
			}

			private void Start ( ) {
				// For an instance made by Create, Start runs after Launch and leaves the instance
				// unavailable for reuse.
				recyclable = false;
			}



			#endregion

			#region PRIVATE METHODS

			private MeshFilter GetMeshFilter ( ) {
				return GetComponent <MeshFilter> ( ) != null ? GetComponent <MeshFilter> ( ) : GetComponentInChildren <MeshFilter> ( );
			}

			/// <summary> Tout est fait ici : Met en route l'animaton et l'evenement <c> EndAnim </c>. </summary>
			private void Launch ( FxType _fxType, Vector3 _worldPOS, Territoire _territoire, int layerID,
			                      GameObject otherParent = null, string animSuffix = "") {
				// Only a Tour component on otherParent that reports roots selects the rooted tower
				// mesh.
				bool hasrootTower = otherParent != null && otherParent.GetComponent <Tour> ( ) != null && otherParent.GetComponent <Tour> ( ).HasRoots ( );
				
				// Strips every occurrence of the suffix that EndAnim appends.
				name = name.Replace ( "_RECYCLABLE", "" );
				recyclable = false;
				fxType = _fxType;
				territoire = _territoire;
				gameObject.SetActive ( true );
				// Met l'effet dans le territoire s'il existe.
				if ( territoire )
				{
					// The territory's graph becomes the parent; individual types below may
					// reparent again.
					transform.parent = territoire.graph.transform;
				}

				if ( endAnimCC != null ) {
					// Stopping the old timer keeps a reused effect from being hidden early by its
					// previous run.
					StopCoroutine ( endAnimCC );
				}

				if ( _fxType == FxType.towerRegen || _fxType == FxType.towerBlip || _fxType == FxType.towerDockingBlocker || _fxType == FxType.towerAnalyzedOn || _fxType == FxType.towerAnalyzedOff )
				{
					if (hasrootTower)
					{
						GetMeshFilter().mesh = GameSceneData.instance.tour3D_withRoots;
					}
					else
					{
						GetMeshFilter().mesh = GameSceneData.instance.tour3D_noRoots;
					}
				}
				
				// Types without a timer here stay active until EndAnim is called or RazALL runs.
				// ascenseurAppear and the tower types dereference otherParent, so they need it.
				switch ( _fxType ) {
					case FxType.ascenseurAppear:
						endAnimCC = StartCoroutine ( EndAnimCr ( 3f ) );
						// Elevator effects hang under otherParent's grandparent.
						transform.parent = otherParent.transform.parent.transform.parent;
						break;
					case FxType.teleport:
						endAnimCC = StartCoroutine ( EndAnimCr ( 3f ) );
						break;
					case FxType.towerRegen:
					case FxType.towerDockingBlocker:
						transform.parent = otherParent.transform;
						transform.localScale = Vector3.one;
						transform.localRotation = Quaternion.identity;
						break;
					case FxType.towerAnalyzedOn:
					case FxType.towerAnalyzedOff:
						transform.parent = otherParent.transform.parent;
						transform.localScale = otherParent.transform.localScale;
						transform.rotation = otherParent.transform.rotation;
						break;
					case FxType.retrieveNavskid:
						endAnimCC = StartCoroutine ( EndAnimCr ( 3f ) );
						break;
					case FxType.leftOverExplosion:
						endAnimCC = StartCoroutine ( EndAnimCr ( 4f ) );
						break;
					case FxType.skidExplosion:
						endAnimCC = StartCoroutine ( EndAnimCr ( 6f ) );
						break;
					case FxType.skidHit:
						endAnimCC = StartCoroutine ( EndAnimCr ( 3f ) );
						break;
					case FxType.reseauWorldDestruction:
						endAnimCC = StartCoroutine ( EndAnimCr ( 39f ) );
						break;
					case FxType.reseauWorldCreation:
						endAnimCC = StartCoroutine ( EndAnimCr ( 39f ) );
						break;
					case FxType.wingsOn:
						endAnimCC = StartCoroutine(EndAnimCr(4f));
						break;
					case FxType.dataRetrieved:
						endAnimCC = StartCoroutine ( EndAnimCr ( 2f ) );
						break;
					case FxType.towerOverloadDestruction:
						endAnimCC = StartCoroutine ( EndAnimCr ( 10f ) );
						break;
					case FxType.towerLeave:
						endAnimCC = StartCoroutine(EndAnimCr(10f));
						break;
				}

				// Assignation du point de creation
				transform.position = _worldPOS;

				// Le FX est actif sur toute les layer de son GO
				gameObject.layer = layerID;
				// Children whose name contains PP keep their own layer; all others, inactive ones
				// included, get layerID.
				foreach ( Transform t in gameObject.GetComponentsInChildren <Transform> ( true ) ) {
					if ( !t.gameObject.name.Contains ( "PP" ) ) {
						t.gameObject.layer = layerID;
					}
				}

				// On lance l'anim prefab en cours
				PlayAnim(_fxType, otherParent, animSuffix);


				// Si on a pas de monde, c'est que c'est une Apparition: Pas de soucis, on affiche comme ça
				if ( territoire != null ) {
					// Si on a un territoire visible
					if ( !ProgramsF.GetAByOS <IFSCL.Programs.PrgVMap> ( OSTarget.SC ).IsVisible ( ) || ProgramsF.GetAByOS <IFSCL.Programs.PrgVMap> ( OSTarget.SC ).displayedTerritoire != territoire )
						return;
				}

				// Sound plays only once the scene has initialised and the game is not paused. An
				// effect in a territory reaches this point only when the VMap is visible and
				// showing that territory.
				if (GameScene.initEnd && !VarG.modePause) {
					if ( ad != null ) {
						ad.Play ( );
					}
				}
			}


			public void PlayAnim(FxType _fxType, GameObject otherParent, string suffix)
			{
				// On lance l'anim prefab en cours
				if ( animName != "" ) {
					// Plays the state animName plus suffix on layer 0 from its start, using a
					// child Animator when the object has none. An empty animName skips playback.
					if (GetComponent <Animator> () != null) {
					     GetComponent <Animator> ().Play ( animName + suffix, 0, 0f );
					} else GetComponentInChildren <Animator> ().Play(animName + suffix, 0, 0f);
				}
			}

            // Ajuste le volume de l'effet sonore selon la distance a la camera
			private void Update ( ) {
                if ( ad == null ) return;
                
                // Nothing is adjusted while restarting, before scene init ends, or without a map
                // camera.
                if ( RAZ.restarting ) return;
                if ( !GameScene.initEnd ) return;
                if ( VmapCam.instance.rtCam == null ) {
					return;
				}

                // Volume falls linearly with distance and is offset by 0.1: with maxDistance 100,
                // a distance of 40 gives 0.5 and a distance of 0 gives 0.9. At or beyond
                // maxDistance the volume is 0.
                var distance = Vector3.Distance(VmapCam.instance.rtCam.gameObject.transform.position, transform.position );
                var silentDistance = distance < ad.maxDistance;
                
                if ( silentDistance ) {
                    ad.volume = 1 - (distance / ad.maxDistance) - 0.1f;
                } else {
                    ad.volume = 0;
                }
            }

			/// <summary> Adapte les FX en fonction de l'UE qu'on regarde</summary>
			/// <remarks> Static et globale </remarks>
            public static void CheckAllEffectsVisibility () {
				// Only reseau world creation and destruction effects react to the displayed
				// territory.
				foreach ( VmapVfx fx in liste ) {
					if (fx != null && (fx.fxType == FxType.reseauWorldCreation || fx.fxType == FxType.reseauWorldDestruction)) {
						fx.CheckEffectsVisibility();
					}
				}
			}

			/// <summary> Adapte les FX en fonction de l'UE qu'on regarde</summary>
			public void CheckEffectsVisibility ( ) {
				switch ( fxType ) {
					case FxType.reseauWorldCreation:
					case FxType.reseauWorldDestruction:
						// These effects render only while the VMap shows VarG.reseau.
						if ( ProgramsF.GetA_SC<IFSCL.Programs.PrgVMap>().displayedTerritoire == VarG.reseau ) {
							ExcludeEffectVisibility(false);
						}
						else ExcludeEffectVisibility(true);
						break;
					default:
						break;
				}
			}

			public void ExcludeEffectVisibility( bool onOff)
			{
				// True hides the effect by forcing off every renderer, inactive children included,
				// and disabling its Volumes; false restores them.
				if (onOff)
				{
					foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
					{
						r.forceRenderingOff = true;
					}
					foreach (ParticleSystemRenderer r in GetComponentsInChildren<ParticleSystemRenderer>(true))
					{
						r.GetComponent<ParticleSystemRenderer>().forceRenderingOff = true;
					}
					foreach (Volume r in gameObject.GetComponentsInChildren<Volume>(true))
					{
						r.enabled=false;
					}
				}
				else
				{
					foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
					{
						r.forceRenderingOff = false;
					}
					foreach (ParticleSystemRenderer r in GetComponentsInChildren<ParticleSystemRenderer>(true))
					{
						r.GetComponent<ParticleSystemRenderer>().forceRenderingOff = false;
					}
					foreach (Volume r in gameObject.GetComponentsInChildren<Volume>(true))
					{
						r.enabled=true;
					}
				}
			}

			private IEnumerator EndAnimCr ( float _delay ) {
				// While restarting, one extra frame passes before the delay starts.
				if ( RAZ.restarting ) {
					yield return null;
				}
				yield return new WaitForSeconds ( _delay );
				EndAnim ( );
			}

			/// <summary> Fonction appelee des que l'effet terminee sa derniere anim </summary>
			/// <remarks> La desactivation du gameobject se fera ici</remarks>
			public void EndAnim ( ) {
				// The suffix marks the object as free; Launch removes it on reuse.
				name += "_RECYCLABLE";
				gameObject.SetActive ( false );
				recyclable = true;
			}

			/// <summary> RAZ des Fx effects </summary>
			public static void RazALL ( ) {
				// On recycle les effects existants 
				foreach ( VmapVfx fx in liste ) {
					if ( fx != null ) {
						fx.EndAnim ( );
					}
				}


				// After clearing, the hidden effects can no longer be reached by Create, which
				// then instantiates fresh ones.
				liste.Clear ( );
			}

			public static bool IsThereFx_ReseauWorldDestructionPlaying() {
				foreach ( VmapVfx fx in liste ) {
					// Only effects still running count; a recycled destruction effect is ignored.
					if ( fx != null && !fx.recyclable ) {
						if ( fx.fxType == FxType.reseauWorldDestruction ) {
							return true;
						}
					}
				}
				return false;
			}
			#endregion


		} // class VmapVfx

	} // VirtualW
