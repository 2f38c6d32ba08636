/*
 * Snapshots a LifePulseManager's monitoring settings. When data is null, currentLifeValue keeps
 * its default of 1 and the other fields stay at zero or false.
 */
using IFSCL.UI;

namespace IFSCL.Save
{
	[System.Serializable]
	public class LifePulseSaveData
	{
		public readonly bool doMonitor;
		public readonly float currentLifeValue = 1;
		public readonly int failureObjective;
		public readonly int linkedCharacter;

		public LifePulseSaveData(LifePulseManager data)
		{
			if (data != null)
			{
				doMonitor = data.doMonitor;
				currentLifeValue = data.currentLifeValue;
				failureObjective = (int)data.failureObjective;
				linkedCharacter = (int)data.linkedCharacter;
			}
		}
	}
}
