/*
 * Fills one legend entry for a character. It picks the label text from the colour code and the
 * character name, a card sprite from the colour, and a symbol sprite keyed by name plus
 * "_symbole". Some names map to another character's symbol.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.AbstractWorld
{
    public class LegendBloc : MonoBehaviour
    {
        public Image spCarte;
        public Image spSymbole;
        public TextMeshProUGUI txt;
        public string nomRef;
        public string nomSymbole;

        public void SetValues(string colorName, string _nom)
        {
            nomRef = _nom;
            // The symbol key defaults to the name. Example: taldalor3 becomes "taldalor", so the
            // sprite key is "taldalor_symbole".
            nomSymbole = nomRef;
            if (nomRef == Lex.taldalor3.ToString())
            {
                nomSymbole = "taldalor";
            }

            // Orange, purple and red colours change the label only for names that LyokoGuerrier
            // accepts; other names with those colours take the plain branches below.
            if (colorName == "orange_1" && LyokoGuerrier.IsLyokoGuerrier(_nom))
            {
                txt.text = nomRef + " t_xanaf.";
            }
            else if (colorName == "purple_1" && LyokoGuerrier.IsLyokoGuerrier(_nom))
            {
                txt.text = nomRef + " " + MSG.GetWord("xanafied");
            }
            else if (colorName == "red_1" && LyokoGuerrier.IsLyokoGuerrier(_nom))
            {
                // Puts the polymorphe label on its own line above the name.
                txt.text = MSG.GetCharacter("polymorphe") + "\n" + nomRef;
            }
            else if (_nom.Contains("navs") || _nom.Contains("over") || _nom.Contains("skid"))
            {
                txt.text = MSG.GetName(nomRef);
            }
            else
            {
                txt.text = MSG.GetCharacter(nomRef);
            }

            if (colorName == "yellow_1")
            {
                if (_nom == Lex.taldalorProtect.ToString())
                {
                    nomSymbole = Lex.taldalorProtect.ToString();
                }
            }

            // These two names borrow the symbol of another Samantha entry.
            if (_nom == Lex.samanthalido.ToString())
            {
                nomSymbole = Lex.samantharms.ToString();
            }
            if (_nom == Lex.samanthaeliot.ToString())
            {
                nomSymbole = Lex.samantharag.ToString();
            }

            spCarte.sprite = DataLoader.GetByKey(DataDictionaryLabel.miniCardsVmap, colorName);
            spSymbole.sprite = DataLoader.GetByKey(DataDictionaryLabel.miniCardsVmap, nomSymbole + "_symbole");
        }

        private void Start()
        {
        }
    }
}
