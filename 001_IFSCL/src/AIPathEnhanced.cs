/*
 * Lets other code steer a RichAI agent through small setters for speed, ground mask, end-reach
 * distance, movement permission and destination. The destination goes through an
 * AIDestinationSetter that Awake makes sure exists, so SetDestination relies on Awake having run
 * first. Arrival is passed from OnTargetReached to one registered callback. The two stored
 * previous positions are only read and written through their get/set pairs for saves, and nothing
 * here updates them.
 */
using Pathfinding;
using UnityEngine;
using IFSCL;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public class AIPathEnhanced : RichAI
    {
        public AIDestinationSetter AI_Setter = null;

        // The agent's two previous positions, kept in the saves (GetPrevPosition1/2, SetPrevPosition1/2).
        Vector3 prevPosition1;
        Vector3 prevPosition2;

        public void Awake()
        {
            base.Awake();

            // A setter is added only when none exists and none is assigned. If the object already
            // has one, it is taken into AI_Setter.
            if (AI_Setter == null)
            {
                AI_Setter = GetComponent<AIDestinationSetter>();
            }
            if (AI_Setter == null)
            {
                AI_Setter = gameObject.AddComponent<AIDestinationSetter>();
            }
        }

        //SAVE GAMES
        public Vector3 GetPrevPosition1()
        {
            return prevPosition1;
        }

        public Vector3 GetPrevPosition2()
        {
            return prevPosition2;
        }

        public void SetPrevPosition1(Vector3 _v3)
        {
            prevPosition1 = _v3;
        }

        public void SetPrevPosition2(Vector3 _v3)
        {
            prevPosition2 = _v3;
        }

        //FIN SAVE GAMES

        public void AllowsMoving(bool onOff)
        {
            // The debug message is sent only when the value actually changes. A LyokoGuide
            // component must be on the same object at that moment, because its method is called on
            // the GetComponent result.
            if (canMove != onOff)
            {
                GetComponent<LyokoGuide>().DebugLyokoGuide("AllowsMoving " + onOff);
            }

            canMove = onOff;
        }

        public void SetGroundMask(LayerMask _groundMask)
        {
            groundMask = _groundMask;
        }

        public void Set_EndReachDistance(float _newEndReachDistance)
        {
            endReachedDistance = _newEndReachDistance;
        }

        public void SetMaxSpeed(float _newSpeed)
        {
            maxSpeed = _newSpeed;
        }

        public void SetDestination(Transform t = null)
        {
            // A null argument points the setter at the agent's own transform, so the goal becomes
            // the agent's current position.
            if (t == null)
            {
                AI_Setter.target = transform;
            }
            else
            {
                // The log line is written only when the target changes, so repeated calls with the
                // same transform stay silent.
                if (AI_Setter.target != t)
                {
                    Debug.Log(gameObject.name + " SetDestination " + t.name);
                }
                AI_Setter.target = t;
            }

        }

        protected override void OnDisable()
        {
            global::DebugLogList.LogRealGuides("on disable AI for " + gameObject.name);
            base.OnDisable();
        }

        protected override void OnEnable()
        {
            global::DebugLogList.LogRealGuides("on enable AI for " + gameObject.name);
            base.OnEnable();
        }

        public void Update()
        {
        }

        private void ForceSearchPath()
        {
            SearchPath();
        }

        // Arrival callback, from the Pathfinding-namespace copy of this class (Pathfinding/AIPathEnhanced.cs,
        // out of the build); SneakingAgent sets it.
        public delegate void D_OnTargetReached();

        public event D_OnTargetReached delegateReached;

        /// <summary>
        /// Arrival does nothing beyond invoking the registered callback, if one is set.
        /// </summary>
        public override void OnTargetReached()
        {
            if (delegateReached != null)
            {
                delegateReached();
            }
        }

        /// <summary>
        /// Assignment replaces every earlier subscriber with this one callback, and passing null
        /// clears it.
        /// </summary>
        public void SetReachedDelegated(D_OnTargetReached callback)
        {
            delegateReached = callback;
        }

    }
}
