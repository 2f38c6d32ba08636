/*
 * Turns a guide object into a falling physics body, then makes sure it disappears. Setup gives it
 * a convex mesh collider and a rigidbody, pushes it with an explosion force and starts a timer
 * that removes it with an effect if it still exists later. Hitting layer 4 (Unity's default Water
 * layer) removes the collider.
 */
using System.Collections;
using System.Collections.Generic;

using IFSCL.Skid;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class NavskidWaterCollider : MonoBehaviour
    {
        public LyokoGuide linkedLGuide;

        public void Setup(LyokoGuide _lg)
        {
            linkedLGuide = _lg;
            MeshCollider meshCol = linkedLGuide.gameObject.AddComponent<MeshCollider>();
            // Unity accepts a MeshCollider on a non-kinematic Rigidbody only when it is convex.
            meshCol.convex = true;
            meshCol.sharedMesh = linkedLGuide.VmapObject.GetComponent<MeshFilter>().mesh;
            Rigidbody rb = linkedLGuide.gameObject.AddComponent<Rigidbody>();
            // Pushes away from the Skidbladnir model when it has a linked guide; otherwise pushes
            // from the object's own position.
            if (VarG.skidbladnir.linkedLGuide != null)
            {
                rb.AddExplosionForce(1500f, SkidbladnirVmap.instance.modelManager.transform.position, 500f, 5f);
            }
            else
            {
                rb.AddExplosionForce(1500f, linkedLGuide.gameObject.transform.position, 500f, 5f);
            }
            StartCoroutine(DestroyIfNotFallen());

            IEnumerator DestroyIfNotFallen()
            {
                // The total wait falls between 10 and 15 seconds.
                yield return new WaitForSeconds(5f + Random.Range(5f, 10f));
                if (linkedLGuide != null)
                {
                    Debug.Log("navskid " + _lg.nom + " still not fallen completely in sea, we destroy it with pretty vfx");
                    Fx_Vmap.Create(FxType.leftOverExplosion, linkedLGuide.transform.position, linkedLGuide.GetTerritoire(), linkedLGuide.gameObject.layer, null);
                    yield return new WaitForSeconds(0.9f);
                    // Checks again because the object may be destroyed during the 0.9 second
                    // effect delay.
                    if (linkedLGuide != null)
                        linkedLGuide.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                }
            }
        }

        public void OnCollisionEnter(Collision collision)
        {
            Debug.Log("HasCollided with " + collision.gameObject.name);
            if (collision.gameObject.layer == 4 && linkedLGuide != null)
            {
                // Without its collider, the body no longer collides and can pass through the
                // water.
                if (linkedLGuide.gameObject.GetComponent<MeshCollider>())
                    Destroy(linkedLGuide.gameObject.GetComponent<MeshCollider>());
            }
        }
    }
}
