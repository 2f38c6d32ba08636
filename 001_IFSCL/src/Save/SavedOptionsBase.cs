using System;
using System.Collections.Generic;
using System.Reflection;

using IFSCL.Database;
using LanvoVo;

namespace IFSCL.Save
{
	/// <summary>
	/// Static methods used in for the saved data class override.
	/// </summary>
	public static class SavedOptionsBase
	{
		/// <summary>
		/// Loads a set of values in a stringed dictionary into the matching string fields of the given class, overriding the option to save them.
		/// </summary>
		public static void LoadStringFields(Type holder, Dictionary<string, string> options)
		{
			// Only public fields are returned by GetFields here, and GetValue(null) assumes they
			// are static; an instance field would throw.
			foreach (FieldInfo field in holder.GetFields())
			{
				// Constants and readonly fields are skipped because SetValue cannot write them.
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					// A string field that is currently null fails this test and is never loaded,
					// so such fields need a non-null default.
					if (field.GetValue(null) is string)
					{
						string text;
						// Keys missing from the saved options leave the field at its current
						// value.
						if (options.TryGetValue(field.Name, out text))
						{
							field.SetValue(null, text);
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads a dictionary of stringed ints into type IFSCL.Database.LevelableOption dictionary saved options
		/// </summary>
		public static void LoadLevelableOptionFields(Type holder, Dictionary<string, string> options)
		{
			foreach (FieldInfo field in holder.GetFields())
			{
				object fieldObject = field.GetValue(null);
				// The exact type match means subclasses of LevelableOption are not loaded.
				if (fieldObject != null && fieldObject.GetType() == typeof(LevelableOption))
				{
					string stringedValue;
					int loadedValue;
					// A missing key or text that does not parse as an int leaves the option
					// unchanged, so an empty or corrupt entry never throws.
					if (options.TryGetValue(field.Name, out stringedValue) && int.TryParse(stringedValue, out loadedValue))
					{
						((LevelableOption)fieldObject).SetValue(loadedValue);
					}
				}
			}
		}

		/// <summary>
		/// Loads dictionary of string into type IFSCL.Database.StringOption dictionary saved options
		/// </summary>
		public static void LoadStringOptionFields(Type holder, Dictionary<string, string> options)
		{
			foreach (FieldInfo field in holder.GetFields())
			{
				object fieldObject = field.GetValue(null);
				// The exact type match means subclasses of StringOption are not loaded.
				if (fieldObject != null && fieldObject.GetType() == typeof(StringOption))
				{
					string stringedValue;
					if (options.TryGetValue(field.Name, out stringedValue))
					{
						DebugLogList.LogSave("PARAM StringOption field found in savefile, loading name = " + field.Name + " | value : " + stringedValue);

						((StringOption)fieldObject).currentValue = stringedValue;
					}
				}
			}
		}

		/// <summary>
		/// Either list may be null; that list is then skipped and the other one is still reset.
		/// </summary>
		public static void ResetValues(IEnumerable<LevelableOption> levelables, IEnumerable<StringOption> strings)
		{
			if (levelables != null)
			{
				foreach (LevelableOption levelableOption in levelables)
				{
					levelableOption.ResetValue();
				}
			}
			if (strings != null)
			{
				foreach (StringOption stringOption in strings)
				{
					stringOption.ResetValue();
				}
			}
		}
	}
}
