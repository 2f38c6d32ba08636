/*
 * Pools and runs one-shot visual effects, with optional sound, for the virtual map. Create picks a
 * prefab name from the effect type, reuses a parked instance of the same type from the static list
 * or instantiates a new one, then calls Launch. Launch parents, positions and layers the object,
 * plays its animation and sound, and for some types starts a timer that ends it. EndAnim parks the
 * object, inactive and flagged recyclable, until Create reuses it. Update fades the sound by
 * camera distance, and the static helpers end every instance or toggle the visibility of network
 * world effects.
 */
using IFSCL.Programs;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace IFSCL.VirtualWorld
{
    public class Fx_Vmap : MonoBehaviour
    {
        /// <summary>
        /// Decides which instances Create may reuse, and which ones CheckAllEffectsVisibility and
        /// CheckEffectsVisibility act on; Launch overwrites it on every run.
        /// </summary>
        public FxType fxType;

        /// <summary>
        /// Animator state played from its start by PlayAnim; an empty string skips the animation.
        /// </summary>
        public string animName;

        /// <summary>
        /// Optional sound; when null, Update skips the distance fade and Launch plays nothing.
        /// </summary>
        public AudioSource ad;

        /// <summary>
        /// True only while the instance is parked by EndAnim; Create reuses an instance only when
        /// this is set and the type matches.
        /// </summary>
        public bool recyclable = true;

        /// <summary>
        /// Every instance Create has made, shared across all effects; it holds parked and running
        /// instances alike, and null checks in the loops skip destroyed ones.
        /// </summary>
        private static List<Fx_Vmap> liste = new List<Fx_Vmap>();

        /// <summary>
        /// Territory the effect was launched in; when set, the effect becomes a child of that
        /// territory's graph, and its sound only plays if the map shows that territory.
        /// </summary>
        private Territoire territoire;

        /// <summary>
        /// Pending end timer, kept so Launch can stop it before reusing the instance.
        /// </summary>
        private Coroutine endAnimCC;

        /// <summary>
        /// Parks every live instance and then forgets them all, so later Create calls instantiate
        /// fresh objects instead of reusing these.
        /// </summary>
        public static void RazALL()
        {
            foreach (Fx_Vmap item in liste)
            {
                if (item != null)
                {
                    item.EndAnim();
                }
            }
            liste.Clear();
        }

        /// <summary>
        /// Prefers a MeshFilter on this object and falls back to the first one found in its
        /// children; tower effects swap the mesh on whichever one this returns.
        /// </summary>
        private MeshFilter GetMeshFilter()
        {
            if (base.GetComponent<MeshFilter>() != null)
            {
                return base.GetComponent<MeshFilter>();
            }
            return base.GetComponentInChildren<MeshFilter>();
        }

        /// <summary>
        /// Skips the fade when there is no sound, during a restart, before scene init ends, or
        /// without a map camera.
        /// </summary>
        private void Update()
        {
            if (!(ad != null) || RAZ.restarting || !GameScene.initEnd || VmapCam.instance.rtCam == null)
            {
                return;
            }
            // Fades linearly with distance and drops a further 0.1; with maxDistance 50 and the
            // camera 20 away, the volume is 1 - 0.4 - 0.1 = 0.5, and at distance 0 it is 0.9.
            float num = Vector3.Distance(VmapCam.instance.rtCam.gameObject.transform.position, base.transform.position);
            if (num < ad.maxDistance)
            {
                ad.volume = 1f - num / ad.maxDistance - 0.1f;
            }
            else
            {
                ad.volume = 0f;
            }
        }

        /// <summary>
        /// Clears the recyclable flag on first activation, the same as Launch does.
        /// </summary>
        private void Start()
        {
            recyclable = false;
        }

        /// <summary>
        /// Ends the effect after _delay seconds; during a restart it waits one extra frame before
        /// the delay begins.
        /// </summary>
        private IEnumerator EndAnimCr(float _delay)
        {
            if (RAZ.restarting)
            {
                yield return null;
            }
            yield return new WaitForSeconds(_delay);
            EndAnim();
        }

        /// <summary>
        /// Starts a run at _worldPOS; ascenseurAppear, navskidAppear and the tower regen, docking
        /// blocker and analysis types dereference otherParent, so they need one.
        /// </summary>
        private void Launch(FxType _fxType, Vector3 _worldPOS, Territoire _territoire, int layerID, GameObject otherParent = null)
        {
            bool _autoMesh = false;
            // Tower effects use the rooted tower mesh only when otherParent carries a Tour that
            // reports roots.
            if (otherParent != null && otherParent.GetComponent<Tour>() != null && otherParent.GetComponent<Tour>().HasRoots())
            {
                _autoMesh = true;
            }
            // Strips the suffix EndAnim added, so running effects keep their prefab name.
            base.name = base.name.Replace("_RECYCLABLE", "");
            recyclable = false;
            fxType = _fxType;
            territoire = _territoire;
            base.gameObject.SetActive(value: true);
            if ((bool)territoire)
            {
                base.transform.parent = territoire.graph.transform;
            }
            // Stops a timer from an earlier run so it cannot park this new run early.
            if (endAnimCC != null)
            {
                StopCoroutine(endAnimCC);
            }
            if (_fxType == FxType.towerRegen || _fxType == FxType.towerBlip || _fxType == FxType.towerDockingBlocker || _fxType == FxType.towerAnalyzedOn || _fxType == FxType.towerAnalyzedOff)
            {
                if (_autoMesh)
                {
                    GetMeshFilter().mesh = GameSceneData.instance.tour3D_withRoots;
                }
                else
                {
                    GetMeshFilter().mesh = GameSceneData.instance.tour3D_noRoots;
                }
            }
            // Only the types with a case below that call EndAnimCr end themselves:
            // ascenseurAppear, navskidAppear, teleport, retrieveNavskid, leftOverExplosion,
            // skidExplosion, skidHit, reseauWorldDestruction, reseauWorldCreation and wingsOn.
            // Every other type stays active until EndAnim or RazALL runs.
            switch (_fxType)
            {
                case FxType.ascenseurAppear:
                    endAnimCC = StartCoroutine(EndAnimCr(3f));
                    // Attaches to otherParent's grandparent, two levels above the parent set by
                    // the territory branch.
                    base.transform.parent = otherParent.transform.parent.transform.parent.transform;
                    ParticleSystem.ShapeModule shape = base.GetComponent<ParticleSystem>().shape;
                    break;
                case FxType.navskidAppear:
                    endAnimCC = StartCoroutine(EndAnimCr(3f));
                    base.transform.parent = otherParent.transform;
                    break;
                case FxType.teleport:
                    endAnimCC = StartCoroutine(EndAnimCr(3f));
                    break;
                case FxType.towerRegen:
                case FxType.towerDockingBlocker:
                    base.transform.parent = otherParent.transform;
                    // Regen and docking blocker effects take otherParent's frame exactly, with
                    // unit scale and no local rotation.
                    base.transform.localScale = Vector3.one;
                    base.transform.localRotation = Quaternion.identity;
                    break;
                case FxType.towerAnalyzedOn:
                case FxType.towerAnalyzedOff:
                    // Analysis effects sit beside otherParent under its parent and copy its scale
                    // and world rotation.
                    base.transform.parent = otherParent.transform.parent.transform;
                    base.transform.localScale = otherParent.transform.localScale;
                    base.transform.rotation = otherParent.transform.rotation;
                    break;
                case FxType.retrieveNavskid:
                    endAnimCC = StartCoroutine(EndAnimCr(3f));
                    break;
                case FxType.leftOverExplosion:
                    endAnimCC = StartCoroutine(EndAnimCr(4f));
                    break;
                case FxType.skidExplosion:
                    endAnimCC = StartCoroutine(EndAnimCr(6f));
                    break;
                case FxType.skidHit:
                    endAnimCC = StartCoroutine(EndAnimCr(3f));
                    break;
                case FxType.reseauWorldDestruction:
                    endAnimCC = StartCoroutine(EndAnimCr(39f));
                    break;
                case FxType.reseauWorldCreation:
                    endAnimCC = StartCoroutine(EndAnimCr(39f));
                    break;
                case FxType.wingsOn:
                    endAnimCC = StartCoroutine(EndAnimCr(4f));
                    break;
            }
            // Sets the world position after reparenting, so _worldPOS holds whatever parent was
            // chosen.
            base.transform.position = _worldPOS;
            base.gameObject.layer = layerID;
            // Moves the object and all children, inactive ones included, to the given layer,
            // except children whose name contains "PP".
            Transform[] componentsInChildren = base.gameObject.GetComponentsInChildren<Transform>(includeInactive: true);
            foreach (Transform transform in componentsInChildren)
            {
                if (!transform.gameObject.name.Contains("PP"))
                {
                    transform.gameObject.layer = layerID;
                }
            }
            PlayAnim(_fxType, otherParent);
            // Sound plays when the effect has no territory, or when the map program on OSTarget.SC
            // is visible and showing this effect's territory; the scene must also be initialised
            // and the game not paused.
            if (!(territoire != null) || (ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).IsVisible() && ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).displayedTerritoire == territoire))
            {
                if (GameScene.initEnd && !VarG.modePause && ad != null)
                {
                    ad.Play();
                }
            }
        }

        /// <summary>
        /// Parks the instance for reuse: adds a name suffix, deactivates it, and flags it
        /// recyclable so Create can pick it up again.
        /// </summary>
        public void EndAnim()
        {
            base.name += "_RECYCLABLE";
            base.gameObject.SetActive(value: false);
            recyclable = true;
        }

        /// <summary>
        /// Restarts animName at normalized time 0 on this object's Animator, or else on the first
        /// Animator found in its children.
        /// </summary>
        public void PlayAnim(FxType _fxType, GameObject otherParent)
        {
            if (animName != "")
            {
                if (base.GetComponent<Animator>() != null)
                {
                    base.GetComponent<Animator>().Play(animName, -1, 0f);
                }
                else
                {
                    base.GetComponentInChildren<Animator>().Play(animName, -1, 0f);
                }
            }
        }

        /// <summary>
        /// Applies CheckEffectsVisibility to the network world creation and destruction effects
        /// only; call it when the map's displayed territory changes.
        /// </summary>
        public static void CheckAllEffectsVisibility()
        {
            foreach (Fx_Vmap item in liste)
            {
                if (item != null && (item.fxType == FxType.reseauWorldCreation || item.fxType == FxType.reseauWorldDestruction))
                {
                    item.CheckEffectsVisibility();
                }
            }
        }

        /// <summary>
        /// These two effect types are shown only while the map displays the network world,
        /// VarG.reseau, and hidden while it shows any other territory.
        /// </summary>
        public void CheckEffectsVisibility()
        {
            if (fxType == FxType.reseauWorldCreation || fxType == FxType.reseauWorldDestruction)
            {
                if (ProgramsF.GetA_SC<PrgVMap>().displayedTerritoire == VarG.reseau)
                {
                    ExcludeEffectVisibility(_onOff: false);
                }
                else
                {
                    ExcludeEffectVisibility(_onOff: true);
                }
            }
        }

        public void SetRotation(Quaternion _rotation)
        {
            base.transform.rotation = _rotation;
        }

        /// <summary>
        /// True hides the effect without deactivating it: rendering is forced off on every renderer
        /// and particle renderer, inactive children included, and every Volume is disabled. False
        /// undoes all of it.
        /// </summary>
        public void ExcludeEffectVisibility(bool _onOff)
        {
            if (_onOff)
            {
                Renderer[] componentsInChildren = base.GetComponentsInChildren<Renderer>(includeInactive: true);
                foreach (Renderer renderer in componentsInChildren)
                {
                    renderer.forceRenderingOff = true;
                }
                ParticleSystemRenderer[] componentsInChildren2 = base.GetComponentsInChildren<ParticleSystemRenderer>(includeInactive: true);
                foreach (ParticleSystemRenderer particleSystemRenderer in componentsInChildren2)
                {
                    particleSystemRenderer.GetComponent<ParticleSystemRenderer>().forceRenderingOff = true;
                }
                Volume[] componentsInChildren3 = base.gameObject.GetComponentsInChildren<Volume>(includeInactive: true);
                foreach (Volume obj in componentsInChildren3)
                {
                    obj.enabled = false;
                }
            }
            else
            {
                Renderer[] componentsInChildren4 = base.GetComponentsInChildren<Renderer>(includeInactive: true);
                foreach (Renderer renderer2 in componentsInChildren4)
                {
                    renderer2.forceRenderingOff = false;
                }
                ParticleSystemRenderer[] componentsInChildren5 = base.GetComponentsInChildren<ParticleSystemRenderer>(includeInactive: true);
                foreach (ParticleSystemRenderer particleSystemRenderer2 in componentsInChildren5)
                {
                    particleSystemRenderer2.GetComponent<ParticleSystemRenderer>().forceRenderingOff = false;
                }
                Volume[] componentsInChildren6 = base.gameObject.GetComponentsInChildren<Volume>(includeInactive: true);
                foreach (Volume volume in componentsInChildren6)
                {
                    volume.enabled = true;
                }
            }
        }

        /// <summary>
        /// Reuses the first parked instance of the same type in list order, or instantiates the
        /// named prefab, launches it and adds it to the list; both paths return the launched
        /// instance.
        /// </summary>
        public static Fx_Vmap Create(FxType _fxType, Vector3 _worldPOS, Territoire _territoire, int _layerID, GameObject otherParent = null)
        {
            string text = "";
            switch (_fxType)
            {
                case FxType.transporter:
                    text = "Fx_Transporter_Prefab";
                    break;
                case FxType.mantaBirth:
                    text = "Fx_MantaBirth_Prefab";
                    break;
                case FxType.chuteColumn:
                    text = "Fx_ChuteColumn_Prefab";
                    break;
                case FxType.chuteNoColumn:
                    text = "Fx_ChuteNoColumn_Prefab";
                    break;
                case FxType.cloneAnalysis:
                    text = "Fx_CloneAnalysis_Prefab";
                    break;
                case FxType.towerBlip:
                    text = "Fx_TowerBlip_Prefab";
                    break;
                case FxType.supersmoked:
                    text = "Fx_Supersmoke_Prefab";
                    break;
                case FxType.fleeBattle:
                    text = "Fx_FleeBattle_Prefab";
                    break;
                case FxType.controled:
                    text = "Fx_Controled_Prefab";
                    break;
                case FxType.attack:
                    // The position offsets are applied before reuse or instantiation, so either
                    // path gets them: a teleport asked at (5,0,5) launches at (5,1,5), and
                    // towerAttacked lifts by 21.
                    _worldPOS += new Vector3(0f, 1f, 0f);
                    text = "Fx_Attack_Prefab";
                    break;
                case FxType.towerAttacked:
                    _worldPOS += new Vector3(0f, 21f, 0f);
                    text = "Fx_TowerAttacked_Prefab";
                    break;
                case FxType.towerRegen:
                    text = "Fx_TowerRegen_Prefab";
                    break;
                case FxType.towerDockingBlocker:
                    text = "Fx_TowerDockingBlocker_Prefab";
                    break;
                case FxType.towerAnalyzedOn:
                    text = "Fx_TowerAnalyzedOn_Prefab";
                    break;
                case FxType.towerAnalyzedOff:
                    text = "Fx_TowerAnalyzedOff_Prefab";
                    break;
                case FxType.teleport:
                    _worldPOS += new Vector3(0f, 1f, 0f);
                    text = "Fx_Teleport_Prefab";
                    break;
                case FxType.destructionCarthage:
                    text = "Fx_DestructionCarthage_Prefab";
                    break;
                case FxType.towerExpulsion:
                    text = "Fx_TowerExpulsion_Prefab";
                    break;
                case FxType.navskidAppear:
                    text = "Fx_NavskidAppear_Prefab";
                    break;
                case FxType.ascenseurAppear:
                    text = "Fx_AscenseurAppear_Prefab";
                    break;
                case FxType.enterHub:
                    text = "Fx_EnterHub_Prefab";
                    break;
                case FxType.exitHub:
                    text = "Fx_ExitHub_Prefab";
                    break;
                case FxType.retrieveNavskid:
                    text = "Fx_RetrieveNavskid_Prefab";
                    break;
                case FxType.leftOverExplosion:
                    text = "Fx_LeftOverExplosion_Prefab";
                    break;
                case FxType.skidExplosion:
                    text = "Fx_SkidExplosion_Prefab";
                    break;
                case FxType.skidHit:
                    text = "Fx_SkidHit_Prefab";
                    break;
                case FxType.reseauWorldDestruction:
                    text = "Fx_ReseauWorldDestruction_Prefab";
                    break;
                case FxType.reseauWorldCreation:
                    text = "Fx_ReseauWorldCreation_Prefab";
                    break;
                case FxType.sensePulsations:
                default:
                    // Types without an explicit name, sensePulsations included, build the name
                    // from "Fx_", the enum name passed through StringExtensions.UppercaseFirst,
                    // and "_Prefab".
                    text = "Fx_" + StringExtensions.UppercaseFirst(_fxType.ToString()) + "_Prefab";
                    break;
            }
            foreach (Fx_Vmap item in liste)
            {
                if (item != null && item.recyclable && item.fxType == _fxType)
                {
                    item.Launch(_fxType, _worldPOS, _territoire, _layerID, otherParent);
                    return item;
                }
            }
            // Only new instances join the list, after their first launch; reused ones are already
            // in it.
            GameObject obj = Object.Instantiate(GameSceneData.ResourcesLoadReplacement_FX(text) as GameObject);
            obj.GetComponent<Fx_Vmap>().Launch(_fxType, _worldPOS, _territoire, _layerID, otherParent);
            liste.Add(obj.GetComponent<Fx_Vmap>());
            return obj.GetComponent<Fx_Vmap>();
        }

        /// <summary>
        /// Sets the "Tint Color" property on the material of this object's own MeshRenderer;
        /// Unity's renderer.material returns a per-renderer instance, so other effects keep their
        /// colour.
        /// </summary>
        public void SetColor(Color32 _color)
        {
            base.gameObject.GetComponent<MeshRenderer>().material.SetColor("Tint Color", _color);
        }
    }
}
