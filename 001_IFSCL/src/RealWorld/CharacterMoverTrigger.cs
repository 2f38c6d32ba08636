/*
 * Captures a Player-tagged collider that enters this trigger and, each physics step, turns it
 * toward the target, makes its rigidbody kinematic, asks its third-person control to move to the
 * target and pushes it forward. The player is released with physics restored once it is within 0.5
 * units of the target or leaves the trigger. isForcingMove holds the captured collider and is the
 * state the trigger callbacks and FixedUpdate share.
 */
using UnityEngine;

namespace IFSCL.RealWorld {
    public class CharacterMoverTrigger : MonoBehaviour {
        public Transform moveTo;
        public Collider isForcingMove;
        public float force = 0.5f;

        void OnTriggerEnter(Collider c)
        {
            // Without a target nothing is captured, so FixedUpdate never reads a null moveTo.
            if (moveTo == null)
            {
                return;
            }

            if (c.CompareTag("Player"))
            {
                Debug.Log("playerCollided");
                isForcingMove = c;
            }
        }

        public void Start()
        {
            if (moveTo == null)
            {
                Debug.LogError("CharacterMoverTrigger 'moveTo' " + name + " has not target");
            }
        }

        void OnTriggerExit(Collider c)
        {
            if (isForcingMove == c)
            {
                Debug.Log("playerExited");
                isForcingMove.gameObject.GetComponent<RealPlayerParametersV2>().GetComponent<Rigidbody>().isKinematic = false;
                isForcingMove = null;
            }
        }

        public void FixedUpdate() { if (isForcingMove != null)
            
            { if (Vector3.Distance(isForcingMove.gameObject.transform.position, moveTo.transform.position) > 0.5f)
                {
                    
                    // Using the player's own height means LookAt turns it only horizontally,
                    // without tilting toward the target.
                    Vector3 nextPos = new Vector3(moveTo.transform.position.x, isForcingMove.gameObject.transform.position.y, moveTo.transform.position.z); 

                    isForcingMove.gameObject.transform.LookAt(nextPos);
                    isForcingMove.gameObject.GetComponent<RealPlayerParametersV2>().GetComponent<Rigidbody>().isKinematic = true;
                    isForcingMove.gameObject.GetComponent<RealPlayerParametersV2>().tpsUserControl.MoveTo(moveTo.transform.position);
                    isForcingMove.gameObject.GetComponent<RealPlayerParametersV2>().GetComponent<Rigidbody>().AddForce(isForcingMove.gameObject.GetComponent<RealPlayerParametersV2>().transform.forward * force);
                    
                }

                else
            
                {
                    
                    isForcingMove.gameObject.GetComponent<RealPlayerParametersV2>().GetComponent<Rigidbody>().isKinematic = false;
                    
            
                    isForcingMove = null;
                }
            }

        }
    }
}
