/*
 * Drives one special tile in a maze: either the key tile or a wandering tile. A wandering tile
 * starts a coroutine whenever it is enabled. The coroutine steps it one tile in a random
 * horizontal direction, but only when raycasts find the path clear and maze floor underneath.
 * CallAction triggers the tile once. A wandering tile spawns monsters at its spot and hides. The
 * key tile ends the key battle once no XANA guide remains in the key room. Init arms the tile and
 * Reset disarms and hides it.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class MazeSpecialTile : MonoBehaviour
    {
        /// <summary>
        /// OnEnable reads this, so it must be set before the object is activated.
        /// </summary>
        public bool isKey;
        /// <summary>
        /// A zero value counts as never captured, so Reset leaves the position alone in that case.
        /// </summary>
        public Vector3 original_localPos = Vector3.zero;
        /// <summary>
        /// Limits CallAction to one effect until Init or Reset clears it.
        /// </summary>
        public bool hasbeenCalled;
        private Coroutine autoMoveCC;

        /// <summary>
        /// isKey is assigned before SetActive(true) so that OnEnable sees the right kind. OnEnable
        /// only fires here if the object was inactive.
        /// </summary>
        public void Init(bool _isKey)
        {
            isKey = _isKey;
            hasbeenCalled = false;
            original_localPos = transform.localPosition;

            gameObject.SetActive(true);

            if (!isKey)
            {
                // Restarts the named animation state from its beginning.
                GetComponentInChildren<Animator>().Play("fx_BlipCarthageEnemy", -1, 0.0f);
            }
            else
            {
                // The key model is one shared object, moved onto this tile's world position.
                MazeGenerator.Instance.carthageKeyModel.transform.position = transform.position;
            }
        }

        /// <summary>
        /// Only wandering tiles move. Any earlier loop is stopped first so two coroutines never
        /// tween the same transform.
        /// </summary>
        public void OnEnable()
        {
            if (!isKey)
            {
                if (autoMoveCC != null)
                {
                    StopCoroutine(autoMoveCC);
                }
                autoMoveCC = StartCoroutine(AutoMove());
            }
        }

        /// <summary>
        /// Every pass of the loop yields, either 1.5 s after a move or one fixed update after a
        /// rejected direction, so it never spins without waiting.
        /// </summary>
        public IEnumerator AutoMove()
        {
            while (this.isActiveAndEnabled)
            {
                float distance = CarthageProfile.tileDistance;
                Vector3 dir = Vector3.forward;

                // The integer overload excludes the upper bound, so the values 0 to 3 pick the
                // four directions with equal chance.
                switch (UnityEngine.Random.Range(0, 4))
                {
                    case 0:
                        dir = Vector3.forward;
                        break;
                    case 1:
                        dir = Vector3.right;
                        break;
                    case 2:
                        dir = -Vector3.right;
                        break;
                    default:
                        dir = -Vector3.forward;
                        break;
                }
                RaycastHit hit;
                // All casts start 6 units above the tile.
                Vector3 npc = transform.position + Vector3.up * 6;
                // The path is sampled at a third, two thirds and the full tile distance. At each
                // sample the forward ray must hit nothing and a 10-unit downward ray must find
                // floor. For example, a tile distance of 9 checks at 3, 6 and 9.
                if (!Physics.Raycast(npc, dir, out hit, distance * 0.33f) && Physics.Raycast(npc + dir * distance * 0.33f, Vector3.down, out hit, 10))
                {
                    if (!Physics.Raycast(npc, dir, out hit, distance * 0.66f) && Physics.Raycast(npc + dir * distance * 0.66f, Vector3.down, out hit, 10))
                    {
                        if (!Physics.Raycast(npc, dir, out hit, distance) && Physics.Raycast(npc + dir * distance, Vector3.down, out hit, 10))
                        {
                            RaycastHit hit2;
                            if (Physics.Raycast(npc + dir * distance, Vector3.down, out hit2, 10))
                            {
                                // Floor only counts if its object name contains "maze".
                                if (hit2.collider.gameObject.name.Contains("maze"))
                                {
                                    // Only X and Z are tweened, to the floor object's centre, over
                                    // 1 s. The 1.5 s wait leaves a 0.5 s pause after arrival.
                                    transform.DOMoveX(hit2.collider.gameObject.transform.position.x, 1).SetEase(Ease.Linear);
                                    transform.DOMoveZ(hit2.collider.gameObject.transform.position.z, 1).SetEase(Ease.Linear);
                                    yield return new WaitForSeconds(1.500f);
                                }
                                else
                                {
                                    yield return new WaitForFixedUpdate();
                                }
                            }
                            else
                            {
                                yield return new WaitForFixedUpdate();
                            }
                        }
                        else
                        {
                            yield return new WaitForFixedUpdate();
                        }
                    }
                    else
                    {
                        yield return new WaitForFixedUpdate();
                    }
                }
                else
                {
                    yield return new WaitForFixedUpdate();
                }
            }
        }

        public void CallAction()
        {
            // Has no effect on an inactive tile.
            if (this.isActiveAndEnabled)
            {
                if (autoMoveCC != null)
                {
                    StopCoroutine(autoMoveCC);
                }

                if (hasbeenCalled)
                {
                    return;
                }

                // Snaps any running tween to its end so the spawn position below is the arrival
                // point.
                transform.DOComplete();
                Debug.Log("CallAction for SpecialTile | hasbeenCalled= " + hasbeenCalled);

                Vector3 pos = new Vector3(transform.localPosition.x, -1f, transform.localPosition.z);

                if (isKey)
                {
                    // Stays true unless some live guide that is not being destroyed, in the XANA
                    // camp, is in the key room.
                    bool cond = true;
                    foreach (LyokoGuide lg in LyokoGuide.liste)
                    {
                        if (lg != null)
                        {
                            //check if it's us
                            if (lg.status != VirtualBuildStatus.inDestruction &&
                                lg.camp == Camp.XANA &&
                                lg.carthageProfile.cPos == CarthagePos.keyRoom)
                            {
                                //Boite a clef n'est pas resolue
                                cond = false;
                            }
                        }
                    }

                    if (cond)
                    {
                        VarG.carthage.GetMaze().OnEndBattleForKey();
                    }
                }
                else
                {
                    Camps.xana.hiveMind.CreateMonsters_ForMaze(isKey, pos);
                }

                hasbeenCalled = true;

                // The key tile stays visible after its call, while a wandering tile hides.
                if (!isKey)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        public void Reset()
        {
            isKey = false;
            hasbeenCalled = false;

            if (autoMoveCC != null)
            {
                StopCoroutine(AutoMove());
            }
            // Stops any tween still moving this transform before the position is restored.
            transform.DOKill();

            gameObject.SetActive(false);

            if (original_localPos != Vector3.zero)
                transform.localPosition = original_localPos;
        }
    }
}
