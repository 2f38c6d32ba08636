/*
 * Shows a way tower panel with the access code and grey logo of one of four sectors, and a count
 * of available connections. Start shows the first sector without sound and sets the count. Each
 * click moves currentIndex on through territoiresList and shows that sector with a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Cinemachine;
using DG.Tweening;

using TMPro;

using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public class FWayTowerPrefab : FContentPrefab
	{
		public WayTowerInfoBlock[] infoBlocks;
		public WayTowerInfoCard[] infoCards;
		public TextMeshProUGUI wayTowerAccess;
		public TextMeshProUGUI totalConnectedTowers;
		public Image waytowerSectorLogo;
		public int currentIndex;
		public RadialLayout radialLayout;
		
		public void DisplayWayTowerAccess(string sectorName, bool withSound = false)
		{
			// Builds a smaller translated "access sector" label, then the sector's access code in
			// upper case and colour.
			wayTowerAccess.text =
				 "<size=70%>" + MSG.GetWord("accessSectorX").Replace("[SectorX]", Territoire.GetByName(sectorName).GetTranslatedName()) +":</size>"
				 + "<color=#8FC8E7> " + Territoire.GetByName(sectorName).wayTowerAccess.ToUpper() + "</color>";  
			waytowerSectorLogo.sprite = SpriteSheet.GetByName(DataLoader.territoiresLogosGrey_sp, "logo_" + sectorName, true);
			
			if(withSound)
				PlayOneShot(BanqueSonore.instance.data.cryptoBip);
		}

		public void OnSectorClick()
		{
			// Wraps from 3 back to 0, so the index stays within the four entries of
			// territoiresList.
			if(currentIndex < 3)
				currentIndex++;
			else
				currentIndex = 0;
			
			DisplayWayTowerAccess(territoiresList[currentIndex], true);
		}

		public void Start()
		{
			DisplayWayTowerAccess("montagne");
			UpdateTXT();
		}
		
		public string[] territoiresList = { "montagne", "foret", "desert", "banquise" };
		
		public void ForceUpdate()
		{
			// Turning the layout off and on again makes it arrange its children again.
			radialLayout.enabled = false;
			radialLayout.enabled = true;
		}
		
		public void ForceUpdate2()
		{
			foreach (var card in infoCards)
			{
				card.OnTowerStatusChanged();
			}
		}
		
		public void UpdateTXT()
		{
			int passageDispo = 0;
			foreach (var tour in Tour.listeDispo)
			{
				// Counts only towers on surface territories that have a non-null passage.
				if(tour.GetTerritoire().tType == TerritoireType.surface && tour.GetPassage() != null)
					passageDispo++;
			}
			
			totalConnectedTowers.text = "connexions: " + passageDispo;
		}
	}
}
