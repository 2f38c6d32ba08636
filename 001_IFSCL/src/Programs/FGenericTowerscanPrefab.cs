/*
 * Links the tower scan window to its Generic_PrgTowerscan action through actionLink.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public class FGenericTowerscanPrefab : FContentPrefab
	{
		public Generic_PrgTowerscan actionLink;
		public void DBG_Deactivate()
		{
		}
		public void DBG_KillXana()
		{
		}
		public void DBG_ActivateAsJeremy()
		{
		}
	}
}
