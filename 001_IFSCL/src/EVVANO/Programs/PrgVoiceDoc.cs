using UnityEngine;
using IFSCL.Programs;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using UnityStandardAssets;
 
using IFSCL;
namespace EVVANO.Programs
{
    /// <summary>
    /// Program window for a voice document; its view component is looked up once during
    /// initialisation.
    /// </summary>
    public class PrgVoiceDoc : ProgramsF
    {
        public FVoiceDocPrefab graph;


		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
            // Stays null if the window object has no FVoiceDocPrefab component.
            graph = fenetreGameObject.GetComponent<FVoiceDocPrefab>();
		}


        /// <summary>
        /// Initialize new instance of <see cref="Programs.PrgVoiceDoc"/>.
        /// </summary>
        /// <param name="args"> Array of arguments to pass to instance. </param>
        public PrgVoiceDoc(params object[] args) : base(args) { }
    }
}
