using UnityEngine;
using DG.Tweening;
namespace IFSCL.RealWorld
{
    /// <summary>
    /// This component allows us to add minimun and maximun position positions that a bridge dataModelized can reach
    /// </summary>
    public class PuzzleMovableLimits : MonoBehaviour
    {
        //Position limits, using the world axis.
        public Vector3 MinBounds = Vector3.zero, MaxBounds = Vector3.zero;
 
        //visual debug.
        public void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.white;
            // Midpoint of the bounds, an offset from the object's position.
            Vector3 pos = Vector3.Lerp(MinBounds, MaxBounds, .5f);
            // Box center is the object position plus the bounds midpoint; the position cancels in
            // the size, leaving MaxBounds - MinBounds, e.g. min (-1,0,0), max (3,2,0) gives size
            // (4,2,0).
            Gizmos.DrawWireCube(this.transform.position + pos, (this.transform.position + MaxBounds) - (this.transform.position + MinBounds));
        }
    }
}
