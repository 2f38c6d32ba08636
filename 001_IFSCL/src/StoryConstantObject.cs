/*
 * Holds one story constant's integer value, which tracks the StoryConstantList default for its
 * type while useDefault is set and otherwise keeps its own serialized value.
 */
using System;
using UnityEngine;

namespace IFSCL
{
	[Serializable]
	public class StoryConstantObject
	{
		public bool useDefault = true;
		public StoryConstantType nom;
		[SerializeField]
		public int value;

		public void OnChange()
		{
			if (useDefault)
			{
				// Preloads the shared list on first use so GetREF has entries to read.
				if (StoryConstantList.listeLoaded == null)
				{
					StoryConstantList.PRE_LOAD();
				}
				value = StoryConstantList.GetREF(nom).baseValue;
			}
		}

		/// <summary>
		/// Grey marks a defaulted value, cyan an overridden one.
		/// </summary>
		public Color GetGUIColor()
		{
			if (useDefault)
			{
				return Color.grey;
			}
			return Color.cyan;
		}

		public void OnLoad()
		{
			if (useDefault)
			{
				if (StoryConstantList.listeLoaded == null)
				{
					StoryConstantList.PRE_LOAD();
				}
				value = StoryConstantList.GetREF(nom).baseValue;
			}
		}

		public void Setup(StoryConstantType _nom)
		{
			nom = _nom;
			// Re-reads the default so a defaulted value matches the new type.
			OnLoad();
		}
	}
}
