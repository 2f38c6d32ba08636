using UnityEngine;
using Pathfinding.RVO;
using IFSCL.VirtualWorld;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// RVO controller for a LyokoGuide that adds a gravity flag, a floor distance check and a lock.
    /// </summary>
    public class EnhancedRvoController : RVOController
    {
        [SerializeField] bool gravity = false;

        public LyokoGuide lgLink;

        public void Awake()
        {
            // The guide link is set before the base Awake runs.
            lgLink = GetComponent<LyokoGuide>();
            base.Awake();
        }

        /// <summary> Si le LyokoGuide doit être soumis à la gravité également </summary>
        public void SetGravity(bool onOff)
        {
            if (gravity != onOff)
            {
                lgLink.DebugLyokoGuide("Gravity set to " + onOff);
            }
            gravity = onOff;
        }

        /// <summary> Si le LyokoGuide est soumis à la gravité également </summary>
        public bool HasGravity()
        {
            return gravity;
        }

        public float distanceSol = 0.5f;
        /// <summary>Valeur réelle (pas clampée)</summary>
        public float GetFloorDistance()
        {
            RaycastHit calc;

            // Casts from 5 units above over 10 units, so only ground within 5 units below is
            // found.
            if (Physics.Raycast(tr.position + Vector3.up * 5, Vector3.down, out calc, 10, (int)lgLink.AI.groundMask))
            {
                if (Application.isEditor)
                {
                    Debug.DrawLine(tr.position, calc.point, Color.cyan);
                }
                // The 5 unit start height is subtracted and then floored: a hit at 6.7 gives 1.
                return Mathf.Floor(calc.distance - 5);
            }

            // Means no ground was found within range.
            return 99999;
        }

        /// <summary>
        /// Keeps the controller locked during the spawn effect's 0.5 s wait, then releases it.
        /// </summary>
        public System.Collections.IEnumerator CoroutineWaitBeforeActiveSmokeFx()
        {
            DoLock(true);
            yield return new WaitForSeconds(0.5f);
            DoLock(false);
        }

        /// <summary>
        /// Active ou desactive le comportement de la classe base
        /// </summary>
        public void DoLock(bool onOff)
        {
            // Logs only when the state changes, but the value is assigned every time.
            if (locked != onOff)
            {
                lgLink.DebugLyokoGuide("DoLock " + onOff);
            }
            locked = onOff;
        }
    }
}
