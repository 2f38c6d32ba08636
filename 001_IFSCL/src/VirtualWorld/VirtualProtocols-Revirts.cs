/*
 * Removes the warrior's character from the revirt and frontier lists and resets its frontier
 * profile.
 */
using System.Collections.Generic;

namespace IFSCL.VirtualWorld
{
	public partial class VirtualProtocols
	{
		public static void ConfirmRevirt(LyokoGuerrier _lg)
		{
			VarG.revirtliste.Remove(_lg.character);
			VarG.frontiereliste.Remove(_lg.character);
			_lg.frontiereProfil.Raz();
		}
	}
}
