using UnityEngine;

namespace IFSCL.Programs {
	/// <summary>
	/// Multiple pack execution for XANA.exe
	/// </summary>	
	public class PrgVirtualPacker : ProgramsF{
		public FVirtualPackerPrefab graph;

		public PrgVirtualPacker(params object[] args) : base(args) { }
		
		public override void Initialisation(FContentPrefab fenetreGameObject) {
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FVirtualPackerPrefab>();
			graph.OnInitialize();
		}

		/// <summary>
		/// The window's open hook carries no direct flag, so an open always plays the animation.
		/// </summary>
		public override void OnOpenStarted() {
			OnOpenStarted(false);
		}

		public void OnOpenStarted(bool direct) {
			// A direct open jumps to the end of the open animation (time 1) instead of playing it.
			if (direct) {
				graph.animator.Play("VPackOpen", -1, 1);
			} else {
				graph.animator.Play("VPackOpen", -1, 0);
			}
		}
	}
}
