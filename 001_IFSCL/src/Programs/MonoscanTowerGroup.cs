/*
 * Drives a Unity group of dot pairs for one territory: every reset paints all dots dark green,
 * then picks visibility by group kind. Carthage groups follow discovery, Replika groups follow the
 * connection, and others swap a warning for the dots.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	/// <summary>
	/// Represents a group of Monoscan Towers for a given Territoire
	/// </summary>
	public class MonoscanTowerGroup : MonoBehaviour
	{
		public DotPair[] dotPairs;
		public GameObject dotPairsContainer;

		public Territoire territoire;

		public GameObject warningEnsemble;

		public bool isCarthageGroup;
		public bool isReplikaGroup;

		public void Setup(Territoire _t)
		{
			territoire = _t;
			ResetAllDots(ColorParameterList.instance.monoscanDot_DarkGreen);
			ResetGroupStatus();
		}

		public void ResetGroupStatus()
		{
			ResetAllDots(ColorParameterList.instance.monoscanDot_DarkGreen);

			// Carthage is checked first, so a group with both flags acts as Carthage.
			if (isCarthageGroup)
			{
				if (VarG.otherData.carthageDiscovered)
					gameObject.SetActive(true);
				else
					gameObject.SetActive(false);
			}
			else if (isReplikaGroup)
			{
				if (VarG.skidbladnir != null && VarG.skidbladnir.IsInConnectedReplika())
					gameObject.SetActive(true);
				else
					gameObject.SetActive(false);
			}
			else
			{
				warningEnsemble.SetActive(territoire == null || territoire.GetStatus() == VirtualBuildStatus.notCreated);
				// This reads the state set just above, so this line must come after it.
				dotPairsContainer.SetActive(!warningEnsemble.activeSelf);
			}
		}

		public void ResetAllDots(Color c)
		{
			foreach (DotPair dotPair in dotPairs)
			{
				dotPair.Set_0_Color(c);
				dotPair.Set_1_Color(c);
			}
		}
	}
}
