/*
 * Identifies mater CDs by the name of their content type and maps each one to its guerrier.
 */
using System.Linq;

namespace IFSCL.RealWorld.Inventory
{
	public abstract class InventoryUtils
	{
		public static bool IsMaterCd(CdContentType contentType)
		{
			return contentType.ToString().Contains("mater");
		}

		/// <summary>
		/// Lowercases the type name and strips "mater", then returns the first guerrier whose
		/// lowercase character name matches, or null if none does.
		/// </summary>
		public static LyokoGuerrier GetMaterCd_LG(CdContentType contentType)
		{
			return LyokoGuerrier.listeLG.FirstOrDefault((LyokoGuerrier _lg) => contentType.ToString().ToLower().Replace("mater", "") == _lg.character.ToString().ToLower());
		}
	}
}
