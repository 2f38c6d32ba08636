/*
 * Runs the packer window. OnInitialize adds ten generated HistoryData entries and initialises the
 * wheel and history box; it must run before AddDefaultPack, which indexes into dataTemplates.
 * Opening resets the wheel to an empty pack. Adding a default pack feeds a random template to the
 * history box and fills the wheel with its palette. Both paths then turn the wheel to a random
 * angle and pass the selected slot's colour to the history box.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs.Vpack;

namespace IFSCL.Programs
{
	public class FVirtualPackerPrefab : FContentPrefab
	{
		public AudioSource audioSourceLoop;
		public Animator animator;
		public List<HistoryData> dataTemplates = new List<HistoryData>();
		public IFSCL.Programs.Vpack.VPackWheel wheel;
		public HistoryBox historyBox;

		void Update()
		{
			if (!VarG.modePause && !RAZ.restarting)
			{
				if (GameScene.initEnd)
				{

				}
			}
		}

		public void OnInitialize()
		{
			for (int _i = 0; _i < 10; _i++)
			{
				HistoryData data = new HistoryData("generatedHistory_" + _i);
				dataTemplates.Add(data);
			}
			wheel.Init();
			historyBox.Init();
			
		}
		public void OnOpenCall()
		{
			wheel.SetupPackEmpty();
			SelectPart();
		}

		public void AddDefaultPack()
		{
			HistoryData _data = dataTemplates[UnityEngine.Random.Range(0, dataTemplates.Count - 1)];
			historyBox.Feed(_data);
			wheel.SetupPackFull(_data.colorPaletteID);
			logicAction.AffMultiple("defaultPackAdded - totranslate TODO 48X", MSGcolor.blue);
			SelectPart();
		}

		public void SelectPart()
		{
			// turn wheel
			wheel.DoTurn(UnityEngine.Random.Range(0, 360), false);

			// fetch part
			Color _resultingSlotColor = wheel.SelectPart();

			historyBox.SetupColor(_resultingSlotColor);

		}

	}
}
