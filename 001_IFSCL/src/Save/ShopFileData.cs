/*
 * Saves three lists of shop file identifiants: those the player can see, those they can buy, and
 * those already read once.
 */
using System.Linq;

namespace IFSCL.Save
{
	
	[System.Serializable]
	public class ShopFileData
	{
		public readonly string[] visibilityUnlocked;
		public readonly string[] canBuyUnlocked;
		public readonly string[] readOnce;
  
		public ShopFileData()
		{
			visibilityUnlocked=ShopFile.liste.Where(x => x.CanSee()).Select(x => x.identifiant).ToArray();
			canBuyUnlocked=ShopFile.liste.Where(x => x.CanBuy()).Select(x => x.identifiant).ToArray();
			readOnce=ShopFile.liste.Where(x => x.IsReadOnce()).Select(x => x.identifiant).ToArray();
		}
	}
}
