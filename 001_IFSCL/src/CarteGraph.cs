/*
 * Displays one game card in Unity UI: a coloured background, a portrait chosen from one of several
 * sprite sheets, HP/AP frames, shield, hull and torpedo gauges, a protection tint, and battle-only
 * hover and selection feedback. SetLGref or SetGuideRef choose a background colour and a portrait
 * name, then pass them through SetFond and SetVisuel to SetImage. SetValues pushes numeric stats,
 * and SetupLayout switches which layout container is shown. Awake hides the transient overlays,
 * and Start then hides the modifier badge through MAJ_modificateur's default. The flip methods
 * rotate the card around Y with DOTween and record the intended side in carteFaceVisible.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class CarteGraph : MonoBehaviour
    {
        /// <summary>
        /// Only battle and battleReplika enable the battle setup in Awake and the protection tint
        /// in SetValues; SetupLayout can switch a card between those two types.
        /// </summary>
        public CardType cardType;
        /// <summary>
        /// When true, Awake skips hiding the overlays, SetValues changes nothing, and SetLGref uses
        /// the blue background with "bleu_"-prefixed portraits.
        /// </summary>
        public bool isCarteDechargement;
        public CardGraphLayout layout;
        public Image carteJeuPortrait;
        public Image carteJeuPortraitCharging;
        public Image PV;
        public Image AP;
        public Image timerJauge;
        public Text timerTxt;
        public Image turnLight;
        public EffetPolymorphie effetPolymorpheX;
        public ModificateurColors modificateur;
        public TextMeshProUGUI modificateurTXT;
        public LyokoGuerrier LGref;
        public LyokoGuide guideRef;
        public int indexInBarreTransf;
        public Animator anim;
        public GameObject overLight;
        public GameObject pertePV;
        public GameObject regainAP;
        public GameObject regainPV;
        public GameObject perteAP;
        public GameObject regainSHIELDHULL;
        public GameObject backFace;
        public GameObject defenseContainer;
        public Image defenseScroll;
        public Image defenseGradient;
        /// <summary>
        /// Gauge colour that SetToGrey(false) puts back on timerJauge; it is static, so every card
        /// shares it.
        /// </summary>
        public static Color superVGaugeColor = new Color(1f, 0.77f, 0.28f, 1f);
        /// <summary>
        /// Last id given to MAJ_modificateur, so an already shown badge with the same id is not
        /// rewritten.
        /// </summary>
        private BlocageType currentModifieur;
        public GameObject extraDamagesInfo;

        public Image shieldGauge;
        public Image hullGauge;
        public TextMeshProUGUI shieldGaugeTXT;
        public TextMeshProUGUI hullGaugeTXT;

        public Image torpedoLauncherFilled;
        public Image torpedoFilled;
        public TextMeshProUGUI torpedosLauncherNumberTXT;
        public TextMeshProUGUI torpedosNumberTXT;

        public Image pilotPortrait;
        public GameObject seaV_Container;
        public GameObject base_Container;
        public GameObject translated_Container;

        /* TRANSLATION UI */
        public TranslationPointsCounter translationPoints;

        /* BATTLE UI */
        public Collider battleCardCollider;
        public Image battleSelectionOutline;
        public GameObject battleChargingIcon;
        public GameObject behaviorIconKamikaze;
        public GameObject behaviorIconCautious;
        public GameObject behaviorIconCommander;
        public StatusContainer statusContainer;
        public RectTransform blurLine;
        public Image fondSpecial;

        /// <summary>
        /// Set only through SetBoolFaceVisible, to the side a flip aims for, not the card's actual
        /// rotation.
        /// </summary>
        public bool carteFaceVisible = true;

        public void DisableClick()
        {
            overLight.SetActive(value: false);
        }

        /// <summary>
        /// Builds the sprite name from colorName; for example "jaune" gives "CarteJeuFond_jaune".
        /// The optional fondSpecial overlay is shown only for the seaV and translated layouts.
        /// </summary>
        private void SetFond(string colorName)
        {
            GetComponent<UnityEngine.UI.Image>().sprite = SpriteSheet.GetByName(DataLoader.carteJeuFond_sp, "CarteJeuFond_" + colorName);
            // Unity's bool conversion skips an overlay that is unassigned or destroyed.
            if ((bool)fondSpecial)
            {
                if (layout == CardGraphLayout.seaV)
                {
                    fondSpecial.sprite = SpriteSheet.GetByName(DataLoader.carteJeuFondSpecial_sp, "CarteJeuFond_seaV");
                    fondSpecial.gameObject.SetActive(value: true);
                }
                else if (layout == CardGraphLayout.translated)
                {
                    fondSpecial.sprite = SpriteSheet.GetByName(DataLoader.carteJeuFondSpecial_sp, "CarteJeuFond_translated");
                    fondSpecial.gameObject.SetActive(value: true);
                }
                else
                {
                    fondSpecial.gameObject.SetActive(value: false);
                }
            }
        }

        /// <summary>
        /// Expects a percentage: 37.8 gives fillAmount 0.378 and the text "37", because the value
        /// is floored.
        /// </summary>
        public void SetGaugeValue(float value)
        {
            timerJauge.fillAmount = value / 100f;
            timerTxt.text = Mathf.FloorToInt(value).ToString();
        }

        public void modeBackFace(bool a)
        {
            backFace.SetActive(a);
            // The cocoon icon's counter text is reset to "1" on every call, whichever side is
            // shown.
            statusContainer.statusIcon_cocoon.GetComponentInChildren<TextMeshProUGUI>(includeInactive: true).text = "1";
        }

        /// <summary>
        /// The Y target is 180 * jeremieInvertValue, so 1 aims at 180 and -1 at -180. A direct flip
        /// snaps and runs the callback at once; otherwise the callback runs when the tween of
        /// CombatScene.vitesseTransition seconds ends. The flag is set first, so it already shows
        /// the target side while the tween runs.
        /// </summary>
        public void TournerCarteFaceCachee(bool _direct, int jeremieInvertValue, Action _delegateOnComplete = null)
        {
            global::DebugLogList.LogBattleSystem(gameObject.name + " TournerCarteFaceCachee | _direct = " + _direct);
            SetBoolFaceVisible(false);
            if (_direct)
            {
                base.transform.localRotation = Quaternion.Euler(0f, 180 * jeremieInvertValue, 0f);
                _delegateOnComplete?.Invoke();
            }
            else if (_delegateOnComplete != null)
            {
                // The completion callback is attached only when one was given.
                base.transform.DOLocalRotate(new UnityEngine.Vector3(0f, 180 * jeremieInvertValue, 0f), CombatScene.vitesseTransition).OnComplete(delegate
                {
                    _delegateOnComplete();
                });
            }
            else
            {
                base.transform.DOLocalRotate(new UnityEngine.Vector3(0f, 180 * jeremieInvertValue, 0f), CombatScene.vitesseTransition);
            }
        }

        /// <summary>
        /// Aims at 360 * jeremieInvertValue, the same orientation as 0, so the front faces the
        /// viewer again. It follows the same direct or tweened pattern as TournerCarteFaceCachee.
        /// </summary>
        public void TournerCarteFaceVisible(bool _direct, int jeremieInvertValue, Action _delegateOnComplete = null)
        {
            SetBoolFaceVisible(true);
            if (_direct)
            {
                base.transform.localRotation = Quaternion.Euler(0f, 360 * jeremieInvertValue, 0f);
                _delegateOnComplete?.Invoke();
            }
            else if (_delegateOnComplete != null)
            {
                base.transform.DOLocalRotate(new UnityEngine.Vector3(0f, 360 * jeremieInvertValue, 0f), CombatScene.vitesseTransition).OnComplete(delegate
                {
                    _delegateOnComplete();
                });
            }
            else
            {
                base.transform.DOLocalRotate(new UnityEngine.Vector3(0f, 360 * jeremieInvertValue, 0f), CombatScene.vitesseTransition);
            }
        }

        public void Tourner360(Action _delegateOnComplete = null)
        {
            SetBoolFaceVisible(true);
            // FastBeyond360 makes a 360 target spin a full turn rather than count as no change.
            // The id "Tourner360" lets this tween be found or killed by id.
            base.transform.DOLocalRotate(new UnityEngine.Vector3(0f, 360f, 0f), 1.5f, RotateMode.FastBeyond360).SetEase(Ease.InOutElastic).SetId("Tourner360");
            // The callback is invoked as soon as the 1.5 s tween starts, not when it ends.
            if (_delegateOnComplete != null)
            {
                _delegateOnComplete();
            }
        }

        /// <summary>
        /// The sprite is set only while the outline is shown. The extra-damage info is toggled
        /// independently of _onOff, and the colour is reset to the idle gold on every call.
        /// </summary>
        public void DisplayOutline(bool _onOff, bool _thick, bool _showExtraDamages)
        {
            battleSelectionOutline.gameObject.SetActive(_onOff);
            if (_onOff)
            {
                if (_thick)
                {
                    battleSelectionOutline.sprite = global::ColorParameterList.instance.cardThickOutline;
                    battleSelectionOutline.GetComponentInChildren<Image>().sprite = global::ColorParameterList.instance.cardThickOutline;
                }
                else
                {
                    battleSelectionOutline.sprite = global::ColorParameterList.instance.cardThinOutline;
                    battleSelectionOutline.GetComponentInChildren<Image>().sprite = global::ColorParameterList.instance.cardThinOutline;
                }
            }
            extraDamagesInfo.gameObject.SetActive(_showExtraDamages);
            // Idle gold. OnBattleMouseUp and OnBattleMouseExit restore it, hover makes it
            // brighter, and a press turns it white.
            battleSelectionOutline.color = new Color32(150, 125, 40, byte.MaxValue);
        }

        /// <summary>
        /// Defaults describe a full card. Out-of-range values are only logged, never clamped, and
        /// nothing is drawn for an unloading card.
        /// </summary>
        public void SetValues(int _hp = 100, int _ap = 8, int _torpedos = 16, int _shield = 100, int _hull = 100, ProtectionType _protection = ProtectionType.none, float _reflectiveShield = 0f, int _tp = 9)
        {
            if (!isCarteDechargement)
            {
                if (_hp > 100)
                {
                    UnityEngine.Debug.LogError("PV superior to 100");
                }
                if (_hp < 0)
                {
                    UnityEngine.Debug.LogError("PV inferior to 0");
                }
                if (_ap > 8)
                {
                    UnityEngine.Debug.LogError("AP superior to 8");
                }
                if (_ap < 0)
                {
                    UnityEngine.Debug.LogError("AP inferior to 0");
                }
                if (_torpedos < 0)
                {
                    UnityEngine.Debug.LogError("TORPEDOS inferior to 0");
                }
                // Frame index is _hp / 5 + 9 with integer division: 100 gives 29, 47 gives 18, and
                // 0 gives 9. SetToGrey uses frames 32 and 33 for its grey state.
                PV.sprite = SpriteSheet.GetByName(DataLoader.carteJeuAPPV_sp, "AP_PV_AnimBitmap_" + (_hp / 5 + 9));
                // The AP frame index equals _ap, so the valid range 0 to 8 maps to frames 0 to 8.
                AP.sprite = SpriteSheet.GetByName(DataLoader.carteJeuAPPV_sp, "AP_PV_AnimBitmap_" + _ap);
                if ((bool)translationPoints)
                {
                    translationPoints.UpdateDisplay(_tp, true);
                }
                // hullGauge guards all four shield and hull widgets, so they must be assigned
                // together.
                if ((bool)hullGauge)
                {
                    hullGauge.fillAmount = _hull / 100f;
                    shieldGauge.fillAmount = _shield / 100f;
                    hullGaugeTXT.text = _hull.ToString();
                    shieldGaugeTXT.text = _shield.ToString();
                }
                if (layout == CardGraphLayout.seaV)
                {
                    // The torpedo count text is written only in the seaV layout.
                    torpedosNumberTXT.text = _torpedos.ToString();
                }
                if (defenseContainer != null)
                {
                    // The container is shown for any protection value that is not zero.
                    defenseContainer.SetActive(_protection != 0);
                    if (cardType == CardType.battle || cardType == CardType.battleReplika)
                    {
                        statusContainer.SetProtectionType(_protection, _reflectiveShield);
                        // Protection values other than the three listed leave the gradient at
                        // whatever colour it had before.
                        switch (_protection)
                        {
                            case ProtectionType.defense:
                                defenseGradient.color = Color.blue;
                                defenseGradient.color = Color.blue;
                                break;
                            case ProtectionType.cocooned:
                                defenseGradient.color = Color.cyan;
                                defenseGradient.color = Color.cyan;
                                break;
                            case ProtectionType.reflectHalfDamages:
                                defenseGradient.color = Color.magenta;
                                defenseGradient.color = Color.magenta;
                                break;
                        }
                    }
                }
            }
        }

        public void SetBoolFaceVisible(bool _onOff)
        {
            global::DebugLogList.LogBattleSystem(gameObject.name + " SetBoolFaceVisible: " + _onOff);
            carteFaceVisible = _onOff;
        }

        /// <summary>
        /// Starts the card with every feedback overlay hidden. On a card that is not unloading,
        /// modificateur is used without a null check, so it must be assigned. regainAP guards all
        /// four HP/AP feedback objects.
        /// </summary>
        public void Awake()
        {
            if (!isCarteDechargement)
            {
                anim = GetComponent<UnityEngine.Animator>();
                if (defenseContainer != null)
                {
                    defenseContainer.SetActive(value: false);
                }
                if (effetPolymorpheX != null)
                {
                    effetPolymorpheX.gameObject.SetActive(value: false);
                }
                modificateur.gameObject.SetActive(value: false);
                if (regainAP != null)
                {
                    regainAP.SetActive(value: false);
                    regainPV.SetActive(value: false);
                    pertePV.SetActive(value: false);
                    perteAP.SetActive(value: false);
                }
                if (regainSHIELDHULL != null)
                {
                    regainSHIELDHULL.SetActive(value: false);
                }
            }
            // Battle card types need every battle reference assigned, including on unloading
            // cards.
            if (cardType == CardType.battle || cardType == CardType.battleReplika)
            {
                statusContainer.DisplayReflectiveShield(false);
                battleChargingIcon.SetActive(value: false);
                battleSelectionOutline.gameObject.SetActive(value: false);
                behaviorIconKamikaze.SetActive(value: false);
                behaviorIconCommander.SetActive(value: false);
                behaviorIconCautious.SetActive(value: false);
                extraDamagesInfo.SetActive(value: false);
                carteJeuPortraitCharging.gameObject.SetActive(value: false);
                statusContainer.OnCardAwake();
            }
        }

        public void CallNextCard()
        {
            // Passes this card's slot index to BarreTransfert.
            BarreTransfert.CallNextCard(indexInBarreTransf);
        }

        /// <summary>
        /// A card bound to a warrior registers itself as the top card. Without one, it replays the
        /// "carteGraph_distributeEnd" state from normalized time 0 on the default layer.
        /// </summary>
        public void SetTopTransf()
        {
            if (LGref != null)
            {
                BarreTransfert.CarteIsOnTopTransf(this);
            }
            else
            {
                anim.Play("carteGraph_distributeEnd", -1, 0f);
            }
        }

        public void Start()
        {
            // Runs after Awake; the default SUPERSMOKED id hides the badge and records it as
            // current.
            MAJ_modificateur();
        }

        /// <summary>
        /// SUPERSMOKED and CAPTURED both mean no badge. Any other id shows its state name and
        /// colour, and it is rewritten only if the badge is hidden or the id changed.
        /// currentModifieur is updated even when modificateur is null.
        /// </summary>
        public void MAJ_modificateur(BlocageType _blocageID = BlocageType.SUPERSMOKED)
        {
            if (modificateur != null)
            {
                if (_blocageID == BlocageType.SUPERSMOKED || _blocageID == BlocageType.CAPTURED)
                {
                    if (modificateur.gameObject.activeSelf)
                    {
                        modificateur.gameObject.SetActive(value: false);
                    }
                }
                else if (!modificateur.gameObject.activeSelf || currentModifieur != _blocageID)
                {
                    modificateur.gameObject.SetActive(value: true);
                    modificateurTXT.text = DnaProtocols.GetStateName(_blocageID);
                    modificateur.GetComponent<UnityEngine.UI.Image>().color = modificateur.GetNColor(_blocageID);
                }
            }
            currentModifieur = _blocageID;
        }

        public void PointerEnter()
        {
            // Only guides with a com card show the "locateDESCR" text, on the com card that
            // matches their identifier.
            if (guideRef != null && guideRef.HasComCard())
            {
                PrgComCarte.GetCCByID(guideRef.Identifier_ComCard()).graph.ShowDescription(MSG.GetWord("locateDESCR"));
            }
        }

        public void PointerExit()
        {
            if (guideRef != null && guideRef.HasComCard())
            {
                PrgComCarte.GetCCByID(guideRef.Identifier_ComCard()).graph.HideDescription();
            }
        }

        /// <summary>
        /// Sends "cartev." plus LGref.character when the language is "fr", and "vmap." plus it
        /// otherwise. LGref must not be null.
        /// </summary>
        public void PointerClick()
        {
            if (VarG.langage == "fr")
            {
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).CallFShortcut("cartev." + LGref.character);
            }
            else
            {
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).CallFShortcut("vmap." + LGref.character);
            }
        }

        /// <summary>
        /// A null warrior gives the unknown portrait: yellow background normally, blue on an
        /// unloading card. Otherwise any non-zero control status gives the "xana_" portrait, with
        /// violet for Definitive control and red for the rest.
        /// </summary>
        public void SetLGref(LyokoGuerrier LG)
        {
            LGref = LG;
            if (LGref == null)
            {
                if (!isCarteDechargement)
                {
                    SetFond("jaune");
                    SetVisuel("inconnu");
                }
                else
                {
                    SetFond("bleu");
                    SetVisuel("bleu_inconnu");
                }
                return;
            }
            if (!isCarteDechargement)
            {
                if (LGref.controle != 0)
                {
                    SetVisuel("xana_" + LGref.GetLyokoCostumeName());
                    if (LGref.controle == XanaControlStatus.Definitive)
                    {
                        SetFond("violet");
                    }
                    else
                    {
                        SetFond("rouge");
                    }
                }
                else
                {
                    SetVisuel(LGref.GetLyokoCostumeName());
                    SetFond("jaune");
                }
            }
            else
            {
                // An unloading card is always blue, whatever the warrior's control status.
                SetVisuel("bleu_" + LGref.GetLyokoCostumeName());
                SetFond("bleu");
            }
        }

        /// <summary>
        /// With no name, only the polymorph and unknown branches of SetVisuel choose the portrait
        /// without portraitName.
        /// </summary>
        public void PolymorphAnmCall()
        {
            SetVisuel();
        }

        /// <summary>
        /// Priority order: polymorph clone, then the unknown portrait, then the sea sheet, then the
        /// translated sheet, then the standard sheet. For example, a guide polymorphed into a
        /// warrior always gets "clone_polymorphe_" plus that warrior's costume name, whatever the
        /// layout.
        /// </summary>
        private void SetVisuel(string portraitName = "")
        {
            bool isTranslated = false;
            string polymorphCostume = "";
            bool isUnknown = false;
            bool useSeaSheet = false;
            if (guideRef != null)
            {
                isTranslated = guideRef.IsTranslated();
                if (guideRef.polymorphisme != "")
                {
                    polymorphCostume = LyokoGuerrier.GetByName(guideRef.polymorphisme).GetLyokoCostumeName();
                }
                // A guide named after a warrior that isKnownFromSC marks as not known shows the
                // unknown portrait.
                if (LyokoGuerrier.IsLyokoGuerrier(guideRef.nom) && !LyokoGuerrier.GetByName(guideRef.nom).isKnownFromSC)
                {
                    isUnknown = true;
                }
            }
            // The sea sheet is used for the seaV layout or for any name containing one of these
            // four substrings.
            if (layout == CardGraphLayout.seaV || portraitName.Contains("rekin") || portraitName.Contains("kongre") || portraitName.Contains("rorkal") || portraitName.Contains("cytato"))
            {
                useSeaSheet = true;
            }
            if (polymorphCostume != "")
            {
                SetImage(SpriteSheet.GetByName(DataLoader.carteJeuPortrait_sp, "clone_polymorphe_" + polymorphCostume));
            }
            else if (isUnknown)
            {
                SetImage(SpriteSheet.GetByName(DataLoader.carteJeuPortrait_sp, "inconnu"));
            }
            else if (useSeaSheet)
            {
                SetImage(SpriteSheet.GetByName(DataLoader.carteJeuPortraitSEA_sp, portraitName));
            }
            else if (isTranslated)
            {
                SetImage(SpriteSheet.GetByName(DataLoader.carteJeuPortraitTLS_sp, portraitName));
            }
            else
            {
                SetImage(SpriteSheet.GetByName(DataLoader.carteJeuPortrait_sp, portraitName));
            }
        }

        /// <summary>
        /// Completion callback for the fade started in OnBattleMouseExit.
        /// </summary>
        private void HideTurnLightOnExit()
        {
            turnLight.gameObject.SetActive(value: false);
        }

        /// <summary>
        /// Completion callback for the fade started in OnBattleMouseUp.
        /// </summary>
        private void HideTurnLightOnRelease()
        {
            turnLight.gameObject.SetActive(value: false);
        }

        /// <summary>
        /// Writes the same sprite to both portraits, so UpdateChargingIcon switches between them
        /// without changing the face. The charging portrait is optional here.
        /// </summary>
        private void SetImage(Sprite _sprite)
        {
            carteJeuPortrait.GetComponent<UnityEngine.UI.Image>().sprite = _sprite;
            if ((bool)carteJeuPortraitCharging)
            {
                carteJeuPortraitCharging.GetComponent<UnityEngine.UI.Image>().sprite = _sprite;
            }
        }

        /// <summary>
        /// Exactly one of the two portraits stays active. The charging icon follows the charging
        /// portrait.
        /// </summary>
        public void UpdateChargingIcon(bool _onOff)
        {
            battleChargingIcon.SetActive(_onOff);
            carteJeuPortrait.gameObject.SetActive(_onOff == false);
            carteJeuPortraitCharging.gameObject.SetActive(_onOff);
        }

        public void OnBattleMouseDown()
        {
            turnLight.gameObject.SetActive(value: true);
            // Killing the running fade without completing it stops a pending OnComplete from
            // hiding the light during the press.
            turnLight.DOKill();
            turnLight.DOFade(1f, 0.1f).SetEase(Ease.Linear);
            battleSelectionOutline.color = Color.white;
        }

        public void OnBattleMouseUp()
        {
            turnLight.DOKill();
            turnLight.DOFade(0f, 0.4f).SetEase(Ease.Linear).OnComplete(HideTurnLightOnRelease);
            battleSelectionOutline.color = new Color32(150, 125, 40, byte.MaxValue);
        }

        /// <summary>
        /// Fades the light from 0 to 0.6 alpha in 0.2 s and reports the hovered guide to the parent
        /// CombatScene. guideRef and a parent CombatScene must exist.
        /// </summary>
        public void OnBattleMouseOver()
        {
            turnLight.gameObject.SetActive(value: true);
            turnLight.DOKill();
            turnLight.SetTransparency(0f);
            turnLight.DOFade(0.6f, 0.2f).SetEase(Ease.Linear);
            battleSelectionOutline.color = new Color32(byte.MaxValue, 222, 100, byte.MaxValue);
            // The instance ID identifies this card; OnBattleMouseExit sends the same ID to
            // OnExitCard.
            GetComponentInParent<CombatScene>().actionCombat.graph.OnEnterCard(guideRef.nomTraduit, GetInstanceID(), guideRef.battleProfile.behavior);
        }

        public void KillLight()
        {
            turnLight.gameObject.SetActive(value: false);
        }

        /// <summary>
        /// Fades out in 0.3 s and then deactivates the light through KillLight.
        /// </summary>
        public void EndFlash()
        {
            turnLight.DOKill();
            turnLight.DOFade(0f, 0.3f).SetEase(Ease.Linear).OnComplete(KillLight);
        }

        public void OnBattleMouseExit()
        {
            turnLight.DOKill();
            turnLight.DOFade(0f, 0.4f).SetEase(Ease.Linear).OnComplete(HideTurnLightOnExit);
            battleSelectionOutline.color = new Color32(150, 125, 40, byte.MaxValue);
            GetComponentInParent<CombatScene>().actionCombat.graph.OnExitCard(GetInstanceID());
        }

        /// <summary>
        /// Reaches full brightness in 0.8 s and stays there until SacrificeFlashEnd fades it out.
        /// </summary>
        public void SacrificeFlash()
        {
            turnLight.DOKill();
            turnLight.SetTransparency(0f);
            turnLight.gameObject.SetActive(value: true);
            turnLight.DOFade(1f, 0.8f).SetEase(Ease.Linear);
        }

        public void SacrificeFlashEnd()
        {
            EndFlash();
        }

        /// <summary>
        /// The light is activated at zero alpha at once, waits delayT seconds, fades in over 0.4 s,
        /// then EndFlash fades it out in 0.3 s. The flash therefore ends about delayT + 0.7 s after
        /// the call.
        /// </summary>
        public void FlashDelayed(float delayT)
        {
            turnLight.DOKill();
            turnLight.SetTransparency(0f);
            turnLight.gameObject.SetActive(value: true);
            turnLight.DOFade(1f, 0.4f).SetEase(Ease.Linear).OnComplete(EndFlash)
                .SetDelay(delayT);
        }

        /// <summary>
        /// Plays the polymorph effect and its sound through the given scene's actionCombat.
        /// </summary>
        public void DoPolymorph(CombatScene _combatScene)
        {
            Debug.Log("EFFET POLYMORPHE SUR CARTEGRAPH");
            effetPolymorpheX.Call();
            _combatScene.actionCombat.PlayOneShot(BanqueSonore.instance.data.polymorphClip);
        }

        /// <summary>
        /// 540 degrees is one and a half turns, so the card ends at 180 with the back showing; that
        /// is why the flag is false. As in Tourner360, the callback runs right away.
        /// </summary>
        public void Tourner540(Action _delegateOnComplete = null)
        {
            SetBoolFaceVisible(false);
            base.transform.DOLocalRotate(new UnityEngine.Vector3(0f, 540f, 0f), 1.5f, RotateMode.FastBeyond360).SetEase(Ease.InOutElastic);
            if (_delegateOnComplete != null)
            {
                _delegateOnComplete();
            }
        }

        /// <summary>
        /// Shows the one behaviour icon that matches the guide. XANA guides get violet if they are
        /// warriors under Definitive control and red otherwise; every other camp gets yellow. The
        /// back-face sprite comes from RefLyokoLife for the guide's name.
        /// </summary>
        public void SetGuideRef(LyokoGuide newGUIDE)
        {
            guideRef = newGUIDE;
            if (behaviorIconCommander != null)
            {
                behaviorIconCommander.SetActive(guideRef.battleProfile.behavior == UnitBehavior.Commander);
            }
            if (behaviorIconCautious != null)
            {
                behaviorIconCautious.SetActive(guideRef.battleProfile.behavior == UnitBehavior.Cautious);
            }
            if (behaviorIconKamikaze != null)
            {
                behaviorIconKamikaze.SetActive(guideRef.battleProfile.behavior == UnitBehavior.Kamikaze);
            }
            if (guideRef.camp == Camp.XANA)
            {
                if (LyokoGuerrier.IsLyokoGuerrier(guideRef.nom) && LyokoGuerrier.GetByName(guideRef.nom).controle == XanaControlStatus.Definitive)
                {
                    SetFond("violet");
                }
                else
                {
                    SetFond("rouge");
                }
            }
            else
            {
                SetFond("jaune");
            }
            if (LyokoGuerrier.IsLyokoGuerrier(guideRef.nom))
            {
                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(guideRef.nom);
                if (lyokoGuerrier.isKnownFromSC)
                {
                    // A known warrior under any non-zero control status gets the "xana_" portrait.
                    if (lyokoGuerrier.controle != 0)
                    {
                        SetVisuel("xana_" + lyokoGuerrier.GetLyokoCostumeName());
                    }
                    else
                    {
                        SetVisuel(lyokoGuerrier.GetLyokoCostumeName());
                    }
                }
                else
                {
                    SetVisuel("inconnu");
                }
            }
            else if (guideRef.nom != "manta_noire" && guideRef.nom != "rekin" && guideRef.nom != "cytato" && guideRef.nom != "rorkal" && guideRef.nom != "kongre" && guideRef.camp == Camp.XANA && SpriteSheet.DoExists(DataLoader.carteJeuPortrait_sp, guideRef.nom + "1"))
            {
                // The integer Range excludes its maximum, so it yields 0 or 1, giving an even
                // chance between the variant and the base portrait.
                if (UnityEngine.Random.Range(0, 2) != 0)
                {
                    SetVisuel(guideRef.nom + "1");
                }
                else
                {
                    SetVisuel(guideRef.nom);
                }
            }
            else
            {
                SetVisuel(guideRef.nom);
            }
            backFace.GetComponent<UnityEngine.UI.Image>().sprite = RefLyokoLife.Get(guideRef.nom).cardBackFace;
        }

        /// <summary>
        /// The grey state uses the grey material, HP/AP frames 32 and 33, a "gris_" portrait and
        /// the grey background; it needs LGref. Passing false only restores the gauge colour, not
        /// the rest.
        /// </summary>
        public void SetToGrey(bool confirm)
        {
            if (confirm)
            {
                GetComponent<UnityEngine.UI.Image>().material = GameSceneData.instance.greyMaterial;
                PV.sprite = SpriteSheet.GetByName(DataLoader.carteJeuAPPV_sp, "AP_PV_AnimBitmap_32");
                AP.sprite = SpriteSheet.GetByName(DataLoader.carteJeuAPPV_sp, "AP_PV_AnimBitmap_33");
                if (layout == CardGraphLayout.seaV)
                {
                    torpedosNumberTXT.text = "0";
                }
                SetVisuel("gris_" + LGref.GetLyokoCostumeName());
                timerJauge.color = Color.grey;
                SetFond("gris");
            }
            else
            {
                timerJauge.color = superVGaugeColor;
            }
        }

        public void SetupLayout(CardGraphLayout _layout)
        {
            // For battle cards the layout also sets the type: translated gives battleReplika,
            // while basic and seaV give battle.
            if (cardType == CardType.battleReplika || cardType == CardType.battle)
            {
                if (_layout == CardGraphLayout.basic || _layout == CardGraphLayout.seaV)
                {
                    cardType = CardType.battle;
                }
                if (_layout == CardGraphLayout.translated)
                {
                    cardType = CardType.battleReplika;
                }
            }
            layout = _layout;
            if ((bool)base_Container)
            {
                base_Container.SetActive(layout == CardGraphLayout.basic);
            }
            seaV_Container.SetActive(layout == CardGraphLayout.seaV);
            translated_Container.SetActive(layout == CardGraphLayout.translated);
            // activeSelf already holds the value just set, so this follows the new layout.
            if (translated_Container.activeSelf)
            {
                // The translated layout uses a 145x170 portrait at y 10 with the blur line at
                // -77.8. The other layouts use 150x150 at y 34 with the line at -41.5.
                blurLine.anchoredPosition = new UnityEngine.Vector2(blurLine.anchoredPosition.x, -77.8f);
                carteJeuPortrait.rectTransform.anchoredPosition = new UnityEngine.Vector2(0f, 10f);
                carteJeuPortrait.rectTransform.sizeDelta = new UnityEngine.Vector2(145f, 170f);
            }
            else
            {
                blurLine.anchoredPosition = new UnityEngine.Vector2(blurLine.anchoredPosition.x, -41.5f);
                carteJeuPortrait.rectTransform.anchoredPosition = new UnityEngine.Vector2(0f, 34f);
                carteJeuPortrait.rectTransform.sizeDelta = new UnityEngine.Vector2(150f, 150f);
            }
            if ((bool)regainPV)
            {
                if (_layout == CardGraphLayout.translated)
                {
                    // In the translated layout the HP gain effect sits lower and is taller,
                    // matching the larger portrait.
                    regainPV.transform.localPosition = new UnityEngine.Vector2(0f, -90f);
                    regainPV.GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(126.5f, 25.35f);
                }
                else
                {
                    regainPV.transform.localPosition = new UnityEngine.Vector2(0f, -55.5f);
                    regainPV.GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(126.5f, 15.5f);
                }
            }
        }

        /// <summary>
        /// Later siblings draw on top. Cards at index ±1 move to the end and cards at ±2 move to
        /// the start, then this card moves last. For index 3, cards 2 and 4 sit just below it and
        /// cards 1 and 5 go to the back. The order between 2 and 4 follows their order in
        /// BarreTransfert.cartes.
        /// </summary>
        public void SetInFront()
        {
            foreach (CarteGraph card in BarreTransfert.cartes)
            {
                if (card.indexInBarreTransf == indexInBarreTransf + 1 || card.indexInBarreTransf == indexInBarreTransf - 1)
                {
                    card.transform.SetAsLastSibling();
                }
                else if (card.indexInBarreTransf == indexInBarreTransf + 2 || card.indexInBarreTransf == indexInBarreTransf - 2)
                {
                    card.transform.SetAsFirstSibling();
                }
            }
            base.transform.SetAsLastSibling();
        }

        /// <summary>
        /// Resets the stats to full with zero torpedoes and hides the badge. Unity's overloaded !=
        /// skips the rest for a destroyed component.
        /// </summary>
        public void RAZ(bool killAnim = true)
        {
            SetValues(100, 8, 0, 100, 100);
            MAJ_modificateur();
            if (this != null)
            {
                if (gameObject.name.Contains("BattleGuide"))
                {
                    gameObject.name = "BattleGuide recyclable";
                }
                if (killAnim)
                {
                    global::DebugLogList.LogBattleSystem(gameObject.name + " RAZ Anim");
                    // With complete true, running transform tweens snap to their end values and
                    // fire their callbacks.
                    base.transform.DOKill(complete: true);
                }
                // Only the reference is cleared; SetLGref is not called, so the current portrait
                // and background stay as they are.
                LGref = null;
            }
        }

        /// <summary>
        /// Selects which container is shown, how the portrait is placed, and whether the portrait
        /// comes from the sea sheet.
        /// </summary>
        public enum CardGraphLayout
        {
            basic = 0,
            seaV = 1,
            translated = 2
        }
    }
}
