/*
 * Shows a whiteboard window that, on opening, selects the mountain sector and writes the five
 * territories' build codes in upper case into its text fields.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public class PrgWhiteboard : ProgramsF
	{
		public FWhiteboardPrefab graph;

		public PrgWhiteboard(params object[] args)
			: base(args)
		{
		}

		public override void OnCloseStarted(bool direct = false)
		{
		}

		public override void Execution(bool _withErrorMessage = true, bool _direct = false)
		{
			// Opens the window only while closed; any other state calls AffDejaOuvert in blue
			// instead.
			if (etat == OpenCloseStatus.Closed)
			{
				OpenWin(_withErrorMessage, _direct);
			}
			else
			{
				AffDejaOuvert(MSGcolor.blue);
			}
		}

		public override void OnOpenStarted()
		{
			SelectSector(VarG.montagne);
			graph.codeCarthage.text = VarG.carthage.buildCode.ToUpper();
			graph.codeMontagne.text = VarG.montagne.buildCode.ToUpper();
			graph.codeForet.text = VarG.foret.buildCode.ToUpper();
			graph.codeDesert.text = VarG.desert.buildCode.ToUpper();
			graph.codeBanquise.text = VarG.banquise.buildCode.ToUpper();
		}

		public void SelectSector(Territoire t)
		{
			// The animator and the angle display both follow the given territory.
			graph.animator.SetInteger("territoireID", t.sectorID);
			graph.DisplaySectorAngle(t);
		}

		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			// graph is taken from the window object here, so OnOpenStarted needs this call to have
			// run first.
			graph = fenetreGameObject.GetComponent<FWhiteboardPrefab>();
		}
	}
}
