/*
 * Drives the telephone program's on-screen view: it shows and hides the number list, the voice
 * card and the action card, and it formats the dialled number and the quick-dial buttons. Game
 * decisions are handed to the PrgTelephone stored in actionLink, so SetActionLink has to run
 * before the SOS button, quick-dial buttons or keypad are used. OnInit relies on the inherited
 * logicAction being set already. The list content slides between a hidden Y of 366.7 and a shown Y
 * of 14.71. OnOpenStarted and OnImitationDeleted both mute and stop the first two inherited audio
 * sources.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;


namespace IFSCL.Programs
{
    public class FTelephonePrefab : FContentPrefab
    {
        public GameObject noise;
        public Animator animator;
        public GameObject annexeListe;
        public GameObject annexeListeContent;
        public Annexe annexeMvoix;
        public Annexe annexeCaction;
        public TextMeshProUGUI txtnumero;
        public List<GameObject> buttonList;
        public TextMeshProUGUI locateTxt;
        public GameObject buttonHover;
        public GameObject slidePortrait;
        public GameObject sosBtn;
        public PhoneLiberation phoneLiberationSystem;
        public Image mvoix_portrait;
        public Image mvoix_portraitNoSpriteAnm;
        public Image mvoix_portraitAdd;
        public Text mvoix_nameTxt;
        public Animator mvoix_animator;
        public GameObject mvoix_toile;
        public GameObject mvoix_wave02;
        public GameObject mvoix_wave03;
        public Sprite barreHaute;
        public Sprite barreBasse;
        public Sprite cbd;
        public Sprite cbg;
        public Sprite chg;
        public Sprite chd;
        /// <summary>
        /// Filled in index order by InitQuickPhoneButtons, one Lyoko warrior per slot.
        /// </summary>
        public BtnQuickPhone[] quickPhoneButtons_List;
        /// <summary>
        /// Stays null until SetActionLink is called; UpdateSosBtn, Update_QuickPhoneBtns and the
        /// keypad use it directly.
        /// </summary>
        public PrgTelephone actionLink;


        /// <summary>
        /// Puts the view back to its idle state on each opening. Parking the list content at Y
        /// 366.7 matches the end point of DesaffListe, so the next AffListeNumeros slide starts
        /// from the hidden position.
        /// </summary>
        public void OnOpenStarted(Boolean brouilleur)
        {
            sosBtn.SetActive(false);

            audioSources[0].mute = true;
            audioSources[0].Stop();

            audioSources[1].mute = true;
            audioSources[1].Stop();

            annexeListeContent.transform.localPosition = new Vector3(annexeListeContent.transform.localPosition.x, 366.7f, annexeListeContent.transform.localPosition.z);
            annexeListe.SetActive(false);

            if (annexeMvoix.gameObject.activeSelf)
            {
                // Playing the clip at normalized time 1 jumps straight to its last frame, so the
                // card is left in its final pose before it is deactivated.
                annexeMvoix.anim.Play("annexeCarteEmpty", 0, 1f);
                annexeMvoix.gameObject.SetActive(false);
                mvoix_wave02.SetActive(false);
                mvoix_wave03.SetActive(false);
            }
            if (annexeCaction.gameObject.activeSelf)
            {
                annexeCaction.anim.Play("annexeCarteEmpty", 0, 1f);
                annexeCaction.gameObject.SetActive(false);
            }
            animator.Play("PhoneIdle");

            // The noise overlay shows only when the opening is jammed (brouilleur true).
            if (brouilleur)
            {
                noise.SetActive(true);
            }
            else
            {
                noise.SetActive(false);
            }
            txtnumero.text = "";
        }


        /// <summary>
        /// Both annexes get their origins from the inherited logicAction and this prefab's
        /// transform. They are set here once, not on each opening.
        /// </summary>
        public void OnInit()
        {
            annexeListe.SetActive(true);
            buttonHover.SetActive(false);

            annexeMvoix.SetOrigins(logicAction, gameObject.transform);
            annexeCaction.SetOrigins(logicAction, gameObject.transform);

            phoneLiberationSystem.gameObject.SetActive(true);
        }


        #region Toile

        /// <summary>
        /// The content slides from wherever it sits up to Y 14.71 in 0.2 s. The buttons are then
        /// refreshed so they reflect actionLink's current state.
        /// </summary>
        public void AffListeNumeros()
        {

            annexeListe.SetActive(true);

            annexeListeContent.transform.DOLocalMoveY(14.71f, 0.2f, false);
            Update_QuickPhoneBtns();
        }

        #endregion

        #region Annexes

        #region animationendcalls

        public void SetVoicePortrait_fromAnim()
        {
            actionLink.SetVoicePortrait_fromAnim();
        }

        /// <summary>
        /// This only starts the close animations of the cards that are active; the cards are not
        /// deactivated here.
        /// </summary>
        public void OnCloseStarted()
        {
            if (annexeMvoix.gameObject.activeSelf)
            {
                annexeMvoix.anim.Play("annexeCarteClose");
            }
            if (annexeCaction.gameObject.activeSelf)
            {
                annexeCaction.anim.Play("annexeCarteClose");
            }
            DesaffListe();
        }

        /// <summary>
        /// Deactivation waits for the tween to complete so the slide-out stays visible. An inactive
        /// list is left untouched.
        /// </summary>
        public void DesaffListe()
        {
            if (annexeListe.activeSelf)
            {
                annexeListeContent.transform.DOLocalMoveY(366.7f, 0.1f, false)
                    .OnComplete(delegate {
                        annexeListe.SetActive(false);
                    });
            }
        }

        #endregion

        #region changeMVOIX

        /// <summary>
        /// A voice with a unique costume always uses the "S3" suffix; other voices use the average
        /// costume suffix. The sprite name is nom plus the suffix, so nom "X" gives "XS3". Only the
        /// NoSpriteAnm and Add images change here, not mvoix_portrait.
        /// </summary>
        public void SetVoicePortrait_fromAnim(VoixAppel imitationVoix)
        {
            String costume = "S3";

            if (!imitationVoix.uniqueCostume)
            {
                costume = RealUnitUtilities.GetAverageCostumeSuffix();
            }

            mvoix_portraitNoSpriteAnm.sprite = SpriteSheet.GetByName(DataLoader.telephoneMvoices_sp, imitationVoix.nom + costume, true);
            mvoix_portraitAdd.sprite = SpriteSheet.GetByName(DataLoader.telephoneMvoices_sp, imitationVoix.nom + costume, true);
            mvoix_nameTxt.text = imitationVoix.GetTranslatedName();
        }

        #endregion

        #region changeCACTION

        /// <summary>
        /// The button is hidden first, and each early return leaves it hidden. No call, a call to
        /// Jeremie, no mission started, Geist world, the Ryoko transporter, being unconscious or
        /// having a blocker all keep it hidden.
        /// </summary>
        public void UpdateSosBtn()
        {
            sosBtn.SetActive(false);

            if (actionLink.appelLG == VarG.jeremie || actionLink.appelLG == null)
            {
                return;
            }

            if(!MissionManager.started || actionLink.appelLG.GetWorld(false) == WorldType.Geist || actionLink.appelLG.GetLocation(false) == LocationProperty.TransporterRyoko || actionLink.appelLG.IsUnconscious())
            {
                return;
            }

            if (actionLink.appelLG.blockingProfile.GetBloqueur() != null)
            {
                return;
            }

            // The objective checks run in order and the first name match wins. An objective named
            // "scanner_lab" is tested only against the scanners location. Without an objective the
            // button shows.
            if (actionLink.appelLG.objectif != null)
            {
                Debug.Log("actionLink.appelLG.objectif " + actionLink.appelLG.objectif.nom);
                if (actionLink.appelLG.objectif.name.Contains("scanner") && actionLink.appelLG.GetLocation(false) != LocationProperty.scanners)
                {
                    sosBtn.SetActive(false);
                }
                else if (actionLink.appelLG.objectif.name.Contains("lab") && actionLink.appelLG.GetLocation(false) != LocationProperty.lab)
                {
                    sosBtn.SetActive(false);
                }
                else if (actionLink.appelLG.objectif.name.Contains("factory") && actionLink.appelLG.GetLocation(false) != LocationProperty.factory)
                {
                    sosBtn.SetActive(false);
                }
                else
                {
                    sosBtn.SetActive(true);
                }
            }
            else
            {
                sosBtn.SetActive(true);
            }
        }
        #endregion

        #region ACTIONCardChanging

        /// <summary>
        /// The card opens only when onOFF is true and appel names a warrior other than Jeremie who
        /// has a blocker, and only if the card is closed. For such a warrior with no blocker, or
        /// with the card already open, nothing changes. Every path ends by re-evaluating the SOS
        /// button.
        /// </summary>
        public void UpdateActionCard(Boolean onOFF, string appel, LyokoGuerrier appelLG)
        {
            if (onOFF)
            {
                if (LyokoGuerrier.IsLyokoGuerrier(appel) && appelLG != VarG.jeremie)
                {
                    if (!annexeCaction.gameObject.activeSelf && appelLG.blockingProfile.GetBloqueur() != null)
                    {

                        annexeCaction.gameObject.SetActive(true);
                        annexeCaction.anim.Play("annexeCarteOpen");

                    }
                }
                else if (annexeCaction.gameObject.activeSelf)
                {
                    annexeCaction.anim.Play("annexeCarteClose");
                }
            }
            else if (annexeCaction.gameObject.activeSelf)
            {
                annexeCaction.anim.Play("annexeCarteClose");
            }
            UpdateSosBtn();
        }


        #endregion
        #endregion

        #region changeMvoix

        /// <summary>
        /// The visible portrait is reset to the empty sprite. The toile animation is only replayed
        /// when the toile is active in the hierarchy.
        /// </summary>
        public void OnImitationDeleted()
        {
            mvoix_portrait.sprite = SpriteSheet.GetByName(DataLoader.telephoneMvoices_sp, "sps_telephoneMvoices_empty", true);
            mvoix_nameTxt.text = "";

            if (mvoix_toile.activeInHierarchy)
            {
                mvoix_toile.GetComponent<Animator>().Play("idleToile");
            }
            mvoix_wave02.SetActive(false);
            mvoix_wave03.SetActive(false);

            audioSources[0].mute = true;
            audioSources[0].Stop();

            audioSources[1].mute = true;
            audioSources[1].Stop();
        }

        #endregion

        #region SelectImitationBtns

        public void SetActionLink(PrgTelephone _action)
        {
            actionLink = _action;
        }

        /// <summary>
        /// All slots are cleared first, so only this pass assigns warriors. Unavailable warriors,
        /// Jeremie, Jim, Taldalor, and Aelita unless she is bound to Earth are skipped.
        /// </summary>
        public void InitQuickPhoneButtons()
        {
            foreach (BtnQuickPhone qBtn in quickPhoneButtons_List)
            {
                qBtn.Raz();
            }

            int nbLGprofil = 0;
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                try
                {
                    if (!lg.IsGameAvailable())
                    {
                        continue;
                    }
                    if (lg == VarG.jeremie || lg == VarG.jim || lg == VarG.taldalor)
                    {
                        continue;
                    }
                    if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        continue;
                    }
                    // nbLGprofil indexes the next slot, so the first two eligible warriors land in
                    // slots 0 and 1. An index past the array end lands in the catch, which reports
                    // it and moves to the next warrior.
                    foreach (BtnQuickPhone qBtn in quickPhoneButtons_List)
                    {
                        if (quickPhoneButtons_List[nbLGprofil].lg == null)
                        {
                            quickPhoneButtons_List[nbLGprofil].SetLG(lg);
                            break;
                        }
                    }
                    nbLGprofil++;
                }
                catch (Exception arg)
                {
                    MSG.AffCriticalInfo("InitQuickPhoneButtons " + arg);
                    Debug.LogException(arg);
                }
            }
            Update_QuickPhoneBtns();
        }

        public void Update_QuickPhoneBtns()
        {
            foreach (BtnQuickPhone qBtn in quickPhoneButtons_List)
            {
                qBtn.UpdateFromPrgTelephone(actionLink);
            }
        }

        #endregion

        #region Clavier

        /// <summary>
        /// The digit is forwarded with the flag set to false.
        /// </summary>
        public void telephone_boutonNum(int a)
        {
            actionLink.Telephone_boutonNum(a, false);
        }

        public void AddIndicator()
        {
            txtnumero.text = txtnumero.text + PrgTelephone.telephoneindic;
        }

        /// <summary>
        /// A dash is appended once the text reaches length 2, 5, 8 or 11, so typing ten digits
        /// builds "12-34-56-78-90". That is 14 characters; any 15th character is removed again.
        /// </summary>
        public void Ajuster()
        {
            if (txtnumero.text.Length == 2 || txtnumero.text.Length == 5 || txtnumero.text.Length == 8 || txtnumero.text.Length == 11)
            {
                txtnumero.text = txtnumero.text + "-";
            }
            if (txtnumero.text.Length > 14)
            {
                txtnumero.text = txtnumero.text.Remove(txtnumero.text.Length - 1, 1);
            }
        }

        #endregion
    }
}
