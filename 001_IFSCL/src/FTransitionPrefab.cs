/*
 * Drives the transition window's panel: the sea level text, the tabs, the scan card, the 3D
 * warrior preview, the DNA analysis display and the memory button. It works through animator
 * states, active flags and calls on shared singletons. OnInit stores the PrgTransition in
 * linkedAction and takes the map camera from AbstractWorldStage. Later methods read linkedAction
 * for the displayed sector, the selected warrior and the DNA mode, and send messages and sounds
 * through it. SetUpperTabTypeGraph selects a tab and resets the warrior-only widgets, while
 * SetupTabContent fills sector and virtualization tabs and SetupLwTabContent fills a warrior's
 * tab, both resetting the trans scan card. Memory selection lives in baseAnim's memorySelected
 * bool and Memory layer; SelectMemory and HideMemory toggle it, and OnMemoryBtnClick opens the
 * memory program after half a second.
 */
using System.Collections;

using DG.Tweening;

using IFSCL;

using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using static IFSCL.Programs.PrgTransition;

namespace IFSCL
{
    public class FTransitionPrefab : FContentPrefab
    {
        /// <summary>
        /// Holds the shared panel elements this class drives (blob, purple charge, particle
        /// squares, health issue, pulse, solo audio source). Start and the setup methods
        /// dereference it without a null check, so it has to be assigned before they run.
        /// </summary>
        public StayContent stayContent = null;

        /// <summary>
        /// Each animator is driven by state name in Play or CrossFade calls, and baseAnim also by a
        /// memorySelected bool and a layer named Memory. Renaming a state or that layer in a
        /// controller breaks the matching call here.
        /// </summary>
        public Animator
            baseAnim,
            casetextevirt,
            casetextebas,
            adnMix,
            icperso,
            pouls,
            cbvert,
            icvert,
            barrecharggauche,
            aiguilles;
            
        public GameObject anomalie;
        public VirtFond virtFond;
        public GameObject virtLocker;
        public TransitionFrontiere transitionFrontier;
        public GameObject analysisDoneLight;
        public TextMeshProUGUI seaLevelTXT; //Niveau de la mer numérisé
        public TableauTransJauges tableauxJauges;
        public TableauxBleus tableauxBleus;
        public GameObject surlum;
        public RawImage
            rawFusion,
            rawConfusion,
            rawEchange,
            rawLyokoMap,
            rawTransLg;

        /// <summary>
        /// Hidden from the inspector because OnInit takes it from AbstractWorldStage.
        /// SetupTabContent activates it and SetupLwTabContent deactivates it, so only non-warrior
        /// tabs show the map render.
        /// </summary>
        [HideInInspector]
        public GameObject camera_LyokoMap;
        public Countdown CRB;

        public AnalysisEnsemble analysisEnsemble;
        public GameObject analysisEnsembleObj;
        public GameObject buttonDna;

        /// <summary>
        /// Set by OnInit; nearly every method reads it for the window's open state, the selected
        /// warrior, the DNA mode, messages and sounds.
        /// </summary>
        public PrgTransition linkedAction;

        public GameObject
            memoryBtn,
            memoryAnmObject;
        public UpperTabManager upperTabManager;

        public void OnDisplaySector(Territoire sectorDisplayed, Territoire t)
        {
            // The && short-circuits, so t is read only when a sector is displayed. With no sector,
            // or with a territory not created, the panel shows "---" and fades the sector camera
            // out.
            if (sectorDisplayed!=null && t.IsCreated())
            {
                // Carthage adds Territoire.carthageAdditionalSeaValue before the sign flip. Other
                // sectors are only negated: a digital sea level of -40 displays "40", and for
                // Carthage with an additional value a it displays 40 - a.
                if (sectorDisplayed == VarG.carthage)
                {
                    seaLevelTXT.text = ((t.GetDigitalSeaLevel(false) + Territoire.carthageAdditionalSeaValue)* -1).ToString();
                }
                else
                {
                    seaLevelTXT.text = (t.GetDigitalSeaLevel(false) * -1).ToString();
                }
                // A displayed sector fades the sector camera in and completes the frontier grid.
                // The else branch fades it out and resets the grid, so the two states never mix.
                virtFond.FadeInSectorCam();
                transitionFrontier.carreauxSept.Complete(false);
            }
            else
            {
                seaLevelTXT.text = "---";
                virtFond.FadeOutSectorCam();
                transitionFrontier.carreauxSept.Raz(false);
            }

            // The sectors tab is refreshed here whichever tab is selected, passing the sector even
            // when it is null, so its content follows the latest display call.
            SetupTabContent(upperTabManager.GetTabByType(UpperTabType.sectors, "", false), sectorDisplayed);
        }
        public void SetForceTransTabOpen(UpperTab _tc)
        {
            Debug.Log("SetForceTransTabOpen to " + _tc);
            upperTabManager.tabOnOpening = _tc;
        }
        public void UpdateCases_TXT()
        {
            // Skips the text refresh while the window is closed; callers can call it at any time.
            if (!linkedAction.IsOpen(false))
            {
                return; 
            }
            virtFond.UpdateTXT(linkedAction.sectorDisplayed, upperTabManager.GetSelectedTabType());
        }
        public UpperTab GetTransTab_ForLW(LyokoGuerrier LG, bool withMessage = true)
        {
            // A tab is matched by comparing its label text with the warrior's translated name, so
            // a label that differs from nomTraduit returns null. While any scan is running no tab
            // is returned, and the grey "unavailable" message is printed only when withMessage is
            // true.
            if (!PrgTransition.scanInProgress)
            {
                foreach (UpperTab tc in upperTabManager.tabs)
                {
                    if (tc.tabTXT.text == LG.nomTraduit)
                    {
                        return tc;
                    }
                }
            }
            else
            {
                if(withMessage)
                    linkedAction.AffMultiple(MSG.GetWord("scanIndispo") + "- " + MSG.GetWord("autreScan"), MSGcolor.grey);
            }
            return null;
        }
        public void DisplayRevirtTab(bool onOff)
        {
            // The frontier revirtualization tab and the virtualization tab are always set to
            // opposite states, so exactly one of them is active after this call.
            upperTabManager.GetTabByType(UpperTabType.frontrevirt, "", false).gameObject.SetActive(onOff);
            upperTabManager.GetTabByType(UpperTabType.virt, "", false).gameObject.SetActive(!onOff);
        }
        public void SetupTabContent(UpperTab _tt, Territoire _sectorDisplayed)
        {
            // Warrior tabs are filled by SetupLwTabContent, so they return here before any reset
            // touches the panel.
            if (_tt.tabType == UpperTabType.lyokowarrior)
                return;

            // Resets the panel to its non-warrior baseline: hides the 3D warrior render and the
            // DNA button, turns DNA off and restarts the gauges before the per-tab branches below.
            rawTransLg.enabled = false;
            buttonDna.SetActive(false);
            casetextebas.enabled = true;
            adnMix.Play("adnOff");
            tableauxJauges.Restart();
            icperso.Play("icPersoAnimOff");
            stayContent.OnSetUpperTabType(_tt.tabType);
            TransLg3D.Instance.StartRotationNoRewind();

            camera_LyokoMap.SetActive(true);
            // The trans scan card (index 0) is cleared before any branch loads a warrior into it,
            // so a tab with no warrior leaves it empty.
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).Raz_FromRestart();

            cbvert.CrossFade("cbVertanim", 0.1f);
            
            casetextevirt.gameObject.SetActive(true);
            aiguilles.Play("aiguillesOn", -1, 0f);
            barrecharggauche.CrossFade("ChargeGaucheTransApparition", 0.2f);
            // Ties the grid sound to the window's audio source; UpdateFor then lays out the
            // background for this tab and sector.
            virtFond.carreauxSept.relatedAudioSource=linkedAction.audioSourceFenetre;
            virtFond.UpdateFor(_tt.tabType, _sectorDisplayed);

            // On the sectors tab the 3D miniature is shown only when a sector is displayed. Every
            // other tab hides it.
            if (_tt.tabType == UpperTabType.sectors)
            {
                if (_sectorDisplayed == null)
                {
                    SectorMiniature3D.Instance.Hide(false);
                }
                else
                {
                    SectorMiniature3D.Instance.Show(false);
                }
                UpdateCases_TXT();
            }
            else
            {
                SectorMiniature3D.Instance.Hide(false);
            }

            // Loads the last entry of VarG.revirtliste, looked up by its ToString name. For a list
            // [a, b], b is shown as already scanned. An empty list loads null and shows the blue
            // not-filled card.
            if (_tt.tabType == UpperTabType.frontrevirt)
            {
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).Raz_FromRestart();
                string wd = "";
                if (VarG.revirtliste.Count > 0)
                {
                    wd = VarG.revirtliste[VarG.revirtliste.Count - 1].ToString();
                }

                if (wd != "")
                {
                    PrgCarteScann.GetSpecific(CarteScannType.trans, 0).ChargeVirt(LyokoGuerrier.GetByName(wd));
                    PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffAlreadyScanned();
                }
                else
                {
                    PrgCarteScann.GetSpecific(CarteScannType.trans, 0).ChargeVirt(null);
                    PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffNotFilledBlue();
                }
            }

            // Walks every scanner that holds a character and keeps overwriting wd, so the last
            // scanner in Scanner.liste whose warrior is in devirtualization wins. If none is, the
            // card stays as reset above.
            if (_tt.tabType == UpperTabType.devirt)
            {
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).Raz_FromRestart();
                string wd = "";
                foreach (Scanner walist in Scanner.liste)
                {
                    if (walist.id_int != CharacterBase.none)
                    {
                        LyokoGuerrier LG = LyokoGuerrier.GetByCharacter(walist.id_int);
                        if (LG.IsInDevirt())
                        {
                            wd = LG.character.ToString();
                        }
                    }
                }
                if (wd != "")
                {
                    PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffNotFilledBlue(LyokoGuerrier.GetByName(wd));
                }
            }

            // Runs after every tab branch so the camera cases reflect the final tab setup.
            virtFond.UpdateCamCases_LG();
        }
        public void SetUpperTabTypeGraph(UpperTab _tc, CharacterBase olderNom, CharacterBase _LgChosenName, LyokoGuerrier _LG = null)
        {
            // Selection and case refresh come first, so UpdateCases_TXT and the tab cases see the
            // new tab before the animators change.
            upperTabManager.SelectUpperTab(_tc);
            UpdateCases_TXT();
            upperTabManager.UpdateCases();

            // The diffvirt tab stops the gauges and reduces to the chrono layout. Otherwise a
            // frontier warrior gets the frontier layout and every other case, including no
            // warrior, returns to transIdle.
            if (_tc.tabType == UpperTabType.diffvirt)
            {
                tableauxJauges.Stop();
                baseAnim.CrossFade("transReduceChrono", 0.7f);
            }
            else
            {
                if (_LG != null)
                {
                    if (_LG.IsFront())
                    {
                        linkedAction.KillDna();
                        Debug.Log("<color=cyan>----------transReduceFrontiere------------</color>");
                        baseAnim.CrossFade("transReduceFrontiere", 0.7f);
                        // An erasing frontier warrior shows the red anomaly icon, plays the
                        // charges and resets the grid. A non-erasing one shows the green plus and
                        // replays the complete charges and grid only when the chosen warrior
                        // changed, so reselecting the same warrior does not restart them.
                        if (_LG.frontiereProfil.IsErasing())
                        {
                            transitionFrontier.chargesV.Play("frontiereCharges");
                            transitionFrontier.carreauxSept.Raz(false);
                            anomalie.GetComponent<Image>().sprite = GameSceneData.instance.iconRedAnomaly;
                        }
                        else
                        {
                            anomalie.GetComponent<Image>().sprite = GameSceneData.instance.iconGreenPlus;
                            if (olderNom != _LgChosenName)
                            {
                                transitionFrontier.chargesV.CrossFade("frontiereChargesComplete", 0.5f);
                                transitionFrontier.carreauxSept.Complete(false);
                            }
                        }
                    }
                    else
                    {
                        baseAnim.CrossFade("transIdle", 0.8f);
                    }
                }
                else
                {
                    baseAnim.CrossFade("transIdle", 0.8f);
                }
            }

            // From here the warrior-only widgets are hidden whatever the tab. SetupLwTabContent
            // turns the ones it needs back on.
            pouls.gameObject.SetActive(false);
            icvert.gameObject.SetActive(false);
            // The health warning is hidden only when no warrior is passed, so a warrior's warning
            // set elsewhere is left as it is.
            if (_LG == null)
            {
                stayContent.HideHealthIssue(false);
            }
            tableauxJauges.gameObject.SetActive(false);
            tableauxBleus.gameObject.SetActive(false);
            stayContent.OnSetUpperTabType(_tc.tabType);
            casetextevirt.gameObject.SetActive(false);

            aiguilles.Play("aiguillesOff", -1, 0f);
            anomalie.SetActive(false);
            // 1.5 is the speed for this state. SetupLwTabContent raises it to 2, then to 3 for
            // non-transfer warriors.
            casetextebas.speed = 1.5f;
            casetextevirt.speed = 1.5f;
            stayContent.UpdateScanographesGauges();
            virtFond.UpdateCamCasesVisibility(_tc.tabType);
        }
        public void OnScanographe_Change()
        {
            // Does nothing while the window is closed. Otherwise it refreshes the camera cases and
            // scanner gauges after a scanner changes.
            if (!logicAction.IsOpen(false))
            {
                return;
            }
            virtFond.UpdateCamCases_LG();
            stayContent.UpdateScanographesGauges();
        }
        public void SetupLwTabContent(LyokoGuerrier LG, CharacterBase NomLG_choisi, CharacterBase olderNom, bool boutonouauto)
        {
            // Clears the scan card, hides the map camera, the separated sector and the background,
            // and shows the blue tables before the warrior is checked, so a null warrior still
            // leaves a cleared panel.
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).Raz_FromRestart();
            camera_LyokoMap.SetActive(false);
            SectorMiniature3D.Instance.separatedSector.SetActive(false);


            virtFond.gameObject.SetActive(false);
            tableauxBleus.gameObject.SetActive(true);
            // A normalized time of 1 jumps to the end of the deactivation state, showing its final
            // pose without playing it.
            tableauxBleus.GetComponent<Animator>().Play("desactivTableauBleu", -1, 1);


            // With no warrior the DNA display, the 3D model and the warrior widgets are hidden and
            // the method returns before touching any warrior data.
            if (LG == null)
            {
                Debug.Log("isNotLG");
                linkedAction.DesaffAdn(null);
                TransLg3D.Instance.Hide();
                HideLW();
                PrgCarteScann.GetSpecific(CarteScannType.trans,0).Raz_FromRestart();
                return;
            }
            Debug.Log("SetupLwTabContent " + LG.nomTraduit);
            casetextebas.enabled = true;
            aiguilles.Play("aiguillesOn", -1, 0f);
            icvert.gameObject.SetActive(true);

            // The analysis light is shown only for analyzed warriors. It pulses while DNA is in
            // exchange or being repaired and is idle otherwise.
            if (LG.dnaProtocols.analyzed)
            {
                analysisDoneLight.SetActive(true);
                if(LG.dnaProtocols.GetState() == DnaModes.exchange|| LG.dnaProtocols.isRepairing)
                {
                    analysisDoneLight.GetComponent<Animator>().Play("analysisLight_progress");
                }
                else
                {
                    analysisDoneLight.GetComponent<Animator>().Play("analysisLight_idle");
                }
            }
            else
            {
                analysisDoneLight.SetActive(false);
            }

            stayContent.OnSetupNoNull_LwTabContent();

            pouls.gameObject.SetActive(true);
            stayContent.UpdatePouls(LG.revirtStatus, LG.character.ToString());
            casetextevirt.gameObject.SetActive(true);

            casetextebas.speed = 2;
            casetextevirt.speed = 2;
            // Swaps the 3D model to this warrior's character and costume before Display is called
            // inside the try below.
            TransLg3D.Instance.lg3dSwap.SetCharacterModel(LG.character, LG.GetLyokoCostumeType(), null, null);
            Debug.Log("STEP DIFFERENT FROM 5/6/7/8 (PART2)");
            // Any exception in the rest of the setup is shown as critical info and logged instead
            // of being thrown. The panel is then left as far as it got.
            try
            {
                // Colour priority: an open DNA problem or an erasing frontier comes first (purple
                // for bugEarthCode, red otherwise), then yellow for exchange, else green. The
                // particle squares take the matching pair.
                if (LG.dnaProtocols.StillDnaProblem() || (LG.IsFront() && LG.frontiereProfil.IsErasing()))
                {
                    if (LG.dnaProtocols.GetState() == DnaModes.bugEarthCode)
                    {
                        adnMix.Play("adnPurpleAnim");
                        stayContent.SetParticleSquareColor(stayContent.carrePurple, stayContent.carrePurpleD);
                    }
                    else
                    {
                        adnMix.Play("adnRedAnim");
                        stayContent.SetParticleSquareColor(stayContent.carreRed, stayContent.carreRedD);
                    }
                }
                else if (LG.dnaProtocols.GetState() == DnaModes.exchange)
                {
                    adnMix.Play("adnYellowAnim");
                    stayContent.SetParticleSquareColor(stayContent.carreJaune, stayContent.carreJauneD);
                }
                else
                {
                    adnMix.Play("adnGreenAnim");
                    stayContent.SetParticleSquareColor(stayContent.carreGreen, stayContent.carreGreenD);
                }
                


                // The health issue is shown only when both the health scan and destabilized health
                // hold; otherwise it is hidden.
                if (LG.IsHealthScan() && LG.dnaProtocols.destabilizedHealth)
                {
                    stayContent.DisplayHealthIssue();
                }
                else
                {
                    stayContent.HideHealthIssue(false);
                }

                linkedAction.MajEffacement(NomLG_choisi);
                PrgCarteScann.GetSpecific(CarteScannType.trans,0).ChargeVirt(LG);

                TransLg3D.Instance.Display(LG);
                rawTransLg.enabled = true;
                // A transferring warrior gets no DNA display and no DNA button, the purple bar
                // restarted from 0, the reverse left charge and a blue not-filled card. The
                // selection message is printed only when boutonouauto is true.
                if (LG.IsTransf())
                {
                    linkedAction.DesaffAdn(LG);
                    buttonDna.SetActive(false);
                    Debug.Log(LG.nomTraduit + " isTransf");
                    TransLg3D.Instance.animator.Play("TransLG_transf", -1, 0);
                    TransLg3D.Instance.StartRotationNoRewind();

                    icperso.Play("icPersoAnimOff");
                    cbvert.Play("cbVertanimOff");

                    stayContent.DisableParticleSquareColor();

                    stayContent.blob.Play("animBlobApparition");
                    stayContent.chargePurple.Play("purpleBarAnim", -1, 0f);
                    barrecharggauche.CrossFade("ChargeGaucheTransApparitionReverse", 0.2f);

                    PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffNotFilledBlue();
                    if (boutonouauto)
                    {
                        linkedAction.AffMultiple(MSG.GetWord("selection") + VarG.twoPoints + NomLG_choisi.ToString() + " (" + MSG.GetWord("transferV") + ")", MSGcolor.blue);
                    }
                }
                else
                {
                    // Non-transfer warriors run the text cases at speed 3, faster than the 2 set
                    // above.
                    casetextebas.speed = 3;
                    casetextevirt.speed = 3;

                    stayContent.blob.Play("animBlobBoucle");
                    barrecharggauche.CrossFade("ChargeGaucheTransApparition", 0.2f);

                    // The already-scanned card state is replayed only when the selection changed
                    // from olderNom.
                    if (olderNom != NomLG_choisi)
                    {
                        PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffAlreadyScanned();
                    }

                    // Jumps to the end of the activation state, so the blue tables appear already
                    // active.
                    tableauxBleus.GetComponent<Animator>().Play("activTableauBleu", -1, 1); 
                    stayContent.chargePurple.Play("purpleBarAnim", -1, 1f);
                    linkedAction.DesaffAdn(null);
                    buttonDna.SetActive(true);
                    // When the warrior's DNA is displayed, its mode is copied into linkedAction.
                    // If the analysis object was inactive, its grey overlay is set to alpha 0 at
                    // once and then faded to 0.5 over half a second.
                    if (LG.dnaProtocols.affichageADN)
                    {
                        linkedAction.IsDnaCurrentlyDisplayed = true;
                        linkedAction.DnaMode = LG.dnaProtocols.GetState();
                        if (!analysisEnsembleObj.activeInHierarchy)
                        {
                            analysisEnsembleObj.SetActive(true);
                            analysisEnsemble.grey.GetComponent<Image>().DOFade(0, 0);
                            analysisEnsemble.grey.SetActive(true);
                            analysisEnsemble.grey.GetComponent<Image>().DOFade(0.5f, 0.5f);
                        }
                        // The analysis view is rebuilt and its intro sound played only when the
                        // DNA mode or the warrior differs from the last displayed ones, so
                        // reselecting the same warrior stays silent.
                        if (linkedAction.lastDnaModeDisplayed != linkedAction.DnaMode || linkedAction.lastLwDisplayed != LG.character)
                        {
                            analysisEnsemble.AutoSetup(LG.character, LG.dnaProtocols.GetCounterpartName(), linkedAction.DnaMode);

                            switch (linkedAction.DnaMode)
                            {
                                // nothing and manquant share the analysis intro. exchange, fusion
                                // and bugEarthCode use the special intro, and confusion and
                                // incomplete use the confusion intro. Any other mode plays no
                                // sound.
                                case DnaModes.nothing:
                                case DnaModes.manquant:
                                    linkedAction.PlayOneShot(BanqueSonore.instance.data.dnaAnalysisIntro);
                                    break;
                                case DnaModes.exchange:
                                    linkedAction.PlayOneShot(BanqueSonore.instance.data.dnaSpecialIntro);
                                    break;
                                case DnaModes.fusion:
                                    linkedAction.PlayOneShot(BanqueSonore.instance.data.dnaSpecialIntro);
                                    break;
                                case DnaModes.confusion:
                                    linkedAction.PlayOneShot(BanqueSonore.instance.data.dnaConfusionIntro);
                                    break;
                                case DnaModes.bugEarthCode:
                                    linkedAction.PlayOneShot(BanqueSonore.instance.data.dnaSpecialIntro);
                                    break;
                                case DnaModes.incomplete:
                                    linkedAction.PlayOneShot(BanqueSonore.instance.data.dnaConfusionIntro);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        linkedAction.DesaffAdn(LG);
                    }
                    Debug.Log("STEP DIFFERENT FROM 5/6/7/8 (PART3)");

                    // The scan, virtualization and frontier checks are separate ifs. If more than
                    // one holds, each block runs in turn and later animator plays override earlier
                    // ones.
                    if (LG.IsScan())
                    {
                        icperso.Play("icPersoAnimOnScan");
                        cbvert.Play("cbVertanimOff");
                        stayContent.DisableParticleSquareColor();
                        TransLg3D.Instance.animator.Play("TransLG_scanIdle");
                        TransLg3D.Instance.StartRotationNoRewind();
                        if (boutonouauto)
                        {
                            linkedAction.AffMultiple(MSG.GetWord("selection") + VarG.twoPoints + NomLG_choisi.ToString() + " (" + MSG.GetWord("scanV") + ")", MSGcolor.blue);
                        }
                    }
                    else
                    {
                        icperso.Play("icPersoAnimOn", -1, 0f);
                        stayContent.EnableParticleSquareColor();
                        cbvert.CrossFade("cbVertanim", 0.1f);
                    }

                    if (LG.IsVirt())
                    {
                        PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffAlreadyScanned();
                        TransLg3D.Instance.animator.Play("TransLG_scanIdle");
                        TransLg3D.Instance.StartRotationNoRewind();

                        if (boutonouauto)
                        {
                            linkedAction.AffMultiple(MSG.GetWord("selection") + VarG.twoPoints + NomLG_choisi.ToString() + " (" + MSG.GetWord("virtV") + ")", MSGcolor.blue);
                        }
                    }

                    if (LG.IsFront())
                    {
                        if (boutonouauto)
                        {
                            linkedAction.AffMultiple(MSG.GetWord("selection") + VarG.twoPoints + NomLG_choisi.ToString() + " (" + MSG.GetWord("infront") + ")", MSGcolor.blue);
                        }

                        icperso.Play("icPersoAnimOn_front", -1, 0f);
                        TransLg3D.Instance.animator.Play("TransLG_scanIdle");
                        TransLg3D.Instance.StartRotationNoRewind();
                        anomalie.SetActive(true);
                        stayContent.blob.GetComponent<Image>().color = Color.red;

                        // A frontier warrior with no origin sector is logged and given Carthage,
                        // so the SetupForLG call below has a sector to read superc from.
                        if (LG.frontiereProfil.sectorOrigin == null)
                        {
                            Debug.LogError($"sector origin of {LG.character} hasn't been set properly when previously sent to front");
                            LG.frontiereProfil.sectorOrigin = VarG.carthage;
                        }

                        transitionFrontier.SetupForLG(LG.frontiereProfil.sectorOrigin.superc.GetNom());
                        // Frontier charge is updated before MajEffacement is called again, so the
                        // erasing display uses the current charge.
                        linkedAction.UpdateFrontCharge();
                        linkedAction.MajEffacement(NomLG_choisi);
                    }
                    else
                    {
                        stayContent.blob.GetComponent<Image>().color = Color.white;
                        anomalie.SetActive(false);
                    }
                }
            }
            catch (System.Exception e)
            {
                MSG.AffCriticalInfo("SetUpperTabType (step2) " + e);
                Debug.LogException(e);
            }
        }
        public void EndAnalysis()
        {
            // With a selected warrior the correction bar is called and the result shown: manquant
            // gives the problem sound and red DNA, and any other mode counts as success. With
            // none, the analysis objects and the 3D analysis are hidden.
            if (linkedAction.selectedLwName != CharacterBase.none)
            {
                analysisEnsemble.dnaCorrectionBar.call();
                if (linkedAction.DnaMode == DnaModes.manquant)
                {
                    linkedAction.PlayOneShot(BanqueSonore.instance.data.dnaAnalysisEnd_prb);
                    analysisEnsemble.abase.GetComponent<Animator>().Play("dnaAnalysisProblem");
                    analysisEnsemble.baseAdnMix2.Play("adnRedAnim");
                }
                else
                {
                    linkedAction.PlayOneShot(BanqueSonore.instance.data.dnaAnalysisEnd_ok);
                    analysisEnsemble.abase.GetComponent<Animator>().Play("dnaAnalysisOk", 0, -1);
                    analysisEnsemble.baseAdnMix2.Play("adnGreenAnim");

                }
            }
            else
            {
                analysisEnsembleObj.SetActive(false);
                analysisEnsemble.abase.SetActive(false);
                AnalysisBasic3D.Instance.Hide(true);
            }
        }
        public bool ShouldCardBeReduced()
        {
            // True when either the selected tab or the tab set to open is sectors, diffvirt or
            // virt. tabOnOpening is dereferenced without a null check.
            return
            upperTabManager.GetSelectedTabType() == UpperTabType.sectors ||
            upperTabManager.GetSelectedTabType() == UpperTabType.diffvirt ||
            upperTabManager.GetSelectedTabType() == UpperTabType.virt ||
            upperTabManager.tabOnOpening.tabType == UpperTabType.sectors ||
            upperTabManager.tabOnOpening.tabType == UpperTabType.diffvirt ||
            upperTabManager.tabOnOpening.tabType == UpperTabType.virt;
        }
        public void UpdateTimersFast(DnaModes DnaMode, CharacterBase _chosenLG)
        {
            // Only exchange and fusion refresh anything; other modes leave the display untouched.
            switch (DnaMode)
            {
                case DnaModes.exchange:
                    DnaProtocols protocols = LyokoGuerrier.GetByCharacter(_chosenLG).dnaProtocols;
                    // The exchange quantity is truncated to an int and padded to two digits. 7.8
                    // shows "07" and fills 0.078, while 123 shows "123". With no counterpart, the
                    // second fill is 0.
                    analysisEnsemble.echange_txtLG1.text = string.Format("{0:00}", (int)protocols.exchangeQuantity);
                    analysisEnsemble.echange_adnFill.fillAmount = protocols.exchangeQuantity / 100f;
                    if (protocols.counterpart != null)
                    {
                        analysisEnsemble.echange_adnFill2.fillAmount = protocols.counterpart.exchangeQuantity / 100f;
                    }
                    else
                    {
                        analysisEnsemble.echange_adnFill2.fillAmount = 0f;
                    }
                    break;
                case DnaModes.fusion:
                    // The fusion fill is fusionQuantity divided by 100, so 100 fills the bar.
                    analysisEnsemble.fusion_adnFill.fillAmount = LyokoGuerrier.GetByCharacter(_chosenLG).dnaProtocols.fusionQuantity / 100f;
                    break;
            }
        }

        #region   MemoryManagment 
        /// <summary>
        /// works with SelectMemory
        /// </summary>
        public void HideMemory(bool direct)
        {
            Debug.Log("HideMemory " + direct);
            baseAnim.SetBool("memorySelected", false);
            // A direct hide jumps the Memory layer to the end of the hidden state and deactivates
            // memoryAnmObject. Otherwise the cleared bool lets the animator transition, with the
            // inverted bip played only while the window is open.
            if (direct)
            {
                baseAnim.Play("transIdleMemoryHidden", baseAnim.GetLayerIndex("Memory"), 1);
                memoryAnmObject.SetActive(false);
            }
            else
            {
                if (linkedAction.IsOpen(false))
                {
                    linkedAction.PlayOneShot(BanqueSonore.instance.data.bipReseauElectriqueInvert);
                }
            }
        }
        public void DisplayMemoryBtn(bool _onOff)
        {
            memoryBtn.SetActive(_onOff);
        }
        public IEnumerator OpenMemoryDelayed()
        {
            // After the half-second wait the window state and selection are checked again, since
            // either can change during the wait. Only then is the memory program opened for the
            // selected warrior.
            yield return new WaitForSeconds(0.5f);

            if (linkedAction.IsOpen(true) && linkedAction.selectedLw != CharacterBase.none)
            {
                ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).ExecuteFor(LyokoGuerrier.GetByCharacter(linkedAction.selectedLw), false);
            }
        }

        /// <summary>
        /// Doesn't lead to the program opening
        /// </summary>
        public void SelectMemory(bool direct)
        {
            Debug.Log("SelectMemory " + direct);
            baseAnim.SetBool("memorySelected", true);
            // A direct select jumps the Memory layer to the end of transSelectMemory. Otherwise
            // the bool set above drives the transition.
            if (direct)
            {
                baseAnim.Play("transSelectMemory", baseAnim.GetLayerIndex("Memory"), 1);
            }
        }
        public void UpdateMemoryButtonDisplay(CharacterBase _chara)
        {
            if (_chara != CharacterBase.none)
            {
                // The memory button is visible only for a virtualized or frontier warrior, and
                // hidden when no warrior is selected.
                DisplayMemoryBtn(LyokoGuerrier.GetByCharacter(_chara).IsVirt() || LyokoGuerrier.GetByCharacter(_chara).IsFront());
            }
            else
            {
                DisplayMemoryBtn(false);
            }
        }
        /// <summary>
        /// works with HideMemory
        /// </summary>
        public void UpdateMemoryDisplay(bool direct, bool fromPreMemoryOpening)
        {
            // Selection is kept when the memory program is open, or about to open, on the selected
            // warrior. Otherwise it is hidden, but only if memoryAnmObject is active, so an
            // already hidden state is left alone.
            if (fromPreMemoryOpening || ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).IsOpen(false))
            {
                if (linkedAction.selectedLw != CharacterBase.none && LyokoGuerrier.GetByCharacter(linkedAction.selectedLw) == ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).LwSelected)
                {
                    SelectMemory(direct);
                    return;
                }
            }
            if (memoryAnmObject.activeSelf)
            {
                HideMemory(direct);
            }
        }
        #endregion
        public void HideLW()
        {
            // Turns off the warrior-only visuals, including the reverse left charge, without
            // touching tabs or the scan card.
            stayContent.OnHideLw();
            rawTransLg.enabled = false;
            casetextebas.enabled = false;
            adnMix.Play("adnOff");
            icperso.Play("icPersoAnimOff");
            cbvert.Play("cbVertanimOff");
            barrecharggauche.CrossFade("ChargeGaucheTransApparitionReverse", 0.2f);
        }
        public void Start()
        {
            // Starts with the memory button, the memory animation and the memorySelected bool all
            // off, matching HideMemory's state.
            memoryBtn.SetActive(false);
            memoryAnmObject.SetActive(false);
            baseAnim.SetBool("memorySelected", false);

            virtLocker.SetActive(false);
            stayContent.HideHealthIssue(false);
            // Appends stayContent's solo audio source to the audioSources array, so the window's
            // audio handling includes it.
            audioSources = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Append(audioSources, stayContent.soloAudioSource));
        }

        public void OnOpenStarted()
        {
            // Resets the panel when the window starts opening: gauges are killed, the background
            // and anomaly are hidden, and the separated sector mesh is cleared so an old sector is
            // not shown.
            cbvert.Play("cbVertanimOff");
            pouls.gameObject.SetActive(false);
            tableauxBleus.gameObject.SetActive(true);
            tableauxJauges.Kill();
            virtFond.gameObject.SetActive(false);
            anomalie.SetActive(false);
            SectorMiniature3D.Instance.separatedSector_MF.sharedMesh = null;
            surlum.SetActive(true);
        }
        public void ClickToScanners()
        {
            ProgramsF.GetA_SC<PrgScanners>().Execution(false, false);
        }

        public void OnDnaHidden()
        {
            analysisEnsemble.OnDnaHidden();
        }

        public void clickToADN()
        {
            // An analysis starts only when a warrior is selected; otherwise the click does
            // nothing.
            if (linkedAction.selectedLwName != CharacterBase.none)
            {
                LyokoGuerrier.GetByCharacter(linkedAction.selectedLwName).dnaProtocols.DoAnalyze();
            }
        }
        public void OnMemoryBtnClick()
        {
            // The button toggles on memoryAnmObject. When it is inactive, selection is animated
            // with a bip and the program opens after the delayed coroutine. When it is active, the
            // memory program is closed if it is open.
            if (!memoryAnmObject.activeSelf)
            {
                if (linkedAction.selectedLw == CharacterBase.none)
                {
                    MSG.AffCriticalInfo("onMemoryBtnClick cannot display LW, shouldn't be visible in the first place if there's no LW");
                    return;
                }
                SelectMemory(false);
                linkedAction.PlayOneShot(BanqueSonore.instance.data.bipReseauElectrique);

                StartCoroutine(OpenMemoryDelayed());
            }
            else
            {
                if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).IsOpen(true))
                {
                    ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).CloseWin(false);
                }
            }
        }
        public void OnInit(AudioSource audioSourceFenetre, PrgTransition _link)
        {
            // Assigns linkedAction and the grid sound source. The map camera component is enabled
            // but its object is left inactive until SetupTabContent activates it.
            linkedAction = _link;
            transitionFrontier.carreauxSept.relatedAudioSource = audioSourceFenetre;
            adnMix.Play("adnOff");
            camera_LyokoMap = AbstractWorldStage.instance.RTCam_LyokoMap;
            camera_LyokoMap.GetComponent<Camera>().enabled = true;
            camera_LyokoMap.gameObject.SetActive(false);
        }
    }
}
