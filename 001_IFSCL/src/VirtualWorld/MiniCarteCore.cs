/*
 * Drives the map card for a Carthage core. Setup binds the core point, sets the localized title
 * and art, then hides the card while its connector line stays shown. The card's colour and sprite
 * come from the VirtualCore given through SetVCore, so UpdateArt has no effect until that call has
 * been made. Clicking the card brings up the core status program.
 */
namespace IFSCL.VirtualWorld
{
    using UnityEngine;
    using TMPro;

    public class MiniCarteCore : MiniCarte
    {
        [SerializeField] public TextMeshPro titleTXT;
        public VirtualCore virtualCore;
        
        public void Setup(CarthageCore _element)
        {
            gameObject.SetActive(true);
            linkedPoint = _element;
            UpdateInfo();
            UpdateArt();
            gameObject.SetActive(false);
            line.gameObject.SetActive(true);
        }

        public void SetVCore(VirtualCore _virtualCore)
        {
            virtualCore = _virtualCore;
        }
        public void UpdateInfo()
        {
            titleTXT.text = MSG.GetWord("core");
        }
        public void UpdateArt()
        {
            // Without a core, the sprite, colour and line keep their previous values.
            if (virtualCore == null)
            {
                return;
            }
            else GetComponent<SpriteRenderer>().color = Color.white;

            // Health is checked first, so a core at zero total HP shows grey even when its map is
            // a replika.
            if (virtualCore.GetTotal_Hp() == 0)
            {
                opaqueColor = ColorParameterList.instance.LGuideColorGrey;
                GetComponent<SpriteRenderer>().sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, "grey", false);
            }
            else if (virtualCore.linkedMV.IsReplika())
            {
                opaqueColor = ColorParameterList.instance.LGuideColorRed;
                GetComponent<SpriteRenderer>().sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, "red", false);
            }
            else
            {
                opaqueColor = ColorParameterList.instance.LGuideColorBlue;
                GetComponent<SpriteRenderer>().sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, "blue", false);
            }

            // The line fades from the state colour at its start to the transparent colour at its
            // end.
            line.startColor = opaqueColor;
            line.endColor = alphaColor;

        }

        public void OnClick()
        {
            // An open status window is brought forward and highlighted instead of being launched
            // again.
            if (ProgramsF.GetA_SC<IFSCL.Programs.PrgCarthageCoreStatus>().IsOpen())
            {
                ProgramsF.GetA_SC<IFSCL.Programs.PrgCarthageCoreStatus>().PushFront();
                ProgramsF.GetA_SC<IFSCL.Programs.PrgCarthageCoreStatus>().DoHighlightBorder();
            }
            else
            {
                ProgramsF.GetA_SC<IFSCL.Programs.PrgCarthageCoreStatus>().Execution(true);
            }
        }
    }
}
