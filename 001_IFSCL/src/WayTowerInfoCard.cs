/*
 * Shows a sector logo and two-digit tower number for either the first (index 0) or last (index 9)
 * tower of a surface sector, and draws a connecting line between cards. SetupWayTower binds a card
 * to its sector and tower; OnTowerStatusChanged then refreshes what the card shows. Every
 * visibility change ends in UpdateAll_Lines, which redraws the lines of all cards in the program's
 * graph, since one card's state decides where other cards' lines end.
 */
using PrgWayTower = EVVANO.Programs.PrgWayTower;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL
{
	public class WayTowerInfoCard : MonoBehaviour
	{
		public Image sigle;
		public Image sigleAdd;
		public TextMeshProUGUI towerNum;
        public bool isFirstTowerOfSector;
        public Tour t;        
        private Territoire chosenSector;        
        public UnityEngine.UI.Extensions.UILineRenderer lineRenderer;

        private void SetAsLastTower(Tour _t) {
            Debug.Log("SetAsLastTower " + _t.GetDisplayableID_perSector() + " from " + _t.GetTerritoire().GetTranslatedName());
            // Pads to two digits, so an ID of 3 shows as "03".
            towerNum.text = string.Format("{0:00}", _t.GetDisplayableID_perSector());
        }
        /// <summary>
        /// Also redraws every card's line, because this card can be the endpoint of another card's
        /// line.
        /// </summary>
        public void Hide() {
            sigle.enabled = false;
            towerNum.text = "--";
            gameObject.SetActive(false);
            UpdateAll_Lines();
        }
        public void OnTowerStatusChanged() {
            // Only available surface sectors show a card; any other case hides it without touching
            // the logo or number.
            if(chosenSector == null || chosenSector.GetIndispo() || chosenSector.tType != TerritoireType.surface) {
                gameObject.SetActive(false);
                UpdateAll_Lines();
                return;
            }
            if(t.GetPassage() == null) {
                Hide();
            } else {
                // Turns both logos on first; if a later branch calls Hide, the main logo goes off
                // again and the extra logo follows it at the end.
                sigleAdd.enabled = sigle.enabled = true;
                gameObject.SetActive(true);
                sigle.sprite = chosenSector.GetLogoSprite();
                if(isFirstTowerOfSector) {
                    // A created end tower with no passage shows its own per-sector ID; one with a
                    // passage shows the fixed "01" or "10".
                    if(chosenSector.towerList[0].status == VirtualBuildStatus.created) {
                        if(chosenSector.towerList[0].GetPassage() == null) {
                            SetAsLastTower(chosenSector.towerList[0]);
                        } else {
                            towerNum.text = "01";
                        }
                    } else Hide();
                } else {
                    if(chosenSector.towerList[9].status == VirtualBuildStatus.created) {
                        if(chosenSector.towerList[9].GetPassage() == null) {
                            SetAsLastTower(chosenSector.towerList[9]);
                        } else {
                            towerNum.text = "10";
                        }
                    } else
                        Hide();
                }
            }
            // The extra image always ends up mirroring the main logo's visibility and sprite.
            sigleAdd.enabled = sigle.enabled;
            sigleAdd.sprite = sigle.sprite;
        
		    UpdateAll_Lines();	
        }
        public static void UpdateAll_Lines() {
            foreach(var card in ProgramsF.GetA_SC<PrgWayTower>().graph.infoCards) {
                card.UpdateLine();
            }
        }        
        public void SetupWayTower(Territoire _t, bool _isFirstTowerOfSector = false) {            
            chosenSector = _t;
            if(_isFirstTowerOfSector) {
                t = _t.towerList[0];
            } else {
                t = _t.towerList[9];
            }
            isFirstTowerOfSector = _isFirstTowerOfSector;
            // The line is moved up to the card's grandparent and made first sibling, so it renders
            // beneath the other children there.
            lineRenderer.transform.SetParent(transform.parent.parent.transform);
            lineRenderer.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            lineRenderer.transform.SetAsFirstSibling();
        }
        
        void UpdateLine() {
            // Only last-tower cards that are visible, in an available sector, and whose tower has
            // a passage draw a line.
            lineRenderer.gameObject.SetActive(!isFirstTowerOfSector && gameObject.activeSelf && chosenSector != null && !chosenSector.GetIndispo() 
                && t != null && t.GetPassage() != null);
            if(!lineRenderer.gameObject.activeSelf) return;
            
            bool f = false;
            lineRenderer.m_points[0] = GetComponent<RectTransform>().anchoredPosition;
            foreach(var card in ProgramsF.GetA_SC<PrgWayTower>().graph.infoCards) {
                // If several cards match, the last one in the list sets the end point.
                if(card.t.GetPassage() == t) {
                    lineRenderer.m_points[1] = card.GetComponent<RectTransform>().anchoredPosition;
                    f = true;
                }                
            }
            if(f) {
                // Toggling the renderer off and on makes it rebuild with the points just written
                // into the array.
                lineRenderer.gameObject.SetActive(false);
                lineRenderer.gameObject.SetActive(true);
            } else {
                lineRenderer.gameObject.SetActive(false);
            }
        }
    }
}
