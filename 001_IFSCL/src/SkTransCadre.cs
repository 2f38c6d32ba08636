/*
 * Drives one frame in a boarding panel. SetLw binds a LyokoGuerrier and loads its body miniature
 * into lgBody, and each Anim method then plays one Animator state after checking the skidTransMode
 * of the PrgSkidTrans program on OSTarget.SC. IsInSkidbladnirOrNavskid(false) picks the start time
 * of the clip: 0 plays it from the beginning, and 1 shows it already finished.
 * UpdateFromNavskidStatus sets isDisabled, which SetLw(null) reads to choose the resting state, so
 * the status should be set before the frame is cleared.
 */
namespace IFSCL
{
	public class SkTransCadre : global::UnityEngine.MonoBehaviour
	{
		public global::UnityEngine.UI.Image lgBody;

		private global::IFSCL.LyokoGuerrier lgRef;

		/// <summary>
		/// Only UpdateFromNavskidStatus sets this; SetLw(null) reads it to choose Disabled over
		/// Idle.
		/// </summary>
		public bool isDisabled = false;

		private void RAZ()
		{
			SetLw(null);
		}

		/// <summary>
		/// Does nothing while no warrior is bound or while the mode filters below reject the
		/// warrior.
		/// </summary>
		public void AnimDebarquer()
		{
			if (null != lgRef){
				// In embarquement mode the warrior's guide must be on a pod; in debarquement mode
				// the warrior must be in dbqSelection.
				if (global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).skidTransMode == global::IFSCL.Programs.SkidTransMode.embarquement && !lgRef.GetGuide(true).skidPodProfile.IsOnAnyPod())
				{
					return;
				}
				if (global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).skidTransMode == global::IFSCL.Programs.SkidTransMode.debarquement && !global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).dbqSelection.Contains(lgRef))
				{
					return;
				}
				lgBody.gameObject.SetActive(true);
				// Inside, the clip plays from 0; outside, it jumps to 1. This is the reverse of
				// the Fill timing in AnimEmbarquer.
				if ((lgRef.IsInSkidbladnirOrNavskid(false)))
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Debarquement", -1, 0f);
				}
				else
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Debarquement", -1, 1f);
				}
			}
		}

		public void AnimEmbarquer(bool onlyThoseAlreadyInsideSkid)
		{
			if (null != lgRef){
				// With the flag set, warriors failing IsInSkidbladnirOrNavskid(true) are skipped
				// before any mode check.
				if (onlyThoseAlreadyInsideSkid && !lgRef.IsInSkidbladnirOrNavskid(true))
				{
					return;
				}
				if (global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).skidTransMode == global::IFSCL.Programs.SkidTransMode.embarquement && !lgRef.GetGuide(true).skidPodProfile.IsOnAnyPod())
				{
					return;
				}
				if (global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).skidTransMode == global::IFSCL.Programs.SkidTransMode.debarquement && !global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).dbqSelection.Contains(lgRef))
				{
					return;
				}
				lgBody.gameObject.SetActive(true);
				// A warrior already inside sees Fill completed at time 1; one outside sees it play
				// from 0.
				if ((lgRef.IsInSkidbladnirOrNavskid(false)))
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Fill", -1, 1f);
				}
				else
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Fill", -1, 0f);
				}
			}
		}

		public void UpdateFromNavskidStatus(bool navskidExist_And_Docked)
		{
			isDisabled = !navskidExist_And_Docked;
			if (isDisabled)
			{
				GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Disabled");
			}
			else
			{
				GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Idle");
			}
		}

		/// <summary>
		/// Passing null or nothing clears the frame; a warrior only binds it and loads the sprite.
		/// </summary>
		public void SetLw(global::IFSCL.LyokoGuerrier _LG = null)
		{
			if (null == _LG){
				lgRef = null;
				lgBody.gameObject.SetActive(false);
				// Clearing the sprite, not just hiding lgBody, keeps the previous warrior's
				// miniature from reappearing when a later Anim call reactivates lgBody.
				lgBody.sprite = null;
				if (isDisabled)
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Disabled");
				}
				else
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Idle");
				}
			}
			else
			{
				// Binding neither shows lgBody nor changes the animation; a later Anim call does
				// both.
				lgRef = _LG;
				lgBody.sprite = global::IFSCL.GameSceneData.GetLwBodyMiniature(_LG);
			}
		}

		public void AnimDetranslater(bool onlyThoseAlreadyInsideSkid)
		{
			if (null != lgRef){
				if (onlyThoseAlreadyInsideSkid && !lgRef.IsInSkidbladnirOrNavskid(true))
				{
					return;
				}
				// Detranslation mode needs the warrior translated on a Replika; translation mode
				// needs it in tslSelection.
				if (global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).skidTransMode == global::IFSCL.Programs.SkidTransMode.detranslation && !lgRef.IsTranslatedOnReplika())
				{
					return;
				}
				if (global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).skidTransMode == global::IFSCL.Programs.SkidTransMode.translation && !global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).tslSelection.Contains(lgRef))
				{
					return;
				}
				lgBody.gameObject.SetActive(true);
				if ((lgRef.IsInSkidbladnirOrNavskid(false)))
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Fill", -1, 1f);
				}
				else
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Fill", -1, 0f);
				}
			}
		}

		public void AnimTranslater()
		{
			if (null != lgRef){
				// In detranslation mode this checks pod occupancy rather than
				// IsTranslatedOnReplika, unlike AnimDetranslater.
				if (global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).skidTransMode == global::IFSCL.Programs.SkidTransMode.detranslation && !lgRef.GetGuide(true).skidPodProfile.IsOnAnyPod())
				{
					return;
				}
				if (global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).skidTransMode == global::IFSCL.Programs.SkidTransMode.translation && !global::IFSCL.ProgramsF.GetAByOS<global::IFSCL.Programs.PrgSkidTrans>(global::IFSCL.OSTarget.SC).tslSelection.Contains(lgRef))
				{
					return;
				}
				lgBody.gameObject.SetActive(true);
				// Same timing as AnimDebarquer: inside starts at 0, outside jumps to the end.
				if ((lgRef.IsInSkidbladnirOrNavskid(false)))
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Translation", -1, 0f);
				}
				else
				{
					GetComponent<global::UnityEngine.Animator>().Play("EmbarquementCadre_Translation", -1, 1f);
				}
			}
		}

		public void Start()
		{
			// Starts empty; isDisabled defaults to false, so Idle plays unless the status was set
			// first.
			RAZ();
		}
	}
}
