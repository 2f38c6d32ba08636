/*
 * Each frame, drives the panel shown while a phone call is blocked. It hides itself once the
 * called warrior or their blocker is gone, and otherwise shows the blocker's portrait, name and
 * reason. While a matching counter voice is imitated and the call is ready to be freed, it
 * advances a liberation gauge. That progress lives on the called warrior's blocking profile rather
 * than on this component, and reaching 1 hands off to CompleteLiberation on the linked action.
 * Start only sets the initial texts, and Update does the rest.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.RealWorld;

/// <summary>
/// Script de la page Bloquage du telephone a Taldalor.
/// </summary>
namespace IFSCL.Programs
{
    public class PhoneLiberation : MonoBehaviour
    {

        public Image jauge;
        public TextMeshProUGUI holdInfoTXT;
        public TextMeshProUGUI blocJaugeTXT;
        public TextMeshProUGUI blocageInfoTXT;
        public Image portrait;
        public Image portraitAdd;

        /// <summary>
        /// The phone whose actionLink supplies the called warrior, the imitated voice, the ready
        /// flag and the audio graph.
        /// </summary>
        public FTelephonePrefab linked;

        void Start()
        {
            blocJaugeTXT.gameObject.SetActive(false);
            blocageInfoTXT.gameObject.SetActive(true);
            blocageInfoTXT.text = MSG.GetWord("blocageInfo");
            // Placeholder text until Update fills in the blocker's name.
            holdInfoTXT.text = MSG.GetWord("holdBy") + "...";
            blocJaugeTXT.text = MSG.GetWord("generatingConv");
        }

        // Update is called once per frame
        void Update()
        {

            LyokoGuerrier appelLg = linked.actionLink.appelLG;
            // Short-circuit evaluation skips the profile lookup when there is no call.
            // Deactivating the panel stops further Update calls until something re-enables it.
            if (linked.actionLink.appelLG == null || appelLg.blockingProfile.GetBloqueur() == null)
            {
                gameObject.SetActive(false);
            }
            else
            {

                VoixAppel bloqueur = linked.actionLink.appelLG.blockingProfile.GetBloqueur();
                // Blockers with a unique costume always use the "S3" sprite suffix. All others
                // take the shared suffix from RealUnitUtilities.
                if (appelLg.blockingProfile.GetBloqueur().uniqueCostume)
                {



                    portrait.sprite = SpriteSheet.GetByName(DataLoader.telephoneMvoices_sp, bloqueur.nom + "S3", true);
                    portraitAdd.sprite = SpriteSheet.GetByName(DataLoader.telephoneMvoices_sp, bloqueur.nom + "S3", true);
                }
                else
                {
                    portrait.sprite = SpriteSheet.GetByName(DataLoader.telephoneMvoices_sp, bloqueur.nom + RealUnitUtilities.GetAverageCostumeSuffix(), true);
                    portraitAdd.sprite = SpriteSheet.GetByName(DataLoader.telephoneMvoices_sp, bloqueur.nom + RealUnitUtilities.GetAverageCostumeSuffix(), true);
                }

                holdInfoTXT.text = MSG.GetWord("holdBy") + "\n" + bloqueur.GetTranslatedName() + "\n<size=13>[" + bloqueur.GetTranslatedRaisonBlocage() + "]</size>";



                if (linked.actionLink.imitationVoix != null)
                {
                    if (bloqueur.IsCounterVoice(linked.actionLink.imitationVoix))
                    {
                        // The counter voice must also match the called warrior, so imitating
                        // dunbar only counts when calling william. A counter voice outside these
                        // four pairs leaves isTrueSilence true.
                        bool isTrueSilence = true;
                        if (linked.actionLink.imitationVoix == VoixAppel.dunbar && appelLg != VarG.william)
                        {
                            isTrueSilence = false;
                        }
                        if (linked.actionLink.imitationVoix == VoixAppel.stern && appelLg != VarG.ulrich)
                        {
                            isTrueSilence = false;
                        }
                        if (linked.actionLink.imitationVoix == VoixAppel.dellarobbia && appelLg != VarG.odd)
                        {
                            isTrueSilence = false;
                        }
                        if (linked.actionLink.imitationVoix == VoixAppel.ishiyama && appelLg != VarG.yumi)
                        {
                            isTrueSilence = false;
                        }

                        if (isTrueSilence)
                        {
                            if (linked.actionLink.readyTofree)
                            {

                                // Adds one tenth of a second's worth per second, so the gauge
                                // fills after about 10 seconds of qualifying frames; at 60 fps
                                // each frame adds about 0.00167.
                                appelLg.blockingProfile.liberationProgress += Time.deltaTime / 10f;

                                // Restarts audio source 1 only on the first progressing frame
                                // after it was muted.
                                if (linked.actionLink.graph.audioSources[1].mute)
                                {

                                    linked.actionLink.graph.audioSources[1].mute = false;
                                    linked.actionLink.graph.audioSources[1].Play();

                                }

                                blocJaugeTXT.gameObject.SetActive(true);
                                blocageInfoTXT.gameObject.SetActive(false);

                                if (appelLg.blockingProfile.liberationProgress >= 1)
                                {

                                    linked.actionLink.CompleteLiberation();

                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no imitated voice, the info text replaces the gauge label. A
                    // non-matching voice leaves both texts as they were.
                    blocJaugeTXT.gameObject.SetActive(false);
                    blocageInfoTXT.gameObject.SetActive(true);
                }




                if (isActiveAndEnabled && appelLg != null && appelLg.blockingProfile != null)
                {

                    // Image.fillAmount is clamped to 0..1, so any progress above 1 shows as a full
                    // gauge.
                    jauge.fillAmount = appelLg.blockingProfile.liberationProgress;
                }
            }
        }
    }
}
