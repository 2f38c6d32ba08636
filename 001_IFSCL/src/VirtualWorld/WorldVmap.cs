/*
 * Shows or hides a world's body object on the virtual map to match a build status, either at once
 * or through a creation or destruction effect that receives the body through its GameObjectLink.
 * It also drives an animator "open" flag, and each change of that flag tweens one shared
 * vmapWorldWhite color. Init names the object, stores the linked identifier and applies the status
 * directly with no effect. Later OnCreateOrDestroy calls with direct false play an effect only
 * once scene init has ended and no saved game is loading.
 */
using IFSCL;
using IFSCL.Save;
using DG.Tweening;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class WorldVmap : MonoBehaviour
    {
        public Transform exitOrigin;

        public Transform exitTarget;

        public Transform enterOrigin;

        public Transform enterTarget;

        public Animator animator;
        public GameObject body;

        /// <summary>
        /// Stays -1 until Init assigns an identifier.
        /// </summary>
        public int linkedWorldIdentifier = -1;

        public void DBG_TestCreation()
        {
            this.body.SetActive(false);
            Fx_Vmap.Create(FxType.reseauWorldCreation,this.transform.position,VarG.reseau,this.gameObject.layer).GetComponentInChildren<GameObjectLink>().link = this.body;
        }

        public void CloseGrips()
        {
            // The guard means the color tween starts only on a real open-to-closed change, so
            // repeated calls do not restart it.
            if(this.animator.GetBool("open"))
            {
                this.animator.SetBool("open",false);
                OnClosingWorldGrips();
            }
        }

        public void OpenGrips()
        {
            if(!this.animator.GetBool("open"))
            {
                this.animator.SetBool("open",true);
                OnOpeningWorldGrips();
            }
        }

        /// <summary>
        /// Passes direct true, so the body is shown or hidden immediately even after scene init has
        /// ended.
        /// </summary>
        public void Init(string _nom ,VirtualBuildStatus _buildStatus, int _linkedWorldIdentifier)
        {
            this.gameObject.name = _nom;
            this.linkedWorldIdentifier = _linkedWorldIdentifier;
            OnCreateOrDestroy(_buildStatus, true);
        }

        public void DBG_TestDestruction()
        {
            this.body.SetActive(true);
            Fx_Vmap.Create(FxType.reseauWorldDestruction,this.transform.position,VarG.reseau,this.gameObject.layer).GetComponentInChildren<GameObjectLink>().link = this.body;
        }

        public void OnCreateOrDestroy(VirtualBuildStatus buildStatus,bool direct)
        {
            switch (buildStatus)
            {
                case (VirtualBuildStatus.inCreation):
				case (VirtualBuildStatus.created):
                    // A body that is already active skips both branches; in the effect branch the
                    // body is not activated here but handed to the effect as its link.
                    if (!this.body.activeSelf)
                    {
                        if (GameScene.initEnd && !SaveGameManager.isLoadingSavedGameData && !direct)
                        {
                            Debug.Log("CREATE FX");
                            Fx_Vmap.Create(FxType.reseauWorldCreation, this.transform.position, VarG.reseau, this.gameObject.layer, null).GetComponentInChildren<GameObjectLink>().link = this.body;
                        }
                        else
                        {
                            this.body.SetActive(true);
                            Debug.Log("NO CREATE FX");
                        }
                    }
					break;

				case (VirtualBuildStatus.inDestruction):
                    // Only makes sure the body is active; no effect is spawned for this status.
                    if (!this.body.activeSelf)
                    {
                        this.body.SetActive(true);
                    }
					break;

				case (VirtualBuildStatus.notCreated):
                    if (this.body.activeSelf)
                    {
                        if (GameScene.initEnd && !SaveGameManager.isLoadingSavedGameData && !direct)
                        {
                            Fx_Vmap.Create(FxType.reseauWorldDestruction, this.transform.position, VarG.reseau, this.gameObject.layer, null).GetComponentInChildren<GameObjectLink>().link = this.body;
                        }
                        else
                        {
                            this.body.SetActive(false);
                        }
                    }
					break;
            }
        }

        /// <summary>
        /// Static because it works on the shared VarG.reseauParam color. DOKill(false) stops a
        /// running tween without completing it, so the new 0.5 second tween starts from the current
        /// color.
        /// </summary>
        public static void OnOpeningWorldGrips()
        {
            Debug.Log("OnOpeningWorldGrips");
            VarG.reseauParam.vmapWorldWhite.DOKill(false);
            VarG.reseauParam.vmapWorldWhite.DOColor(ColorParameterList.instance.vmapWorldWhite_finalColor,0.5f);
        }

        public static void OnClosingWorldGrips()
        {
            Debug.Log("OnClosingWorldGrips");
            VarG.reseauParam.vmapWorldWhite.DOKill(false);
            VarG.reseauParam.vmapWorldWhite.DOColor(ColorParameterList.instance.vmapWorldWhite_baseColor, .5f);
        }

        public void Start()
        {
            // Forces the closed state without calling OnClosingWorldGrips, so no color tween runs
            // at start.
            this.animator.SetBool("open",false);
        }
    }
}
