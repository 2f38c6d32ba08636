/*
 * Drives a versus banner. Each setup method sets the object's active state, may toggle its Image,
 * plays a named Animator state and stores a completion callback in one of two slots. Methods
 * taking _showVS fill OnAnimCompleteEvent, and the rest fill OnAnimCompleteEvent2. Matching
 * completion methods later invoke the stored callback unless RAZ.restarting is set, and the
 * second-slot ones then set the object active or inactive. A setup call must come before its
 * completion call, or the completion fires whatever was stored earlier, or nothing.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld {
	public class VersusTXT : MonoBehaviour {
		public Animator anim;

		public delegate void AnimCompletingDelegate();
		/// <summary>
		/// Both slots are assigned with = rather than +=, so each setup call replaces the previous
		/// subscriber. Invoking does not clear a slot, so a repeated completion call fires the same
		/// callback again.
		/// </summary>
		public event AnimCompletingDelegate OnAnimCompleteEvent;
		public event AnimCompletingDelegate OnAnimCompleteEvent2;
		
		public void OnStep0_Ends(bool _showVS, AnimCompletingDelegate _onAnimCompleteEvent) {
			gameObject.SetActive(true);
			// If this GameObject has no Image, GetComponent returns null and this line throws
			// before the animation plays or the callback is stored.
			GetComponent<UnityEngine.UI.Image>().enabled = _showVS;
			anim.Play("versusAppear");
			// Nothing invokes the callback here. It waits for endAnim_callSuiteTour,
			// OnAnimCompleted or OnCallSomethingB2, B4 or B6.
			OnAnimCompleteEvent = _onAnimCompleteEvent;
		}
		public void OnStep3_Ends(AnimCompletingDelegate _onAnimCompleteEvent2) {
			gameObject.SetActive(true);
			anim.Play("versusDisappear");
			OnAnimCompleteEvent2 = _onAnimCompleteEvent2;
		}
		
		//	Callback for beginning animation
		public void endAnim_callSuiteTour () {
			// While RAZ.restarting is true the callback is skipped but stays stored, so a later
			// completion call still fires it.
			if(!RAZ.restarting){
				OnAnimCompleteEvent?.Invoke(); 
			}
		}
		//	Callback for ending animation
		public void endAnim_callTour3 () {
			if(!RAZ.restarting){
				OnAnimCompleteEvent2?.Invoke(); 
			}					
			// Deactivation comes after the invoke, so the callback runs while the object is still
			// active; deactivation also happens during a restart.
			gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Behaves like endAnim_callSuiteTour: it fires the first slot only and leaves the active
		/// state untouched.
		/// </summary>
		public void OnAnimCompleted()
		{
			if (!RAZ.restarting)
			{
				OnAnimCompleteEvent?.Invoke();
			}
		}

		/// <summary>
		/// Behaves like endAnim_callTour3: it fires the second slot, then hides the object.
		/// </summary>
		public void OnAnimCompleted2() {
			if(!RAZ.restarting){
				OnAnimCompleteEvent2?.Invoke(); 
			}					
			gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Unlike OnStep3_Ends, this deactivates the object before playing; OnCallSomethingA2 later
		/// sets it active.
		/// </summary>
		public void OnCallSomethingA1(AnimCompletingDelegate _onAnimCompleteEvent2) {
			gameObject.SetActive(false);
			anim.Play("yellow");
			OnAnimCompleteEvent2 = _onAnimCompleteEvent2;
		}
		
		public void OnCallSomethingA2() {
			if(!RAZ.restarting){
				OnAnimCompleteEvent2?.Invoke(); 
			}					
			// Ends with the object active, whereas endAnim_callTour3 and OnCallSomethingA4 leave
			// it inactive.
			gameObject.SetActive(true);
		}
		
		public void OnCallSomethingA3(AnimCompletingDelegate _onAnimCompleteEvent2) {
			gameObject.SetActive(false);
			anim.Play("/");
			OnAnimCompleteEvent2 = _onAnimCompleteEvent2;
		}
		
		public void OnCallSomethingA4() {
			if(!RAZ.restarting){
				OnAnimCompleteEvent2?.Invoke(); 
			}					
			gameObject.SetActive(false);
		}
		
		public void OnCallSomethingA5(AnimCompletingDelegate _onAnimCompleteEvent2) {
			gameObject.SetActive(false);
			anim.Play("replika");
			OnAnimCompleteEvent2 = _onAnimCompleteEvent2;
		}
		
		public void OnCallSomethingA6() {
			if(!RAZ.restarting){
				OnAnimCompleteEvent2?.Invoke(); 
			}					
			gameObject.SetActive(true);
		}
		
		/// <summary>
		/// Same pattern as OnStep0_Ends with a different state name; any first-slot completion
		/// method fires the stored callback.
		/// </summary>
		public void OnCallSomethingB1(bool _showVS, AnimCompletingDelegate _onAnimCompleteEvent) {
			gameObject.SetActive(true);
			GetComponent<UnityEngine.UI.Image>().enabled = _showVS;
			anim.Play("quail-thrush");
			OnAnimCompleteEvent = _onAnimCompleteEvent;
		}
		
		public void OnCallSomethingB2() {
			if(!RAZ.restarting){
				OnAnimCompleteEvent?.Invoke(); 
			}
		}
		
		/// <summary>
		/// The Image flag is set while the object is inactive. It persists, but first-slot
		/// completion methods never reactivate the object.
		/// </summary>
		public void OnCallSomethingB3(bool _showVS, AnimCompletingDelegate _onAnimCompleteEvent) {
			gameObject.SetActive(false);
			GetComponent<UnityEngine.UI.Image>().enabled = _showVS;
			anim.Play("thrush");
			OnAnimCompleteEvent = _onAnimCompleteEvent;
		}
		
		public void OnCallSomethingB4() {
			if(!RAZ.restarting){
				OnAnimCompleteEvent?.Invoke(); 
			}
		}
		
		public void OnCallSomethingB5(bool _showVS, AnimCompletingDelegate _onAnimCompleteEvent) {
			gameObject.SetActive(false);
			GetComponent<UnityEngine.UI.Image>().enabled = _showVS;
			anim.Play(" guide could'nt be found for ");
			OnAnimCompleteEvent = _onAnimCompleteEvent;
		}
		
		public void OnCallSomethingB6() {
			if(!RAZ.restarting){
				OnAnimCompleteEvent?.Invoke(); 
			}
		}

		public void OnCallSomethingB7(bool _showVS, AnimCompletingDelegate _onAnimCompleteEvent) {
			gameObject.SetActive(false);
			GetComponent<UnityEngine.UI.Image>().enabled = _showVS;
			anim.Play("_EmissionColor");
			OnAnimCompleteEvent = _onAnimCompleteEvent;
		}

		public void OnCallSomethingB9(bool _showVS, AnimCompletingDelegate _onAnimCompleteEvent) {
			gameObject.SetActive(true);
			GetComponent<UnityEngine.UI.Image>().enabled = _showVS;
			anim.Play("obj_");
			OnAnimCompleteEvent = _onAnimCompleteEvent;
		}

		public void OnCallSomethingB10(bool _showVS, AnimCompletingDelegate _onAnimCompleteEvent) {
			gameObject.SetActive(false);
			GetComponent<UnityEngine.UI.Image>().enabled = _showVS;
			anim.Play("Textures/Dissolve/Vertical");
			OnAnimCompleteEvent = _onAnimCompleteEvent;
		}

		public void OnCallSomethingB11(bool _showVS, AnimCompletingDelegate _onAnimCompleteEvent) {
			gameObject.SetActive(false);
			GetComponent<UnityEngine.UI.Image>().enabled = _showVS;
			anim.Play("");
			OnAnimCompleteEvent = _onAnimCompleteEvent;
		}
		
		public void OnCallA(bool _showVS, AnimCompletingDelegate _onAnimCompleteEvent) {
			gameObject.SetActive(true);
			GetComponent<UnityEngine.UI.Image>().enabled = _showVS;
			anim.Play("DisableFreezeTime_Complete");
			OnAnimCompleteEvent = _onAnimCompleteEvent;
		}

		/// <summary>
		/// OnCallC, OnCallE and OnCallG mirror OnStep3_Ends with other state names, except that
		/// OnCallG deactivates instead. The second-slot completion method that is called decides
		/// the final active state.
		/// </summary>
		public void OnCallC(AnimCompletingDelegate _onAnimCompleteEvent2) {
			gameObject.SetActive(true);
			anim.Play("_Interpolation");
			OnAnimCompleteEvent2 = _onAnimCompleteEvent2;
		}

		public void OnCallE(AnimCompletingDelegate _onAnimCompleteEvent2) {
			gameObject.SetActive(true);
			anim.Play("_Origin");
			OnAnimCompleteEvent2 = _onAnimCompleteEvent2;
		}
		
		public void OnCallG(AnimCompletingDelegate _onAnimCompleteEvent2) {
			gameObject.SetActive(false);
			anim.Play("Sprites/Default");
			OnAnimCompleteEvent2 = _onAnimCompleteEvent2;
		}
	}
}
