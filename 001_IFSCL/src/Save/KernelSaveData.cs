/*
 * Snapshots the kernel's end time, ocs value and state from the KernelUpdater singleton, storing
 * the enums as ints.
 */
using IFSCL.VirtualWorld;

namespace IFSCL.Save
{
	[System.Serializable]
	public class KernelSaveData
	{
		public readonly int ocs;
		public TimeUnitDateSubSaveData time_Ends;
		public int state;

		public KernelSaveData()
		{
			time_Ends = KernelUpdater.instance.time_Ends.GenerateSave();
			ocs = (int)KernelUpdater.instance.ocs;
			state = (int)KernelUpdater.instance.state;
		}
	}
}
