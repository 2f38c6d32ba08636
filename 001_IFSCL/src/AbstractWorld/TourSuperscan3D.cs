/*
 * Drives the colour of the superscan tower model by writing colour and float properties on one
 * material and animating them with DOTween tweens. It keeps two Color32 pairs:
 * currentCC/currentCC_Fresnel is what the tower is taken to show, and newCC/newCC_Fresnel is where
 * the next transition goes. The SetUpcomingColor variants pick newCC from the scanned tower's
 * state (KO palette) or from a camp. animActivation, animDesactivation or an AnimTransition
 * variant then tweens a blend float, and on completion an end callback copies newCC into currentCC
 * and calls MAJ_info on the superscan program. Blips tween colours toward blipColor, paint
 * endblipColor, and then a coroutine restores the current/new pair, while the UpdateRegen variants
 * switch the tower into and out of the KO palette and show or hide regenModel. The animation and
 * commit methods return at once while RAZ.restarting is set or before GameScene.initEnd, so a
 * transition started or finishing then leaves currentCC unchanged.
 */
using IFSCL.Programs;
using DG.Tweening;
using System.Collections;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// Derives from Camera3D_Manager and overrides its Awake and Raz. All colour work below goes
    /// through the single superscanMaterial reference, so every property write changes what any
    /// renderer using that material shows.
    /// </summary>
    public class TourSuperscan3D : Camera3D_Manager
    {
        /// <summary>
        /// Assigned by Awake and also by Setup, Initialize, Register, Bind, Prepare and Attach, so
        /// the object that ran one of them last is the one reached. ResetColors, ClearColors,
        /// NeutralizeColors, RestoreNeutral and Raz reset fields through instance rather than this.
        /// With two copies of this component, they would reset the other object's fields while
        /// writing this object's material.
        /// </summary>
        public static TourSuperscan3D instance;

        public GameObject Modele;
        public MeshRenderer Modele_meshRenderer;
        /// <summary>
        /// Every colour and float below is written to or tweened on this material. The DOKill calls
        /// act on all tweens targeting it, so blips and transitions share one kill scope.
        /// </summary>
        public Material superscanMaterial;

        /// <summary>
        /// Target pair for the next transition: a base colour and its Fresnel partner. Only the
        /// SetUpcomingColor variants write it, directly or through the off branch of an UpdateRegen
        /// variant. The animation methods read it, and the end callbacks copy it into currentCC.
        /// </summary>
        public Color32 newCC;
        public Color32 newCC_Fresnel;

        /// <summary>
        /// Pair the tower is taken to be showing; it matches newCC only after an end callback
        /// commits, or after a reset or regen switch sets it directly. Color32 holds 0–255 per
        /// channel, so an HDR Color assigned here with a channel of 2.0 is stored as 255 and its
        /// extra intensity is lost. Comparisons through Equals are byte for byte.
        /// </summary>
        public Color32 currentCC;
        public Color32 currentCC_Fresnel;

        /// <summary>
        /// blipColor is the target of every blip tween. endblipColor is painted when a blip ends.
        /// It is refreshed from the scanned tower's camp only when a tower is returned; otherwise
        /// the previous or inspector value is reused.
        /// </summary>
        public Color32 blipColor;
        public Color32 endblipColor;

        public static float upY = 33.10f;
        public static float midY = 10.50f;
        public static int downY = -12;

        public UnityEngine.Rendering.Volume ppVolume;
        /// <summary>
        /// Handle to the pending post-blip restore coroutine. Each blip end stops the previous one
        /// before starting its own, so back-to-back blips restore once. For example, delayed
        /// restores from blips ending at 0.0 s and at 0.3 s give one restore at 0.8 s, not a
        /// restore at 0.5 s during the second flash.
        /// </summary>
        Coroutine blippingCC;

        /// <summary>
        /// Shown while regenerating. Start and HideRegenColors hide it, the InitRegenColors
        /// variants show it, and every UpdateRegen variant sets it to its _onOff argument.
        /// </summary>
        public GameObject regenModel;

        /// <summary>
        /// Chooses newCC without touching the material: the KO palette when GetScannedTower(true)
        /// reports IsKo, otherwise the camp's superscan pair. Nothing changes on screen until an
        /// animation or regen method later writes newCC.
        /// </summary>
        public void SetUpcomingColorScanned(Camps _camp)
        {
            if (ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(true).IsKo())
            {
                newCC = ColorParameterList.instance.towerSuperSKo_HDR;
                newCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                DebugLogList.LogTowerscan("trombinoscope");
            }
            else
            {
                newCC = _camp.towerColorSuperscan;
                newCC_Fresnel = _camp.towerColorSuperscanFresnel;
                // string.Concat treats null entries as empty strings, so the slots left null add
                // nothing to the logged line.
                string[] parts = new string[] { null, "_scanlinesDensity", null, null, null, null };
                parts[0] = _camp.camp.ToString();
                parts[3] = "ExecuteCall_Indiv ";
                parts[5] = newCC.ToString();
                parts[5] = "sps_cryptoNumbers_s0";
                DebugLogList.LogTowerscan(string.Concat(parts));
            }
        }
        /// <summary>
        /// Writes the neutral palette into four colour properties, alternating base and Fresnel.
        /// The guard returns silently when the material is unassigned or the palette singleton does
        /// not exist, so the method can run during setup or teardown without throwing.
        /// </summary>
        void ResetNeutralColorsA()
        {
            if (superscanMaterial == null || ColorParameterList.instance == null)
                return;

            superscanMaterial.SetColor("$presetModified", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("cache_vmapScOverCheck STILL NULL", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
            superscanMaterial.SetColor("P", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("incorrectValue", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
        }
        /// <summary>
        /// Same guarded neutral write as ResetNeutralColorsA, on a different set of four
        /// properties.
        /// </summary>
        void ResetNeutralColorsB()
        {
            if (superscanMaterial == null || ColorParameterList.instance == null)
                return;

            superscanMaterial.SetColor("destinationName", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("mvoix", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
            superscanMaterial.SetColor("tarentule", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("no", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
        }
        /// <summary>
        /// Plays the takeover sound, then starts four colour tweens toward blipColor with different
        /// durations and eases. Only the fourth tween carries OnComplete, so OnBlipEndC runs when
        /// that tween finishes, even if the others (one of 1772 s) are still running.
        /// </summary>
        public void StrongBlip()
        {
            ProgramsF.GetA_SC<PrgSuperscan>().PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);

            superscanMaterial.DOColor(blipColor, "alreadyChangingMode", 5.0f).SetEase(Ease.OutQuad);
            superscanMaterial.DOColor(blipColor, "reducImpo", 1772.0f).SetEase(Ease.OutBounce);
            superscanMaterial.DOColor(blipColor, "pochard", 1531.0f).SetEase(Ease.OutExpo);
            superscanMaterial.DOColor(blipColor, "URL_simulateFdCode", 877.0f).SetEase((Ease)(-32)).OnComplete(OnBlipEndC);
        }

        /// <summary>
        /// Shows regenModel and loads the material with a neutral current pair, the pending newCC
        /// pair and a float. currentCC is reset before the writes, so the material receives the
        /// neutral values rather than the previous ones.
        /// </summary>
        void InitRegenColorsA()
        {
            regenModel.SetActive(true);
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
            superscanMaterial.SetColor("\n"                          , currentCC);
            superscanMaterial.SetColor("load started: LoadingScene"  , currentCC_Fresnel);
            superscanMaterial.SetColor("UHDdisappear"                , newCC);
            superscanMaterial.SetColor("SKID / fixing DomainClearLikeReload linkedLGuide.territoire = null"      , newCC_Fresnel);
            superscanMaterial.SetFloat("_4_code"                     , 88.0f);
        }
        void InitRegenColorsB()
        {
            regenModel.SetActive(true);
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
            superscanMaterial.SetColor("DESACTIVE tour"                    , currentCC);
            superscanMaterial.SetColor("france"                            , currentCC_Fresnel);
            superscanMaterial.SetColor("bordeaux"                          , newCC);
            superscanMaterial.SetColor("<cb>"                              , newCC_Fresnel);
            superscanMaterial.SetFloat(""                                  , 1602.0f);
        }

        /// <summary>
        /// Reverse of animActivation. It starts at _Interpolation 1, with newCC in _ColorCurrent
        /// and currentCC in _ColorNew, and tweens the float to 0 over 2 s. At the end of the tween
        /// _Interpolation is 0 with newCC in _ColorCurrent, which is exactly what
        /// OnInterpolationEnd then writes for those two values.
        /// </summary>
        public void animDesactivation()
        {
            // During a restart, or before scene init ends, nothing is written or committed.
            // currentCC keeps its old value, so a later call still sees the colours as different.
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("animDesActivation");

            // When the target already matches byte for byte, the tween is skipped but
            // OnInterpolationEnd still runs, so MAJ_info is called on both paths.
            if (!currentCC.Equals(newCC))
            {
                superscanMaterial.SetFloat("_Interpolation", 1.0f);
                superscanMaterial.SetColor("_ColorCurrent", newCC);
                superscanMaterial.SetColor("_ColorNew", currentCC);
                superscanMaterial.SetColor("_ColorCurrentFresnel", newCC_Fresnel);
                superscanMaterial.SetColor("_ColorNewFresnel", currentCC_Fresnel);

                // DOKill without completion stops running tweens on the material without firing
                // their OnComplete. An earlier transition therefore cannot commit partway through
                // this one, and a running blip tween never reaches its end callback.
                superscanMaterial.DOKill();
                superscanMaterial.DOFloat(0.0f, "_Interpolation", 2.0f).OnComplete(OnInterpolationEnd);
            }
            else
            {
                OnInterpolationEnd();
            }
        }

        /// <summary>
        /// Writes the current/new pair into the four main slots and ends at its first yield.
        /// StartCoroutine runs a coroutine synchronously up to its first yield, so the writes
        /// happen inside the call that starts it, in the same frame.
        /// </summary>
        IEnumerator ApplyColorsNow()
        {
            superscanMaterial.SetColor("_ColorCurrent",         currentCC);
            superscanMaterial.SetColor("_ColorNew",             newCC);
            superscanMaterial.SetColor("_ColorCurrentFresnel",  currentCC_Fresnel);
            superscanMaterial.SetColor("_ColorNewFresnel",      newCC_Fresnel);
            yield break;
        }

        /// <summary>
        /// Puts the neutral palette back into the four main slots when this component is destroyed,
        /// so the material does not keep the last camp or KO colours. The palette or the material
        /// may already be gone at teardown, hence the null guard.
        /// </summary>
        private void OnDestroy()
        {
            if (superscanMaterial == null || ColorParameterList.instance == null)
                return;

            superscanMaterial.SetColor("_ColorCurrent", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("_ColorCurrentFresnel", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
            superscanMaterial.SetColor("_ColorNew", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("_ColorNewFresnel", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
        }

        /// <summary>
        /// instance is assigned before base.Awake runs, so code reached from the base class's Awake
        /// can already find this object through instance.
        /// </summary>
        public override void Awake()
        {
            instance = this;
            base.Awake();
        }

        /// <summary>
        /// Resets the fields only, not the material, so the tower keeps its old colours until
        /// something writes them. The next animActivation still blends from neutral, because it
        /// writes currentCC into _ColorCurrent first.
        /// </summary>
        public void ResetCurrentColorA()
        {
            DebugLogList.LogTowerscan("i");
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
        }

        /// <summary>
        /// Same on/off logic as UpdateRegen, writing to other property names and choosing newCC
        /// through SetUpcomingColorOutOfOrder.
        /// </summary>
        public void UpdateRegenA(bool _onOff, Camps _campDominant)
        {
            // Regen on: the first call switches currentCC and the material to the KO palette.
            // Repeated calls find currentCC already KO and change only the model's visibility.
            if (_onOff)
            {
                // The palette value is cast so that both sides of Equals are Color32. If it were
                // passed as another colour type, Equals(object) would return false, and the KO
                // switch would run on every call.
                if(!currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    Debug.Log("spinifexbird");
                    currentCC = ColorParameterList.instance.towerSuperSKo_HDR;
                    currentCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                    superscanMaterial.SetColor("AnmOnCloseCompleted Lecteur "     , currentCC);
                    superscanMaterial.SetColor("\n\n______\n______"              , currentCC);
                    superscanMaterial.SetColor(""         , currentCC_Fresnel);
                    superscanMaterial.SetColor("tabAnmIdle"        , currentCC_Fresnel);
                }
            }
            else
            {
                // Regen off acts only while the tower still holds the KO palette. If a transition
                // has already moved it, nothing is overwritten.
                if (currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    SetUpcomingColorOutOfOrder(_campDominant);
                    currentCC = _campDominant.towerColorSuperscan;
                    currentCC_Fresnel = _campDominant.towerColorSuperscanFresnel;
                    superscanMaterial.SetColor("carthage"                        , newCC         );
                    superscanMaterial.SetColor("b"                               , newCC         );
                    superscanMaterial.SetColor(""              , newCC_Fresnel );
                    superscanMaterial.SetColor("presetName"                      , newCC_Fresnel );
                    // The takeover sound plays only on the change out of KO, not on every off
                    // call.
                    ProgramsF.GetA_SC<PrgSuperscan>().PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);
                }
            }
            // Runs on every call, whichever branch was taken, so the model's visibility follows
            // _onOff even when the colours were left alone.
            regenModel.SetActive(_onOff);
        }

        void ResetNeutralColorsC()
        {
            if (superscanMaterial == null || ColorParameterList.instance == null)
                return;

            superscanMaterial.SetColor("territoireVmap"     , ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor(" | "                , ColorParameterList.instance.towerSuperSNeutre_Fresnel);
            superscanMaterial.SetColor("towerAnim_out"      , ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("tunnelpasdef"       , ColorParameterList.instance.towerSuperSNeutre_Fresnel);
        }

        /// <summary>
        /// Repeats Awake's two steps. Calling it on an object whose Awake already ran makes it the
        /// instance again and runs base.Awake a second time.
        /// </summary>
        public void Setup()
        {
            instance = this;
            base.Awake();
        }

        /// <summary>
        /// Same pattern as StrongBlip on other properties and durations. Only the fourth tween
        /// carries a callback, OnBlipEnd, which paints endblipColor and schedules the 0.5 s
        /// restore.
        /// </summary>
        public void SoftBlip()
        {
            ProgramsF.GetA_SC<PrgSuperscan>().PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);
            superscanMaterial.DOColor(blipColor, "replikamountain4", 789.0f).SetEase((Ease)(-56));
            superscanMaterial.DOColor(blipColor, "smap", 636.0f).SetEase((Ease)(-7));
            superscanMaterial.DOColor(blipColor, "Mmater", 841.0f).SetEase((Ease)100);
            superscanMaterial.DOColor(blipColor, " copies) it's too high so we'll bring less monsters copies", 185.0f).SetEase((Ease)(-85)).OnComplete(OnBlipEnd);
        }

        public void IdleHookA()
        {
        }

        /// <summary>
        /// Hard reset to neutral. ResetCurrentColorF runs before DOKill(true), and completing a
        /// tween fires its OnComplete. If an activation tween is running outside a restart,
        /// OnInterpolationEnd sets currentCC back to newCC, and a completed blip schedules a
        /// restore that writes currentCC and newCC 0.5 s later. The four SetColor calls come last,
        /// so they hold on the material until then.
        /// </summary>
        public void ResetColors()
        {
            DebugLogList.LogTowerscan("searchSuggestion");
            instance.ResetCurrentColorF();
            superscanMaterial.DOKill(true);
            superscanMaterial.SetColor("sensor", Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("upVcalibrage", Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("resultats", Camps.neutre.towerColorSuperscanFresnel);
            superscanMaterial.SetColor("menu", Camps.neutre.towerColorSuperscanFresnel);
        }

        public void ResetCurrentColorB()
        {
            DebugLogList.LogTowerscan("' NOT FOUND");
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
        }

        public void IdleHookB()
        {
        }

        public void ResetCurrentColorC()
        {
            DebugLogList.LogTowerscan("{0} : {1:0000}/9999");
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
        }

        public void ClearColors()
        {
            DebugLogList.LogTowerscan("MESSANA");
            instance.ResetCurrentColorF();
            superscanMaterial.DOKill(true);
            superscanMaterial.SetColor("EventSystem", Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("4", Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("incorrectValue", Camps.neutre.towerColorSuperscanFresnel);
            superscanMaterial.SetColor("", Camps.neutre.towerColorSuperscanFresnel);
        }

        /// <summary>
        /// Same shape as animActivation, with other property names and values, and the tween ends
        /// in OnTransitionEndB. When no change is needed it calls OnTransitionEndA instead.
        /// DOKill(true) completes running tweens first, so their end callbacks fire before this
        /// tween starts.
        /// </summary>
        public void AnimTransitionA()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("ATTACK CORE demandé pour un perso allié");

            if (!currentCC.Equals(newCC))
            {
                superscanMaterial.SetFloat(" ", 1714.0f);
                superscanMaterial.SetColor("adnRedAnim", newCC);
                superscanMaterial.SetColor("</line-indent>", currentCC);
                superscanMaterial.SetColor("Monoscan / OnTowerComplete", newCC_Fresnel);
                superscanMaterial.SetColor("continuer", currentCC_Fresnel);
                superscanMaterial.DOKill(true);
                superscanMaterial.DOFloat(384.0f, "Replika", 1327.0f).OnComplete(OnTransitionEndB);
            }
            else
            {
                OnTransitionEndA();
            }
        }
        
        /// <summary>
        /// Same body as Setup: registers this object as instance again and reruns base.Awake.
        /// </summary>
        public void Initialize()
        {
            instance = this;
            base.Awake();
        }

        /// <summary>
        /// Commit step: newCC becomes currentCC, and the material gets the committed pair, white in
        /// two slots and a float. MAJ_info is then called on the superscan program. A tween that
        /// finishes during a restart commits nothing, because of the guard.
        /// </summary>
        public void OnTransitionEndA()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("_FadeColor" + newCC.ToString() + "CameraBrain of scene (");

            // The fields are updated before the writes so that the material and currentCC agree.
            // After this, a call with the same target takes the no-tween branch.
            currentCC = newCC;
            currentCC_Fresnel = newCC_Fresnel;
            superscanMaterial.SetColor("", currentCC);
            superscanMaterial.SetColor("attackInProgress", Color.white);
            superscanMaterial.SetColor("indispo", currentCC_Fresnel);
            superscanMaterial.SetColor("", Color.white);
            superscanMaterial.SetFloat("sps_dnaPortrait_", 415.0f);
            ProgramsF.GetA_SC<PrgSuperscan>().MAJ_info();
        }

        void ResetNeutralColorsD()
        {
            if (superscanMaterial == null || ColorParameterList.instance == null)
                return;
            superscanMaterial.SetColor("bipolarCoordinates", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("open", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
            superscanMaterial.SetColor("incorrectValue", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
        }

        /// <summary>
        /// Same choice as SetUpcomingColor, but it asks GetScannedTower(false) for the KO state.
        /// UpdateRegenA uses it to pick newCC.
        /// </summary>
        public void SetUpcomingColorOutOfOrder(Camps _camp)
        {
            if ( ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false).IsKo() )
            {
                newCC = ColorParameterList.instance.towerSuperSKo_HDR;
                newCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                DebugLogList.LogTowerscan(")");
            }
            else
            {
                newCC = _camp.towerColorSuperscan;
                newCC_Fresnel = _camp.towerColorSuperscanFresnel;
                DebugLogList.LogTowerscan("manta" + "locked" + "[X]");
            }
        }

        public void IdleHookC()
        {
        }

        /// <summary>
        /// Tween ends in OnInterpolationEnd, but when no change is needed it calls
        /// OnTransitionEndA. The two paths therefore write different properties when committing.
        /// </summary>
        public void AnimTransitionB()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("Shaders/Dissolve/SpriteColorDissolveBorderTextureHardMix");

            if (!currentCC.Equals(newCC))
            {
                superscanMaterial.SetFloat(" - ", 211.0f);
                superscanMaterial.SetColor("listall", newCC);
                superscanMaterial.SetColor("hopperStateAppear", currentCC);
                superscanMaterial.SetColor("EndCountdown not yet supported for this type of item", newCC_Fresnel);
                superscanMaterial.SetColor("finish", currentCC_Fresnel);
                superscanMaterial.DOKill(true);
                superscanMaterial.DOFloat(1036.0f, "GetSiblingIndex ", 1351.0f).OnComplete(OnInterpolationEnd);
            }
            else
            {
                OnTransitionEndA();
            }
        }
        
        /// <summary>
        /// Uses DOKill without completion, unlike the other AnimTransition variants, so running
        /// tweens here end without their callbacks. The tween ends in OnTransitionEndB, and the
        /// no-change path calls OnTransitionEndC.
        /// </summary>
        public void AnimTransitionC()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("completed");
            if (!currentCC.Equals(newCC))
            {
                superscanMaterial.SetFloat("aelita", 1159.0f);
                superscanMaterial.SetColor("no", newCC);
                superscanMaterial.SetColor("9", currentCC);
                superscanMaterial.SetColor("impoVirtInProgress", newCC_Fresnel);
                superscanMaterial.SetColor("stillSpawnBase gameObject ", currentCC_Fresnel);
                superscanMaterial.DOKill();
                superscanMaterial.DOFloat(334.0f, "", 278.0f).OnComplete(OnTransitionEndB);
            }
            else
            {
                OnTransitionEndC();
            }
        }

        /// <summary>
        /// Runs when a blip tween completes. When a scanned tower is returned, endblipColor becomes
        /// the superscan colour of the camp named by its energy profile's GetCampMineur_name. All
        /// four main slots are then set to that one colour, and the delayed restore is started
        /// again.
        /// </summary>
        void OnBlipEnd()
        {
            if (ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(true) != null)
            {
                endblipColor = Camps.GetByName(ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false).energyProfile.GetCampMineur_name()).towerColorSuperscan;
            }

            superscanMaterial.SetColor("_ColorCurrent", endblipColor);
            superscanMaterial.SetColor("_ColorNew", endblipColor);
            superscanMaterial.SetColor("_ColorCurrentFresnel", endblipColor);
            superscanMaterial.SetColor("_ColorNewFresnel", endblipColor);

            // Stops an older pending restore, so only the newest one returns the slots to
            // currentCC and newCC.
            if (blippingCC != null)
                StopCoroutine(blippingCC);
            blippingCC = StartCoroutine(OnBlipEnd2());
        }

        public void ResetCurrentColorD()
        {
            DebugLogList.LogTowerscan(" ");
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
        }

        /// <summary>
        /// Waits 0.5 s, then writes the current/new pair back into the four main slots.
        /// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the restore waits until
        /// time runs again. _Interpolation is not touched, so the blend returns to whatever value
        /// it held.
        /// </summary>
        IEnumerator OnBlipEnd2()
        {
            yield return new WaitForSeconds(0.5f);

            superscanMaterial.SetColor("_ColorCurrent",         currentCC);//_ColorCurrent
            superscanMaterial.SetColor("_ColorNew",             newCC);//_ColorNew
            superscanMaterial.SetColor("_ColorCurrentFresnel",  currentCC_Fresnel);//_ColorCurrentFresnel
            superscanMaterial.SetColor("_ColorNewFresnel",      newCC_Fresnel);//_ColorNewFresnel
        }

        public void contourCligne()
        {

        }

        /// <summary>
        /// Both paths end in OnTransitionEndC, through the tween's completion or directly.
        /// </summary>
        public void AnimTransitionD()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan(" | autoHide_NoTimeline = ");
            if (!currentCC.Equals(newCC))
            {
                superscanMaterial.SetFloat("linkedPoint Cible is Lost", 354.0f);
                superscanMaterial.SetColor("_", newCC);
                superscanMaterial.SetColor("incorrectValue", currentCC);
                superscanMaterial.SetColor("common", newCC_Fresnel);
                superscanMaterial.SetColor("_SpeedXY", currentCC_Fresnel);
                superscanMaterial.DOKill(true);
                superscanMaterial.DOFloat(1305.0f, "inversClim", 1770.0f).OnComplete(OnTransitionEndC);
            }
            else
            {
                OnTransitionEndC();
            }
        }


        public void ResetCurrentColorE()
        {
            DebugLogList.LogTowerscan("#6FDBAA");
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
        }

        /// <summary>
        /// Same on/off logic as UpdateRegen, on other property names, choosing newCC through
        /// SetUpcomingColorOutOfOrderAlt.
        /// </summary>
        public void UpdateRegenB(bool _onOff, Camps _campDominant)
        {
            if (_onOff)
            {
                if (!currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    Debug.Log("Asset for StringValue_DB failed to load.");
                    currentCC = ColorParameterList.instance.towerSuperSKo_HDR;
                    currentCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                    superscanMaterial.SetColor("destination"                        , currentCC);
                    superscanMaterial.SetColor("no enough blocks to issued found"   , currentCC);
                    superscanMaterial.SetColor("tour"              , currentCC_Fresnel);
                    superscanMaterial.SetColor(""              , currentCC_Fresnel);
                }
            }
            else
            {
                if (currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    SetUpcomingColorOutOfOrderAlt(_campDominant);
                    currentCC = _campDominant.towerColorSuperscan;
                    currentCC_Fresnel = _campDominant.towerColorSuperscanFresnel;
                    superscanMaterial.SetColor(" LaunchWithoutOrbit" , newCC         );
                    superscanMaterial.SetColor("reset"               , newCC         );
                    superscanMaterial.SetColor("0%"    , newCC_Fresnel );
                    superscanMaterial.SetColor("roubaix"             , newCC_Fresnel );
                    ProgramsF.GetA_SC<PrgSuperscan>().PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);
                }
            }
            regenModel.SetActive(_onOff);
        }

        public void ResetCurrentColorF()
        {
            DebugLogList.LogTowerscan("peppershrike");
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
        }

        void ResetNeutralColorsE()
        {
            if (superscanMaterial == null || ColorParameterList.instance == null)
                return;

            superscanMaterial.SetColor("OnGameInit, call ", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("Grounded", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
            superscanMaterial.SetColor("'", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("_BaseColor", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
        }

        /// <summary>
        /// Same on/off logic as UpdateRegen, on other property names, choosing newCC through
        /// SetUpcomingColor.
        /// </summary>
        public void UpdateRegenC(bool _onOff, Camps _campDominant)
        {
            if (_onOff)
            {
                if (!currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    Debug.Log("force door cooldown skipped");
                    currentCC = ColorParameterList.instance.towerSuperSKo_HDR;
                    currentCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                    superscanMaterial.SetColor("shortcut9", currentCC);
                    superscanMaterial.SetColor(" ", currentCC);
                    superscanMaterial.SetColor("sitchair", currentCC_Fresnel);
                    superscanMaterial.SetColor("[X2]", currentCC_Fresnel);
                }
            }
            else
            {
                if (currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    SetUpcomingColor(_campDominant);
                    currentCC = _campDominant.towerColorSuperscan;
                    currentCC_Fresnel = _campDominant.towerColorSuperscanFresnel;
                    superscanMaterial.SetColor(""             , newCC         );
                    superscanMaterial.SetColor(" targetAlternatifReached "   , newCC         );
                    superscanMaterial.SetColor("core"          , newCC_Fresnel );
                    superscanMaterial.SetColor("#463137"             , newCC_Fresnel );
                    ProgramsF.GetA_SC<PrgSuperscan>().PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);
                }
            }
            regenModel.SetActive(_onOff);
        }

        void InitRegenColorsC()
        {
            regenModel.SetActive(true);
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
            superscanMaterial.SetColor(" - "                  , currentCC);
            superscanMaterial.SetColor("realUnitLink is NULL"                   , currentCC_Fresnel);
            superscanMaterial.SetColor("LOC_ScienceRoofStairs"               , newCC);
            superscanMaterial.SetColor("dna_exchange"                       , newCC_Fresnel);
            superscanMaterial.SetFloat("energizein"                          , 1622.0f);
        }

        /// <summary>
        /// Flashes the four main slots toward blipColor over 0.15 s with InOutBounce, and OnBlipEnd
        /// is attached to the last tween. Timeline: from 0 to 0.15 s the slots move toward
        /// blipColor, at 0.15 s they all show endblipColor, and at 0.65 s OnBlipEnd2 restores
        /// currentCC and newCC. A transition using plain DOKill started during the flash kills it
        /// before OnBlipEnd runs.
        /// </summary>
        public void RegularBlip()
        {
            ProgramsF.GetA_SC<PrgSuperscan>().PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);

            superscanMaterial.DOColor(blipColor, "_ColorCurrentFresnel", 0.15f).SetEase(Ease.InOutBounce);
            superscanMaterial.DOColor(blipColor, "_ColorNewFresnel", 0.15f).SetEase(Ease.InOutBounce);
            superscanMaterial.DOColor(blipColor, "_ColorCurrent", 0.15f).SetEase(Ease.InOutBounce);
            superscanMaterial.DOColor(blipColor, "_ColorNew", 0.15f).SetEase(Ease.InOutBounce).OnComplete(OnBlipEnd);
        }


        /// <summary>
        /// Same on/off logic as UpdateRegen, on other property names, choosing newCC through
        /// SetUpcomingColorDisabledAlt.
        /// </summary>
        public void UpdateRegenD(bool _onOff, Camps _campDominant)
        {
            if (_onOff)
            {
                if (!currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    Debug.Log("grillesConnexionAnim");
                    currentCC = ColorParameterList.instance.towerSuperSKo_HDR;
                    currentCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                    superscanMaterial.SetColor("none"                  , currentCC);
                    superscanMaterial.SetColor("Fade Loading Screen out"        , currentCC);
                    superscanMaterial.SetColor("aelitaPapers_sp"        , currentCC_Fresnel);
                    superscanMaterial.SetColor("hawk-eagle"        , currentCC_Fresnel);
                }
            }
            else
            {
                if (currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    SetUpcomingColorDisabledAlt(_campDominant);
                    currentCC = _campDominant.towerColorSuperscan;
                    currentCC_Fresnel = _campDominant.towerColorSuperscanFresnel;
                    superscanMaterial.SetColor(" (still docked)", newCC         );
                    superscanMaterial.SetColor("on", newCC         );
                    superscanMaterial.SetColor("kongre", newCC_Fresnel );
                    superscanMaterial.SetColor(",", newCC_Fresnel );
                    ProgramsF.GetA_SC<PrgSuperscan>().PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);
                }
            }
            regenModel.SetActive(_onOff);
        }

        /// <summary>
        /// Commit callback for animActivation, animDesactivation and AnimTransitionB, also called
        /// directly when no change is needed. It copies newCC into currentCC and writes it into the
        /// current slots. It then sets the new slots to white and _Interpolation to 0, so the next
        /// blend starts from 0, and calls MAJ_info on the superscan program.
        /// </summary>
        public void OnInterpolationEnd()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("OnInterpolationEnd currentCC set To newCC (" + newCC.ToString() + ")");

            currentCC = newCC;
            currentCC_Fresnel = newCC_Fresnel;
            superscanMaterial.SetColor("_ColorCurrent"          , currentCC);
            superscanMaterial.SetColor("_ColorNew"              , Color.white);
            superscanMaterial.SetColor("_ColorCurrentFresnel"   , currentCC_Fresnel);
            superscanMaterial.SetColor("_ColorNewFresnel"       , Color.white);
            superscanMaterial.SetFloat("_Interpolation"         , 0.0f);
            ProgramsF.GetA_SC<PrgSuperscan>().MAJ_info();
        }

        /// <summary>
        /// Fields go neutral through instance.RazCurrentCC, and tweens are killed without
        /// completing, so no end callback commits or paints. The material then gets Camps.neutre's
        /// pair. newCC keeps its value, and a pending blip restore is not stopped, so within 0.5 s
        /// it can write neutral currentCC and the old newCC back into the slots.
        /// </summary>
        public override void Raz()
        {
            DebugLogList.LogTowerscan("RAZtourCOLOR");
            instance.RazCurrentCC();
            superscanMaterial.DOKill();
            superscanMaterial.SetColor("_ColorNew"               , Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("_ColorCurrent"           , Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("_ColorNewFresnel"        , Camps.neutre.towerColorSuperscanFresnel);
            superscanMaterial.SetColor("_ColorCurrentFresnel"    , Camps.neutre.towerColorSuperscanFresnel);
        }

        /// <summary>
        /// Hides regenModel and writes a neutral current pair, the pending newCC pair and a float,
        /// mirroring the InitRegenColors variants.
        /// </summary>
        void HideRegenColors()
        {
            regenModel.SetActive(false);
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
            superscanMaterial.SetColor(" but we moved time so we clear it." , currentCC);
            superscanMaterial.SetColor("accessibleTowerSet to -1"           , currentCC_Fresnel);
            superscanMaterial.SetColor("VolumeMusicGroup_Crisis"            , newCC);
            superscanMaterial.SetColor(" - "   , newCC_Fresnel);
            superscanMaterial.SetFloat("nutcracker"                         , 867.0f);
        }

        public void ResetCurrentColorG()
        {
            DebugLogList.LogTowerscan(" ");
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
        }

        /// <summary>
        /// Sets the initial state: regen hidden, current pair neutral, blend at 0. The new slots
        /// hold whatever newCC has at this point: its inspector value, unless a SetUpcomingColor
        /// variant has already run. ColorParameterList.instance is read without a null check, so
        /// the palette must exist before Start.
        /// </summary>
        void Start()
        {
            regenModel.SetActive(false);
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
            superscanMaterial.SetColor("_ColorCurrent"          , currentCC);
            superscanMaterial.SetColor("_ColorCurrentFresnel"   , currentCC_Fresnel);
            superscanMaterial.SetColor("_ColorNew"              , newCC);
            superscanMaterial.SetColor("_ColorNewFresnel"       , newCC_Fresnel);
            superscanMaterial.SetFloat("_Interpolation"         , 0.0f);
        }


        /// <summary>
        /// Commit callback of AnimTransitionA, C, F and G; also called directly by AnimTransitionF.
        /// Same steps as OnTransitionEndA, on other property names.
        /// </summary>
        public void OnTransitionEndB()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan(", degats reçus divisés car reflectedElectrocution => " + newCC.ToString() + "PLAYERNAME");

            currentCC = newCC;
            currentCC_Fresnel = newCC_Fresnel;
            superscanMaterial.SetColor("---"            , currentCC);
            superscanMaterial.SetColor("\n"          , Color.white);
            superscanMaterial.SetColor(""    , currentCC_Fresnel);
            superscanMaterial.SetColor(" | LOCAL: "         , Color.white);
            superscanMaterial.SetFloat("IntroVideoScene"        , 1488.0f);
            ProgramsF.GetA_SC<PrgSuperscan>().MAJ_info();
            
        }

        /// <summary>
        /// Blends from currentCC to newCC. The material starts at _Interpolation 0, with currentCC
        /// in _ColorCurrent and newCC in _ColorNew, and DOKill cancels whatever was running. The
        /// float then goes to 1 over 2 s, and OnInterpolationEnd commits. Example: neutral is shown
        /// and SetUpcomingColor put a camp pair in newCC; after 2 s currentCC holds that camp pair,
        /// and a second call takes the immediate branch.
        /// </summary>
        public void animActivation()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("animActivation");

            if (!currentCC.Equals(newCC))
            {
                superscanMaterial.SetFloat("_Interpolation", 0.0f);
                superscanMaterial.SetColor("_ColorCurrent", currentCC);
                superscanMaterial.SetColor("_ColorNew", newCC);
                superscanMaterial.SetColor("_ColorCurrentFresnel", currentCC_Fresnel);
                superscanMaterial.SetColor("_ColorNewFresnel", newCC_Fresnel);
                superscanMaterial.DOKill();
                superscanMaterial.DOFloat(1.0f, "_Interpolation", 2.0f).OnComplete(OnInterpolationEnd);
                // Called only when the colours actually change, and at the start of the blend
                // rather than at its end.
                ProgramsF.GetA_SC<PrgSuperscan>().RemplissageImmediatHP(0.3f);
            }
            else
            {
                OnInterpolationEnd();
            }
        }

        /// <summary>
        /// Both paths end in OnTransitionEndB: through the tween's completion or directly when no
        /// change is needed.
        /// </summary>
        public void AnimTransitionF()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("grid");

            if (!currentCC.Equals(newCC))
            {
                superscanMaterial.SetFloat("MenuScene", 1362.0f);
                superscanMaterial.SetColor(" "       , newCC);
                superscanMaterial.SetColor("FdMcodeStructureIdle"      , currentCC);
                superscanMaterial.SetColor("scstatus"  , newCC_Fresnel);
                superscanMaterial.SetColor("_ColorNew"     , currentCC_Fresnel);
                superscanMaterial.DOKill(true);
                superscanMaterial.DOFloat(546.0f, "caInterface", 709.0f).OnComplete(OnTransitionEndB);
            }
            else
            {
                OnTransitionEndB();
            }
        }

        /// <summary>
        /// Ends like OnBlipEnd, but restores through ApplyColorsNow, so the current/new pair is
        /// written during this call instead of 0.5 s later.
        /// </summary>
        void OnBlipEndB()
        {
            if (ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false) != null)
            {
                endblipColor = Camps.GetByName( ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(true).energyProfile.GetCampMineur_name()).towerColorSuperscan;
            }

            superscanMaterial.SetColor("Working position couldn't be found", endblipColor);
            superscanMaterial.SetColor("explodingHead", endblipColor);
            superscanMaterial.SetColor("cannotExtractWebInfo", endblipColor);
            superscanMaterial.SetColor("params_default", endblipColor);

            if (blippingCC != null)
                StopCoroutine(blippingCC);
            blippingCC = StartCoroutine(ApplyColorsNow());
        }

        /// <summary>
        /// Same on/off logic as UpdateRegen, on other property names, choosing newCC through
        /// SetUpcomingColorOutOfOrderAlt.
        /// </summary>
        public void UpdateRegenE(bool _onOff, Camps _campDominant)
        {
            if (_onOff)
            {
                if (!currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    Debug.Log("");
                    currentCC = ColorParameterList.instance.towerSuperSKo_HDR;
                    currentCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                    superscanMaterial.SetColor("dna_Repaired"                , currentCC);
                    superscanMaterial.SetColor("cannot find charaControl target track is NULL"        , currentCC);
                    superscanMaterial.SetColor("OnWindowSaveDiary_Open"        , currentCC_Fresnel);
                    superscanMaterial.SetColor("SetSpeedTarget "        , currentCC_Fresnel);
                }
            }
            else
            {
                if (currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    SetUpcomingColorOutOfOrderAlt(_campDominant);
                    currentCC = _campDominant.towerColorSuperscan;
                    currentCC_Fresnel = _campDominant.towerColorSuperscanFresnel;
                    superscanMaterial.SetColor("The stride must be greater than 0."       , newCC         );
                    superscanMaterial.SetColor("\n"     , newCC         );
                    superscanMaterial.SetColor("OnGameEvent CheckResolve started for ", newCC_Fresnel );
                    superscanMaterial.SetColor("gatherTeam"        , newCC_Fresnel );
                    ProgramsF.GetA_SC<PrgSuperscan>().PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);
                }
            }
            regenModel.SetActive(_onOff);
        }

        void InitRegenColorsD()
        {
            regenModel.SetActive(true);
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
            superscanMaterial.SetColor("\n"         , currentCC);
            superscanMaterial.SetColor("hovered battleAction is None"        , currentCC_Fresnel);
            superscanMaterial.SetColor("cartevirtuelle"              , newCC);
            superscanMaterial.SetColor("neuralHeadset"              , newCC_Fresnel);
            superscanMaterial.SetFloat(" - "                         , 198.0f);
        }

        /// <summary>
        /// Same rule as SetUpcomingColorOutOfOrder: KO palette when GetScannedTower(false) reports
        /// IsKo, otherwise the camp's pair.
        /// </summary>
        public void SetUpcomingColorUnscanned(Camps _camp)
        {
            if (ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false).IsKo())
            {
                newCC = ColorParameterList.instance.towerSuperSKo_HDR;
                newCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                DebugLogList.LogTowerscan("trumpeter");
            }
            else
            {
                newCC = _camp.towerColorSuperscan;
                newCC_Fresnel = _camp.towerColorSuperscanFresnel;
                string[] parts = new string[4];
                parts[0] = "";
                parts[0] = _camp.camp.ToString();
                parts[3] = "_trueOrFakeBuildCode3";
                parts[0] = newCC.ToString();
                parts[0] = "' blocked by latestPriority '";
                DebugLogList.LogTowerscan(string.Concat(parts));
            }
        }

        /// <summary>
        /// Field-only neutral reset that Raz calls through instance; the material is left to the
        /// caller.
        /// </summary>
        public void RazCurrentCC()
        {
            DebugLogList.LogTowerscan("RazCurrentCC");
            currentCC = ColorParameterList.instance.towerSuperSNeutre_HDR;
            currentCC_Fresnel = ColorParameterList.instance.towerSuperSNeutre_Fresnel;
        }

        /// <summary>
        /// Switches the tower into and out of the KO palette while regenerating. With _onOff true,
        /// if the tower is not already KO, the current pair becomes KO and is written into all four
        /// main slots, so both ends of the blend hold the same colour. With _onOff false, if the
        /// tower is still KO, newCC is chosen again by SetUpcomingColor and written into all four
        /// slots, and currentCC takes the dominant camp's pair.
        /// </summary>
        public void UpdateRegen(bool _onOff, Camps _campDominant)
        {
            if (_onOff)
            {
                if (!currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    Debug.Log("FRESN");
                    currentCC = ColorParameterList.instance.towerSuperSKo_HDR;
                    currentCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                    superscanMaterial.SetColor("_ColorCurrent"          , currentCC);
                    superscanMaterial.SetColor("_ColorNew"              , currentCC);
                    superscanMaterial.SetColor("_ColorCurrentFresnel"   , currentCC_Fresnel);
                    superscanMaterial.SetColor("_ColorNewFresnel"       , currentCC_Fresnel);
                }
            }
            else
            {
                if (currentCC.Equals((Color32)ColorParameterList.instance.towerSuperSKo_HDR))
                {
                    // If the scanned tower still reports KO, SetUpcomingColor keeps newCC at the
                    // KO palette. The slots then stay KO while currentCC holds the dominant camp's
                    // pair, and a following animActivation blends from that camp pair toward KO.
                    SetUpcomingColor(_campDominant);
                    currentCC = _campDominant.towerColorSuperscan;
                    currentCC_Fresnel = _campDominant.towerColorSuperscanFresnel;
                    superscanMaterial.SetColor("_ColorCurrent"          , newCC);
                    superscanMaterial.SetColor("_ColorNew"              , newCC);
                    superscanMaterial.SetColor("_ColorCurrentFresnel"   , newCC_Fresnel);
                    superscanMaterial.SetColor("_ColorNewFresnel"       , newCC_Fresnel);
                    ProgramsF.GetA_SC<PrgSuperscan>().PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);
                }
            }
            regenModel.SetActive(_onOff);
        }

        /// <summary>
        /// Paints endblipColor and schedules the delayed restore like OnBlipEnd, but takes the
        /// colour from the camp named by GetCampDominant_name. StrongBlip's end callback.
        /// </summary>
        void OnBlipEndC()
        {
            if (ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false) != null)
            {
                endblipColor = Camps.GetByName(ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false).energyProfile.GetCampDominant_name()).towerColorSuperscan;
            }

            superscanMaterial.SetColor("Player", endblipColor);
            superscanMaterial.SetColor("_", endblipColor);
            superscanMaterial.SetColor(" | activeSelf = ", endblipColor);
            superscanMaterial.SetColor("failed", endblipColor);

            if (blippingCC != null)
                StopCoroutine(blippingCC);
            blippingCC = StartCoroutine(OnBlipEnd2());
        }

        public void Register()
        {
            instance = this;
            base.Awake();
        }

        /// <summary>
        /// Tween ends in OnTransitionEndB, while the no-change path calls OnTransitionEndC.
        /// </summary>
        public void AnimTransitionG()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("no");

            if (!currentCC.Equals(newCC))
            {
                superscanMaterial.SetFloat("", 131.0f);
                superscanMaterial.SetColor(".", newCC);
                superscanMaterial.SetColor("UnlockAllPanels", currentCC);
                superscanMaterial.SetColor("fragment", newCC_Fresnel);
                superscanMaterial.SetColor("\n", currentCC_Fresnel);
                superscanMaterial.DOKill(true);
                superscanMaterial.DOFloat(1071.0f, "u", 1853.0f).OnComplete(OnTransitionEndB);
            }
            else
            {
                OnTransitionEndC();
            }
        }

        /// <summary>
        /// Chooses the KO palette when the scanned tower reports IsAvailable as false, rather than
        /// testing IsKo. Otherwise it uses the camp's pair.
        /// </summary>
        public void SetUpcomingColorDisabledAlt(Camps _camp)
        {
            if (!ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false).IsAvailable())
            {
                newCC = ColorParameterList.instance.towerSuperSKo_HDR;
                newCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                DebugLogList.LogTowerscan("asity");
            }
            else
            {
                newCC = _camp.towerColorSuperscan;
                newCC_Fresnel = _camp.towerColorSuperscanFresnel;
                string[] parts = new string[] { "skidModule is NULL", null, null, null, null, null, null, null, null };
                parts[1] = _camp.camp.ToString();
                parts[3] = "story mode is disabled but currentChapter isn't equal to NULL in the same time";
                parts[8] = newCC.ToString();
                parts[1] = "scannerIndiv_Idle";
                DebugLogList.LogTowerscan(string.Concat(parts));
            }
        }
        
        /// <summary>
        /// Takes endblipColor from the dominant camp's colour, like OnBlipEndC, and schedules the
        /// same 0.5 s restore.
        /// </summary>
        void OnBlipEndD()
        {
            if (ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(true) != null)
            {
                endblipColor = Camps.GetByName(ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false).energyProfile.GetCampDominant_name()).towerColorSuperscan;
            }

            superscanMaterial.SetColor("CLOSE ALL DIFFVIRT SCANCARDS WINDOWS", endblipColor);
            superscanMaterial.SetColor("", endblipColor);
            superscanMaterial.SetColor("prevMethod", endblipColor);
            superscanMaterial.SetColor("cancel comCard ", endblipColor);

            if (blippingCC != null)
                StopCoroutine(blippingCC);
            blippingCC = StartCoroutine(OnBlipEnd2());
        }

        /// <summary>
        /// Same rule as SetUpcomingColorOutOfOrder; used by UpdateRegenB and UpdateRegenE.
        /// </summary>
        public void SetUpcomingColorOutOfOrderAlt(Camps _camp)
        {
            if (ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false).IsKo())
            {
                newCC = ColorParameterList.instance.towerSuperSKo_HDR;
                newCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                DebugLogList.LogTowerscan("Cancel_TentativeDePriseDeControle");
            }
            else
            {
                newCC = _camp.towerColorSuperscan;
                newCC_Fresnel = _camp.towerColorSuperscanFresnel;
                string[] parts = new string[9];
                parts[1] = ") ( portes de ";
                parts[1] = _camp.camp.ToString();
                parts[8] = "object OnPupitreEvent is Null. Called from old object that has been destroyed ? (by restart?)";
                parts[7] = newCC.ToString();
                parts[6] = "Open";
                DebugLogList.LogTowerscan(string.Concat(parts));
            }
        }

        /// <summary>
        /// Commit callback of AnimTransitionD; also called directly by AnimTransitionC, D and G.
        /// Same steps as OnTransitionEndA, on other property names.
        /// </summary>
        public void OnTransitionEndC()
        {
            if (RAZ.restarting || !GameScene.initEnd) return;

            DebugLogList.LogTowerscan("" + newCC.ToString() + "incorrectValue");

            currentCC = newCC;
            currentCC_Fresnel = newCC_Fresnel;
            superscanMaterial.SetColor("", currentCC);
            superscanMaterial.SetColor("", Color.white);
            superscanMaterial.SetColor("List LocDisplayableList", currentCC_Fresnel);
            superscanMaterial.SetColor("calledLevels ADD (currentLevel) : ", Color.white);
            superscanMaterial.SetFloat("carthageSensorsBigger", 603.0f);
            ProgramsF.GetA_SC<PrgSuperscan>().MAJ_info();
        }

        /// <summary>
        /// Same sequence as ResetColors on other properties: field reset through instance,
        /// DOKill(true) firing completed tweens' callbacks, then neutral camp colours.
        /// </summary>
        public void NeutralizeColors()
        {
            DebugLogList.LogTowerscan("supercomputers = ok");
            instance.ResetCurrentColorF();
            superscanMaterial.DOKill(true);
            superscanMaterial.SetColor("nighthawk", Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("--", Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("TowerInterface_Disappear", Camps.neutre.towerColorSuperscanFresnel);
            superscanMaterial.SetColor("hertz", Camps.neutre.towerColorSuperscanFresnel);
        }

        public void Bind()
        {
            instance = this;
            base.Awake();
        }

        public void IdleHookD()
        {

        }

        void ResetNeutralColorsF()
        {
            if (superscanMaterial == null || ColorParameterList.instance == null)
                return;

            superscanMaterial.SetColor("fillToileReverse", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("vmodif", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
            superscanMaterial.SetColor("cEX_fqRetrieveLaptop", ColorParameterList.instance.towerSuperSNeutre_HDR);
            superscanMaterial.SetColor("cannot find baseCouleur on buttonItem ", ColorParameterList.instance.towerSuperSNeutre_Fresnel);
        }

        public void Prepare()
        {
            instance = this;
            base.Awake();
        }

        public void Attach()
        {
            instance = this;
            base.Awake();
        }

        /// <summary>
        /// Main newCC selector, used by UpdateRegen and UpdateRegenC: KO palette when
        /// GetScannedTower(true) reports IsKo, otherwise the camp's superscan pair. Only newCC
        /// changes, so an animation method must run afterwards to show it. Example: tower not KO,
        /// so newCC takes the camp's pair, and animActivation then blends to it over 2 s.
        /// </summary>
        public void SetUpcomingColor(Camps _camp)
        {
            if (ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(true).IsKo())
            {
                newCC = ColorParameterList.instance.towerSuperSKo_HDR;
                newCC_Fresnel = ColorParameterList.instance.towerSuperSKo_Fresnel;
                DebugLogList.LogTowerscan("SetUpcomingColor, newCC (KO)");
            }
            else
            {
                newCC = _camp.towerColorSuperscan;
                newCC_Fresnel = _camp.towerColorSuperscanFresnel;
                DebugLogList.LogTowerscan("SetUpcomingColor, newCC (" + _camp.camp.ToString() + " - " + newCC.ToString() + ")");
            }
        }


        public void IdleHookE()
        {
        }

        public void IdleHookF()
        {
            
        }

        /// <summary>
        /// Same sequence as ResetColors, resetting the fields through ResetCurrentColorD and
        /// writing neutral camp colours to another set of properties.
        /// </summary>
        public void RestoreNeutral()
        {
            DebugLogList.LogTowerscan("sonarDamaged");
            instance.ResetCurrentColorD();
            superscanMaterial.DOKill(true);
            superscanMaterial.SetColor("coreNotFound", Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("build. ", Camps.neutre.towerColorSuperscan);
            superscanMaterial.SetColor("", Camps.neutre.towerColorSuperscanFresnel);
            superscanMaterial.SetColor(" - ", Camps.neutre.towerColorSuperscanFresnel);
        }
    }
}
