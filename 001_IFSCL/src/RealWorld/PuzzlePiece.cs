using DG.Tweening;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class PuzzlePiece : MonoBehaviour
    {
        /// <summary>
        /// Distance along local forward that a hooked piece is pulled out when grabbed, before
        /// dragging is allowed.
        /// </summary>
        public float extract_Z = -0.1f;
        public PuzzleHookType hookType;
        /// <summary>
        /// Home hook; ResetPosition snaps the piece onto it, and the editor gizmo draws a line to
        /// it.
        /// </summary>
        public PuzzleHook hook;
        public PuzzleHook lastlyHookedWith;

        /// <summary>
        /// Candidate hook found by the triggers while dragging; it is consumed on mouse release.
        /// </summary>
        public PuzzleHook hookCollided;
        public bool isDragging;

        /// <summary>
        /// Grab offset between the piece and the cursor's world point, so the piece doesn't jump to
        /// the cursor.
        /// </summary>
        private Vector3 offset;

        [SerializeField] private bool isExtracting = false;

        private void OnMouseDown()
        {
            isDragging = true;
            transform.DOKill();
            // Grabbing a hooked piece frees both sides of the link and starts the extraction
            // tween, which blocks dragging for 0.3 s.
            if (lastlyHookedWith != null)
            {
                lastlyHookedWith.DisplayHoverFeedback(false);
                lastlyHookedWith.hookedWith = null;
                lastlyHookedWith = null;
                isExtracting = true;
                transform.DOLocalMove(transform.localPosition + (Vector3.forward * extract_Z), 0.3f)
                    .OnComplete(() => { isExtracting = false; });
            }
            else
            {
                isExtracting = false;
            }


            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            // Leaving the piece non-kinematic lets physics take over if it is dropped away from a
            // hook.
            GetComponent<Rigidbody>().isKinematic = false;
            transform.localEulerAngles = Vector3.zero;
        }

        private void OnMouseDrag()
        {
            // Drag input is ignored until the extraction tween's OnComplete clears this flag.
            if (isExtracting)
            {
                return;
            }

            isDragging = true;
            var mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
            // Only x and y follow the cursor, so the piece keeps its depth while dragged.
            this.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(mousePos).x + offset.x,
                Camera.main.ScreenToWorldPoint(mousePos).y + offset.y,
                transform.position.z);
            this.transform.localEulerAngles = Vector3.zero;
        }

        private void OnMouseUp()
        {
            isExtracting = false;
            isDragging = false;
            // Releasing over a valid hook snaps the piece there, freezes it and records the link
            // on both sides. It then nudges 0.02 along local forward and settles 0.2 units behind
            // the hook's forward axis.
            if (hookCollided != null)
            {
                transform.DOKill();
                transform.position = hookCollided.transform.position;
                GetComponent<Rigidbody>().isKinematic = true;

                hookCollided.hookedWith = this;
                lastlyHookedWith = hookCollided;
                transform.DOLocalMove(transform.localPosition + (Vector3.forward * 0.02f), 0.1f)
                    .OnComplete(() =>
                    {
                        transform.DOMove(lastlyHookedWith.transform.position - lastlyHookedWith.transform.forward * 0.2f, 0.2f);
                    });
                hookCollided = null;
            }
            else
            {
                GetComponent<Rigidbody>().isKinematic = false;
            }
        }

        public void OnTriggerEnter(Collider other)
        {
            if (!isDragging)
            {
                return;
            }

            // Only a free hook whose hookType matches this piece's type becomes the candidate,
            // replacing any earlier one and moving the hover feedback to it.
            if (other.GetComponent<PuzzleHook>() != null && other.GetComponent<PuzzleHook>().hookedWith == null &&
                other.GetComponent<PuzzleHook>().hookType == hookType)
            {
                if (hookCollided != null)
                {
                    hookCollided.DisplayHoverFeedback(false);
                }

                hookCollided = other.GetComponent<PuzzleHook>();
                hookCollided.DisplayHoverFeedback(true);
            }
        }


        public void OnTriggerExit(Collider other)
        {
            // Leaving some other collider keeps the current candidate.
            if (other.GetComponent<PuzzleHook>() == hookCollided && hookCollided != null)
            {
                hookCollided.DisplayHoverFeedback(false);
                hookCollided = null;
            }
        }

        public void Update()
        {
        }

        public void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            if (hook != null)
                Gizmos.DrawLine(this.transform.position, hook.transform.position);
        }

        public void OnValidate()
        {
            // Keeps the object's name in line with its hookType whenever it is edited in the
            // inspector.
            this.name = "puzzlePiece_" + hookType.ToString();
        }

        public void Start()
        {
            ResetPosition();
            // Pieces start frozen on their home hook until first grabbed.
            this.GetComponent<Rigidbody>().isKinematic = true;
        }

        public void ResetPosition()
        {
            // With no home hook assigned, the position is left unchanged.
            if (this.hook)
            {
                transform.position = hook.transform.position;
            }
        }
    }
}
