/*
 * Window program whose open is forwarded to its prefab and whose close is refused, with a message,
 * while VirtualBuild.NeedLyokoWindow returns true.
 */
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public class PrgStructureCompiler : ProgramsF
	{
		//------------------------------------------------------------------------------------------------

		public FStructureCompilerPrefab graph;

		//------------------------------------------------------------------------------------------------

		public PrgStructureCompiler ( params object[] args ) : base ( args ) { }


		//------------------------------------------------------------------------------------------------

		public override void Initialisation ( FContentPrefab fenetreGameObject )
		{
			base.Initialisation ( fenetreGameObject );

			// OnOpenStarted uses graph, so this assignment must run first.
			graph = fenetreGameObject.GetComponent<FStructureCompilerPrefab>();
		}
			

		//------------------------------------------------------------------------------------------------

		public override void OnOpenStarted ()
		{
			graph.OnOpenStarted ();
		}


		//------------------------------------------------------------------------------------------------

		public override void CloseWinOnCondition () {
			// The build is checked before closing. CanCloseOnFenleren returning false keeps this
			// window out of that other close path.
			if ( VirtualBuild.NeedLyokoWindow () ) { Aff ( "fermetureIndispo", MSGcolor.yellow ); return;}
			CloseWin ();
		}


		//------------------------------------------------------------------------------------------------

		public override bool CanCloseOnFenleren () {return false;}
	}
}
