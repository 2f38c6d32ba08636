/*
 * Copies runtime objects into save records. RemovablePanelSubData takes a panel's removal flags,
 * last-change time and inherited UUID. ChipCodeData turns each chip code in an array into a
 * ChipCodeSubData. Values are read once, in the constructor, and code types are stored as ints.
 */
using System;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.UI;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using IFSCL.RealWorld.Inventory;
using Cinemachine;
using Pathfinding;
using TMPro;

namespace IFSCL.Save
{
	public class RemovablePanelSubData
	{
		
		public RemovablePanelSubData(RemovablePanel _panel)
		{
			// A null panel leaves every field at its default: false, the default DateTime and a
			// null UUID.
			if (_panel != null)
			{
				this.panelRemoved = _panel.panelRemoved;
				this.UUID = _panel.inheritedUUID;
				this.dateTime_lastStateChange = _panel.dateTime_lastStateChange;
				this.lastWasPanelRemoved = _panel.lastWasPanelRemoved;
			}
		}

		
		public readonly bool panelRemoved;

		
		public DateTime dateTime_lastStateChange;

		
		public readonly bool lastWasPanelRemoved;

		
		public readonly string UUID;
	}

	
	public class ChipCodeData
	{
		
		public ChipCodeData(ChipCode[] data)
		{
			this.listeChip = (from x in data
			select new ChipCodeSubData(x)).ToArray<ChipCodeSubData>();
		}

		
		public readonly ChipCodeSubData[] listeChip;
	}

	
	public class ChipCodeSubData
	{
		
		public ChipCodeSubData(ChipCode data)
		{
			this.codeType = (int)data.codeType;
			this.calibrated = data.calibrated;
		}

		
		public readonly int codeType;

		
		public readonly bool calibrated;
	}
}
