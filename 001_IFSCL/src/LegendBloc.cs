/*
 * Fills one map-legend entry from a colour name and an entity name: the label is chosen by colour
 * and by whether the name is a Lyoko warrior, then card and symbol sprites are looked up in the
 * mini-map sheet.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
namespace IFSCL
{
    public class LegendBloc :
    MonoBehaviour
    {
        public Image spCarte;
        public Image spSymbole;
        public TextMeshProUGUI txt;
        public string nomRef;
        public string nomSymbole;
        /// <summary>
        /// Colour checks run in order, so a Lyoko warrior under orange, purple or red gets a status
        /// label; other names fall to vehicle or character lookup. Example: "jeremie" keeps his
        /// name but shows "symbole_taldalor".
        /// </summary>
        public void SetValues(string colorName, string _nom)
        {
            nomRef = _nom;
            nomSymbole = nomRef;
            if (nomRef == "jeremie") nomSymbole = "taldalor";
            if (colorName == "orange_1" && LyokoGuerrier.IsLyokoGuerrier(_nom)) txt.text = nomRef + " t_xanaf.";
            else if (colorName == "purple_1" && LyokoGuerrier.IsLyokoGuerrier(_nom)) txt.text = nomRef + " " + MSG.GetWord("xanafied");//xanafié
            else if (colorName == "red_1" && LyokoGuerrier.IsLyokoGuerrier(_nom)) txt.text = MSG.GetCharacter("polymorphe") + "\n" + nomRef;
            else if (_nom.Contains("navs") /*navskid, navskidP, navskidS, navskidY*/ || _nom.Contains("over") /*overwing,overbike,overcalamar*/ || _nom.Contains("skid")) txt.text = MSG.GetName(nomRef);
            else txt.text = MSG.GetCharacter(nomRef);
            //SPRITE CARTE
            if (colorName == "yellow_1" && _nom == "clone") nomSymbole = "clone";
            // Both taldalor variants reuse their base creature's symbol.
            if (_nom == "rampant_taldalor") nomSymbole = "rampant";
            if (_nom == "manta_taldalor") nomSymbole = "manta";
            spCarte.sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, colorName, true);
            //SPRITE SYMBOLE
            spSymbole.sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, "symbole_" + nomSymbole, true);
        }
    }
}
