/*
 * Serializable setting that pairs a program name with an installed flag. The GUI colour is white
 * unless installed is the enum's zero value, in which case it is grey.
 */
using System;
using UnityEngine;

namespace IFSCL.Programs
{
	[Serializable]
	public class ProgramConfigObject
	{
		public ProgramConfigName nom;

		[SerializeField]
		public BoolConfig installed = BoolConfig.True;

		public Color GetGUIColor()
		{
			if (installed != 0)
			{
				return Color.white;
			}
			return Color.grey;
		}

		public void Setup(ProgramConfigName _nom)
		{
			nom = _nom;
		}

		public string GetCurrentValueName()
		{
			return MSG.GetWord(nom.ToString());
		}
	}
}
