using System.Collections.Generic;
using System.Text;

namespace IFSCL.Save
{
	public static class SaveUtils
	{
		/// <summary>
		/// Convert an integer array to a string like "1,2,5,64,131,162" etc
		/// </summary>
		public static string IntsToString(int[] intArray, char delimter = ',')
		{
			var serialized = new StringBuilder("");

			foreach (int i in intArray)
			{
				serialized.Append(i.ToString());
				serialized.Append(delimter);
			}

			// Every number is followed by a separator, so the last one is trailing; for {1,2} the
			// builder holds "1,2," and becomes "1,2". An empty array leaves the builder empty,
			// giving "".
			if (serialized.Length > 0) { serialized.Remove(serialized.Length - 1, 1); }

			return serialized.ToString();
		}

		/// <summary>
		/// From for example "1,2,5,64,131,162" returns {1,2,5,64,131,162}
		/// </summary>
		public static int[] StringToInts(string _string, char delimter = ',')
		{
			List<int> intList = new List<int>();

			foreach (string s in _string.Split(delimter))
			{
				// Split yields empty pieces for doubled, leading or trailing separators, and ""
				// becomes no entries; other non-numeric text makes int.Parse throw.
				if (s != "")
				{
					intList.Add(int.Parse(s));
				}
			}

			return intList.ToArray();
		}
	}
}
