/*
 * Attaches a given object to a bone of a character model, the bone whose name matches the chosen
 * handle. Start removes the object's physics, and then SetPositionUpdate finds the character. That
 * character is either the player's model, possibly after waiting for skinned meshes to finish
 * loading, or the model under a cutscene spawner after it has spawned. AfterSpawn or
 * SetPositionUpdate finds the bone and records this marker on the model, and
 * SetPositionUpdate_Continue then parents the object to that bone at its origin. The marker's
 * state is carried between these steps and coroutines through target and handlingBone.
 */
using IFSCL.Cutscenes;
using LanvoVo;
using MalbersAnimations;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld
{
    public class HandleSpawn : TargetMarker
    {
        public GameObject objectToSpawn;
        public bool targetPlayer;
        public CharacterModel target;
        public CutsceneCharacterSpawner targetCharaSpawner;
        public HandleName handle;
        /// <summary>
        /// Only replaced when a matching bone is found, so an inspector value stays in use if the
        /// name search fails.
        /// </summary>
        [SerializeField] Transform handlingBone;
        public bool alignRenderLayer = true;


                public override void Awake()
                {
                    base.Awake();
                }

                                public override void Start()
                                {
                                    base.Start();
                                    // HasTarget always returns true, so only a missing
                                    // objectToSpawn skips the setup.
                                    if (objectToSpawn != null && HasTarget())
                                    {
                                        // The held item is taken out of physics so that it follows
                                        // the bone instead of being pushed by its Rigidbody or
                                        // colliding with the carrier.
                                        InteractiveElement ie = objectToSpawn.GetComponentInChildren<InteractiveElement>();
                                        if (ie != null)
                                        {
                                            ie.enabled = false;
                                            ie.useRigidBody = false;
                                            if (ie.GetComponent<Rigidbody>() != null) Destroy(ie.GetComponent<Rigidbody>());
                                            if (ie.GetComponent<Collider>() != null) Destroy(ie.GetComponent<Collider>());
                                        }

                                        SetPositionUpdate();

                                        // The player case keeps this component alive but disabled,
                                        // leaving Unspawn_RepositionBack and the destroy callback
                                        // usable; otherwise the marker is destroyed once no spawner
                                        // wait is still pending.
                                        if (targetPlayer)
                                        {
                                            enabled = false;
                                        }

                                        else if (targetCharaSpawner == null || targetCharaSpawner.spawned) Destroy(gameObject);
                                    }
                                }


            /// <summary>
            /// Moving the object up to the model's parent lifts it out of the model's hierarchy, so
            /// destroying the model does not take the object with it.
            /// </summary>
            public void OnCharacterModelHandling_IsDestroyed()
            {
                if (target != null)
                {
                    objectToSpawn.transform.SetParent(target.transform.parent);

                }
            }

            /// <summary>
            /// Puts the object back under this marker at its local origin, undoing the bone
            /// parenting.
            /// </summary>
            public void Unspawn_RepositionBack()
            {
                if (objectToSpawn != null)
                {
                    objectToSpawn.transform.SetParent(transform);
                    objectToSpawn.transform.localPosition = Vector3.zero;
                    objectToSpawn.transform.localRotation = Quaternion.identity;
                }

            }

        /// <summary>
        /// Checks the spawner flag once per fixed update and needs targetCharaSpawner to be set. It
        /// uses the first CharacterModel found under the spawner.
        /// </summary>
        public IEnumerator WaitForSpawn( UnityAction onComplete)
        {
            while (!targetCharaSpawner.spawned)
                yield return new WaitForFixedUpdate();
            CharacterModel c = targetCharaSpawner.GetComponentInChildren<CharacterModel>();
            AfterSpawn(onComplete, c);
        }
    

        public  void SetPositionUpdate()
        {
            Debug.Log(handle);

            if (targetPlayer)
            {
                target = RealPlayerParametersV2.instance.GetCharacterModel();
                // If the model is missing and no meshes are loading, the code falls through with
                // no target, and handlingBone keeps whatever it held before.
                if (target == null)
                {
                    if (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
                    {
                        Debug.Log("waitForSkinnedMeshToEnd loading");
                        StartCoroutine(WaitForSpawn_Player(() => SetPositionUpdate_Continue()));
                        return;
                    }
                }
            }

            if (target != null)
            {
                // The match ignores case and includes inactive children. For example, a handle
                // named RightHand matches a bone named righthand, and the first match in hierarchy
                // order wins.
                foreach (Transform t in target.GetComponentsInChildren<Transform>(true))
                {
                    if (t.name.ToLower() == handle.ToString().ToLower())
                    {
                        handlingBone = t;
                        target.itemHandle = this;
                        break;
                    }
                }
            }

            if (targetCharaSpawner != null)
            {
                StartCoroutine(WaitForSpawn(() => SetPositionUpdate_Continue()));
            }
            else SetPositionUpdate_Continue();

        }

        private void SetPositionUpdate_Continue()
        {
            // Execution continues after this warning. SetParent(null) moves the object to the
            // scene root, so the zeroed local pose places it at the world origin.
            if (handlingBone == null)
            {
                Debug.LogWarning("handlingBone is null");
            }


            objectToSpawn.transform.SetParent(handlingBone, true);
            objectToSpawn.transform.localPosition = Vector3.zero;
            objectToSpawn.transform.localRotation = Quaternion.identity;
            // Each child's layer is set to the bone's layer, which makes the item render with the
            // character.
            if (alignRenderLayer && handlingBone != null)
            {
                foreach (Transform t in objectToSpawn.GetComponentsInChildren<Transform>(true)) //align render layer
                {
                    t.gameObject.SetLayer(handlingBone.gameObject.layer, true);
                }
            }
        }

                public  void AfterSpawn(UnityAction onComplete,CharacterModel c)
                {
                    Debug.Log("AfterSpawn set HandleSpawn");
                    target = c;
                    // A missing model ends the chain here without calling onComplete, so the
                    // object is never parented to a bone.
                    if (c == null)
                    {  
                        MSG.AffCriticalInfo("cannot find CharacterModel in targetCharaSpawner to spawn the handle item to");
                        return;
                    }
                    foreach (Transform t in target.GetComponentsInChildren<Transform>(true))
                    {
                        if (t.name.ToLower() == handle.ToString().ToLower())
                        {
                            handlingBone = t;
                            c.itemHandle = this;
                            break;
                        }
                    }

                    onComplete?.Invoke();
                }
    

        /// <summary>
        /// Waits until the global count of loading skinned meshes reaches zero and then reads the
        /// player model. Its completion goes straight to SetPositionUpdate_Continue, with no
        /// further wait on a spawner.
        /// </summary>
        public  IEnumerator WaitForSpawn_Player( UnityAction onComplete)
        {
            var waitForSpawn = new WaitForFixedUpdate();
            while (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
            {

                yield return waitForSpawn;
            }

            CharacterModel c =RealPlayerParametersV2.instance.GetCharacterModel();
            AfterSpawn(onComplete, c);
        }
    

        bool HasObjectToSpawn()
        {
            return objectToSpawn!=null ;
        }

        public bool HasTarget()
        {
            return true;
        }

        bool HasHandle()
        {
            // HandleName.none means that no bone has been chosen.
            return handle != HandleName.none;
    }
    }
}
