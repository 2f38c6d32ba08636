/*
 * Drives the Xana terrestrial panel, which shows one of three sections: a direct attack's damage
 * threshold, a countdown to the next electric assault, or a last-chance countdown. Each also
 * drives a charge bar and a red recolouring effect. Start hides every section and turns both
 * effects off. Each Update method then shows its own section and hides the others it replaces, so
 * the caller picks the panel's state by which method it calls.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FXanaTerrestrePrefab : FContentPrefab
    {
        [SerializeField] public Animator anim;
        [SerializeField] public Image sbcharge;
        [SerializeField] public GameObject sbbarre;
        [SerializeField] public Animator sbchargeXana;
        [SerializeField] public TextMeshProUGUI tooMuchTXT;
        [SerializeField] public _2dxFX_AL_HSV coloringToRed;

        [Header("Virtualisation")]
        [SerializeField] public GameObject nextAssault_Container;
        [SerializeField] public TextMeshProUGUI nextAssault_Description_TXT;
        [SerializeField] public CountdownUnit nextAssault_CountdownUnit;
        [SerializeField] public Countdown nextAssault_Countdown;
        [SerializeField] public TextMeshProUGUI nextAssault_Warning_TXT;

        [Header("Last Chance")]
        [SerializeField] public GameObject lastChance_Container;
        [SerializeField] public TextMeshProUGUI lastChance_Description_TXT;
        [SerializeField] public TextMeshProUGUI lastChance_CountdownSec_TXT;
        [SerializeField] public TextMeshProUGUI lastChance_CountdownMSec_TXT;

        [Header("Assaults")]
        [SerializeField] public GameObject legacyAtk_Container;
        [SerializeField] public TextMeshProUGUI legacyAtk_Objective_TXT;
        [SerializeField] public TextMeshProUGUI legacyAtk_Description_TXT;

        void Start()
        {
            sbchargeXana.enabled = false;
            coloringToRed.enabled = false;
            lastChance_Container.SetActive(false);
            nextAssault_Container.SetActive(false);
            legacyAtk_Container.SetActive(false);
            nextAssault_Warning_TXT.gameObject.SetActive(false);
        }

        public void UpdateDirectAttack(float seuilDegats, string _atkNom)
        {

            sbchargeXana.enabled = false;
            coloringToRed.enabled = false;
            // seuilDegats is on a 0–100 scale, so dividing gives the 0–1 fill amount: 45 gives
            // 0.45.
            sbcharge.fillAmount = seuilDegats / 100f;
            // The literal "noName" means there is no named attack, and the whole attack section is
            // hidden instead of updated.
            if (_atkNom != "noName")
            {
                if (!legacyAtk_Container.activeSelf)
                    legacyAtk_Container.SetActive(true);

                legacyAtk_Objective_TXT.text = IFSCL.MSG.GetWord("objDesactiveTour");
                // The threshold is shown out of 1000, truncated by the int cast and padded to four
                // digits: 45.37 becomes 453 and prints as 0453/1000.
                legacyAtk_Description_TXT.text = _atkNom + ": \n " + IFSCL.MSG.GetWord("seuilDegats") + ": \n <size=20><i>" + string.Format("{0:0000}", (int)(seuilDegats * 10f)) + "/1000</i></size> \n ";
            }
            else
                legacyAtk_Container.SetActive(false);
        }

        public void UpdateElectricSphere(bool infiniteWait, int secondsTillReuse)
        {
            nextAssault_Container.SetActive(true);
            legacyAtk_Container.SetActive(false);

            // There are three cases: an unknown wait shows only a message, a known positive wait
            // shows a message with the countdown, and no wait shows a warning with the countdown.
            if (infiniteWait)
            {
                //Next Assault in (?s)
                coloringToRed.enabled = false;
                nextAssault_Description_TXT.text = IFSCL.MSG.GetSentence("unknownTimeAssault");//L'enchainement des assauts semble se mettre à l'arrêt... 
                nextAssault_Warning_TXT.gameObject.SetActive(false);
                nextAssault_Description_TXT.gameObject.SetActive(true);
                nextAssault_Countdown.gameObject.SetActive(false);
            }
            else
            {
                nextAssault_Countdown.gameObject.SetActive(true);
                // Zero or negative seconds both fall to the else branch, where assaults can come
                // at any moment.
                if (secondsTillReuse > 0)
                {
                    coloringToRed.enabled = false;
                    nextAssault_Description_TXT.text = IFSCL.MSG.GetSentence("minimumTimeAssault");//L'enchainement des assauts se met en pause pour quelques secondes... 
                    nextAssault_Warning_TXT.gameObject.SetActive(false);
                    nextAssault_Description_TXT.gameObject.SetActive(true);
                    nextAssault_CountdownUnit.AfterManualDecrement(secondsTillReuse);
                }
                else
                {
                    // The red effect is on only in this case, and the warning text takes the
                    // description's place.
                    coloringToRed.enabled = true;
                    nextAssault_Warning_TXT.text = IFSCL.MSG.GetSentence("anyTimeAssault");//L'enchainement des assauts résume le lancement incessant d'attaques électrique !
                    nextAssault_Warning_TXT.gameObject.SetActive(true);
                    nextAssault_Description_TXT.gameObject.SetActive(false);
                    // The countdown is set up with logicAction and its unit is set to zero, since
                    // there is no pause left to count down.
                    nextAssault_Countdown.Setup(logicAction);
                    nextAssault_CountdownUnit.SetTimer(0, true, true);
                }
            }
        }

        public void UpdateLastChance(int cR_secondes, float cR_milisecondes)
        {
            // The section swap happens only while the container is hidden, so repeated calls each
            // tick just refresh the texts.
            if (!lastChance_Container.activeSelf)
            {
                lastChance_Container.SetActive(true);
                legacyAtk_Container.SetActive(false);
                nextAssault_Container.SetActive(false);
            }

            sbchargeXana.enabled = false;
            coloringToRed.enabled = true;
            // The bar is forced full, whatever the last direct-attack threshold was.
            sbcharge.fillAmount = 1f;

            lastChance_Description_TXT.text = IFSCL.MSG.GetWord("objLastChanceRTTP").ToUpper();
            tooMuchTXT.text = IFSCL.MSG.GetWord("tooMuchDamages").ToUpper();
            lastChance_CountdownSec_TXT.text = string.Format("{0:00}", cR_secondes);
            // The clamp keeps the fraction part at two digits: 123.4 becomes 99 and shows as
            // ":99". The "00" format rounds, so 12.6 shows as ":13".
            cR_milisecondes = Mathf.Clamp(cR_milisecondes, 00f, 99f);
            lastChance_CountdownMSec_TXT.text = ":" + string.Format("{0:00}", cR_milisecondes);
        }

        public void AnmCallClose()
        {
            // Closes the program window on the lab's console, with false passed to CloseWin.
            ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).CloseWin(false);
        }
    }
}
