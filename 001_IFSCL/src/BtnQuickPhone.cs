/*
 * Shows a quick-dial entry for one character: SetLG fills the name and number labels and shows the
 * entry only when that character is available. OnClick dials through the telephone program of the
 * OS in use, and Raz blanks the entry and hides it.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;

namespace IFSCL
{
    public class BtnQuickPhone : MonoBehaviour {
        public LyokoGuerrier lg;

        public TextMeshProUGUI charaName;
        public TextMeshProUGUI phoneNum;
        public Image colorBg;
        public string character;

        public void SetLG(LyokoGuerrier _lg)
        {
            gameObject.SetActive(true);
            lg = _lg;
            character = lg.nomTraduit;
            charaName.text = lg.nomTraduit;
            phoneNum.text = lg.telephoneNumInt.ToString();
            // Final visibility follows IsGameAvailable and overrides the activation above.
            gameObject.SetActive(lg.IsGameAvailable());
        }
        public void OnClick()
        {
            PrgTelephone pt = ProgramsF.GetAByOS<PrgTelephone>(Pupitre.GetCurrentlyUsedOS());
            UnityEngine.Debug.Log("Open phone for this LG");
            // Prefixes "0" to the number, so 612 is dialled as "0612".
            if (lg != pt.appelLG && !lg.IsVirt()) { pt.AutoComposer("0" + lg.telephoneNumInt.ToString()); return; }
            // Clicking the entry already in the call clears its realFollow instead of dialling.
            if (lg == pt.appelLG) { pt.appelLG.realFollow = null; }
        }

        public void UpdateFromPrgTelephone(PrgTelephone at)
        {
            // While paused or restarting, the entry is left untouched.
            if (VarG.modePause || RAZ.restarting)
            {
                return;
            }

            if (lg == null)
            {
                gameObject.SetActive(false);
            }
        }
        public void Raz()
        {
            lg = null;
            charaName.text = "-";
            phoneNum.text = "-";
            gameObject.SetActive(false);
        }
    }
}
