/*
 * Fills a tooltip button's prefix and label text from its assigned objective, running once on
 * Start and again whenever UpdateSetup is called.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class ChallengeBloc_TooltipBtn : MonoBehaviour
    {
        private void Start()
        {
            this.UpdateSetup();
        }
        public void UpdateSetup()
		{
			// This reads the flag before either branch below clears it, so a later call always
			// hides the prefix container.
			this.prefixContainer.SetActive(this.isBtnDropdown);
			if (this.gameObjective == GameObjective.GAME_ConstructionMaxed)
			{
				this.isBtnDropdown = false;
				this.prefixTXT.text = "Prefix";
				this.btnTXT.text = "btnTXT";
			}
			else
			{
				this.isBtnDropdown = false;
				this.prefixTXT.text = "";
				// Any other objective takes its label from the lookup's translated name.
				this.btnTXT.text = GameObjectiveREF.GetByEnum(this.gameObjective).GetTranslatedName();
			}
		}
        public ChallengeBloc_TooltipBtn()
        {
        }

        public GameObjective gameObjective;
        public TextMeshProUGUI prefixTXT;
        public GameObject prefixContainer;
        public Button btn;
        public TextMeshProUGUI btnTXT;
        public bool isBtnDropdown;
    }
}
