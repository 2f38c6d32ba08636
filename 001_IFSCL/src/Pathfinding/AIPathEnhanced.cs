/*
 * Drives a RichAI agent toward a target held by an AIDestinationSetter, which Awake finds or adds
 * so that later SetDestination calls always have one to write to. The setters pass speed, ground
 * mask and end-reach distance straight to the base class, and a single callback receives
 * target-reached notices. Each Update stops the agent once the base reports the end of its path.
 */
using UnityEngine;

namespace Pathfinding {
	
	public class AIPathEnhanced : RichAI {

		public event AIPathEnhanced.D_OnTargetReached delegateReached;

		public AIDestinationSetter AI_Setter;

		public delegate void D_OnTargetReached();

	private void ForceSearchPath () {
			base.SearchPath();
		}

		/// <summary>
		/// Logs only when the flag actually changes, but canMove is assigned either way.
		/// </summary>
		public void AllowsMoving(bool onOff) {
			if (this.canMove != onOff) { 
				DebugLogList.LogLyokoGuides(this.GetComponent<LyokoGuide>().nom, "AllowsMoving " + onOff.ToString());
			}
			this.canMove = onOff;
		}

		public void Awake () {
			base.Awake();
			// A setter is added only when neither a component nor a field reference exists; an
			// existing component left unassigned is taken into AI_Setter.
			if ( AI_Setter == null ) {
				AI_Setter = base.GetComponent<AIDestinationSetter>();
			}
			if ( AI_Setter == null ) {
				AI_Setter = base.gameObject.AddComponent<AIDestinationSetter>();
			}
		}

		public Vector3 GetPrevPosition1 () {
			return prevPosition1;
		}

		public Vector3 GetPrevPosition2 () {
			return prevPosition2;
		}

		protected override void OnDisable () {
			base.OnDisable();
		}

		protected override void OnEnable () {
			base.OnEnable();
		}

		/// <summary>
		/// With no callback registered, reaching the target does nothing.
		/// </summary>
		public override void OnTargetReached () {
			if ( this.delegateReached != null ) {
				this.delegateReached ();
			}
		}

		public void SetDestination ( Transform t = null ) {
			if ( t == null ) {
				// A null target points the setter at this object's own transform.
				AI_Setter.target = transform;
			}
			else {
				if ( AI_Setter.target != t ) { 
					Debug.Log( gameObject.name + " SetDestination " + t.name ); 
				}
				AI_Setter.target = t;
			}
		}

		public void SetPrevPosition1 ( Vector3 _v3 ) {
			this.prevPosition1 = _v3;
		}

		public void SetPrevPosition2 ( Vector3 _v3 ) {
			this.prevPosition2 = _v3;
		}

		public void SetGroundMask ( LayerMask _groundMask ) {
			base.groundMask = _groundMask;
		}

		public void SetMaxSpeed( float _newSpeed ) {
			base.maxSpeed = _newSpeed;
		}

		public void SetReachedDelegated ( AIPathEnhanced.D_OnTargetReached callback ) {
			// Assignment replaces any earlier callback rather than adding another one.
			this.delegateReached = callback;
		}

		public void Set_EndReachDistance ( float _newEndReachDistance ) {
			base.endReachedDistance = _newEndReachDistance;
		}

		public void Update () {
			base.Update();
			// This runs after the base update, so isStopped is true while reachedEndOfPath holds
			// and false again once it clears.
			base.isStopped = base.reachedEndOfPath;
		}
	}
}
