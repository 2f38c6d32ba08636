/*
 * Drives a Unity background panel whose elements (rotating Earth, sector map, green bar, scan
 * camera tiles, side bar) and Animator states follow the upper tab selected in PrgTransition.
 * UpdateFor switches visible elements and plays the matching clips. UpdateTXT fills two labels
 * from GameScene.gVirtData and picks the Holo3D target. UpdateCamCases_LG and AffCam show a
 * portrait and a tint on each of three scanner tiles. State is read from shared sources such as
 * VarG lists, Scanner, LyokoGuerrier and GameScene rather than kept here, so callers must update
 * those first.
 */
using DG.Tweening;
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class VirtFond : MonoBehaviour
    {
        public GameObject fleche;

        public TextMeshProUGUI nomCrdTXT;

        public TextMeshProUGUI nomCrd2TXT;

        public GameObject lyokosphere;

        public Animator terreTourneBleu;

        public Animator terreTourneBlanche;

        public GameObject carthageMiniBleu;

        public GameObject lyokomapSector;

        public GameObject lyokomapSectorBG;

        public Animator barretteVerteSector;

        public CarreauxSept carreauxSept;

        public Animator sideVerticalBar;

        public GameObject scipioCircles;

        /// <summary>
        /// Scanner tiles indexed by scanner slot; UpdateCamCases_LG and OnDevirtEnd reach indexes 0
        /// to 2, so at least three entries are expected.
        /// </summary>
        public List<GameObject> camListe;

        public List<GameObject> camSectorListe;

        /// <summary>
        /// Each entry needs a RawImage, whose alpha is reset, tweened to 0 or tweened to 1 by the
        /// sector methods below.
        /// </summary>
        public List<GameObject> camSectorInsideListe;

        public Color color_scannerGold;

        public Color color_scannerBlue;

        public Color color_scannerGreen;

        public Color color_scannerUnavailable;

        public Color color_scannerRed;

        /// <summary>
        /// Enables the panel Animator if disabled and resets the sector camera images, then makes
        /// the green bar transparent at once with a zero-duration fade, so EndChangeSector's fade
        /// starts from alpha 0.
        /// </summary>
        public void Init()
        {
            if (!GetComponent<Animator>().enabled)
            {
                GetComponent<Animator>().enabled = (true);
            }
            foreach (GameObject gameObject in camSectorInsideListe)
            {
                (gameObject.GetComponent<RawImage>()).color = (ColorParameterList.instance.whiteTransparent);
            }
            (barretteVerteSector.GetComponent<Image>()).DOFade(0f, 0f);
        }

        /// <summary>
        /// Forwards to PrgTransition.OnEndAnimRevirt only once GameScene.initEnd is true; calls
        /// made earlier do nothing.
        /// </summary>
        public void AnmOnRevirtEnd()
        {
            if (GameScene.initEnd)
            {
                ProgramsF.GetA_SC<PrgTransition>().OnEndAnimRevirt();
            }
        }

        /// <summary>
        /// Two steps: pick the Holo3D target, then fill the two labels for the tab. Only the virt
        /// tab tells skid and carthage apart; every other tab targets the map.
        /// </summary>
        public void UpdateTXT(Territoire sectorDisplayed, UpperTabType _caseType)
        {
            if (_caseType == UpperTabType.virt)
            {
                if (GameScene.gVirtData.skid)
                {
                    Holo3D.InstanceLinkWindow.SetTarget(HoloTargetType.skid, null);
                }
                else if (GameScene.gVirtData.territoire != null && GameScene.gVirtData.territoire == (VarG.carthage))
                {
                    Holo3D.InstanceLinkWindow.SetTarget(HoloTargetType.carthage, null);
                }
                else
                {
                    Holo3D.InstanceLinkWindow.SetTarget(HoloTargetType.map, null);
                }
            }
            else
            {
                Holo3D.InstanceLinkWindow.SetTarget(HoloTargetType.map, null);
            }
            switch (_caseType)
            {
                // frontrevirt blanks both labels.
                case UpperTabType.frontrevirt:
                    nomCrdTXT.text = "";
                    nomCrd2TXT.text = "";
                    return;
                // Sector label shows the availability of mater codes for the displayed sector, or
                // stays blank when no sector is passed.
                case UpperTabType.sectors:
                    nomCrdTXT.text = (MSG.GetWord("materCode") + VarG.twoPoints);
                    if (sectorDisplayed != null)
                    {
                        if (sectorDisplayed.HasMaterCodes())
                        {
                            nomCrd2TXT.text = MSG.GetWord("dispo");
                        }
                        else
                        {
                            nomCrd2TXT.text = MSG.GetWord("indispo");
                        }
                    }
                    else
                    {
                        nomCrd2TXT.text = "";
                    }
                    return;
                // devirt always shows the same fixed name, whatever gVirtData holds.
                case UpperTabType.devirt:
                    nomCrdTXT.text = (MSG.GetWord("crd") + " :");
                    nomCrd2TXT.text = MSG.GetName("scFrance2");
                    return;
                // Priority order is skid, then territoire, then lg, then overv, then blank. Inside
                // territoire: carthage, then a tower ID, then raw coordinates. Example: territoire
                // set, tour null, coordonneesX 12, coordonneesZ 40 gives "<translated name> 12
                // 40".
                case UpperTabType.virt:
                case UpperTabType.diffvirt:
                    nomCrdTXT.text = (MSG.GetWord("crd") + " :");
                    if (GameScene.gVirtData.skid)
                    {
                        nomCrd2TXT.text = (VarG.skidbladnir.GetTranslatedName());
                    }
                    else if (GameScene.gVirtData.territoire != null)
                    {
                        if (GameScene.gVirtData.territoire == VarG.carthage)
                        {
                            nomCrd2TXT.text = (MSG.GetName("carthage") + " " + MSG.GetWord("arena"));
                        }
                        else if (GameScene.gVirtData.tour != null)
                        {
                            nomCrd2TXT.text = (GameScene.gVirtData.territoire.GetTranslatedName() + " " + MSG.GetWord("tour") + " " + GameScene.gVirtData.tour.GetDisplayableID_perSector());
                        }
                        else
                        {
                            nomCrd2TXT.text = (GameScene.gVirtData.territoire.GetTranslatedName() + " " + GameScene.gVirtData.coordonneesX.ToString() + " " + GameScene.gVirtData.coordonneesZ.ToString());
                        }
                    }
                    else if (GameScene.gVirtData.lg != null)
                    {
                        nomCrd2TXT.text = (GameScene.gVirtData.lg.character.ToString());
                    }
                    else if (GameScene.gVirtData.overv != null)
                    {
                        nomCrd2TXT.text = (GameScene.gVirtData.overv.nom);
                    }
                    else
                    {
                        nomCrd2TXT.text = "";
                    }
                    return;
                // Other tab types leave both labels as they were.
                default:
                    return;
            }
        }

        /// <summary>
        /// The blocks are independent ifs, not else-ifs, so order matters. The non-sectors reset
        /// runs first, and the frontrevirt block then overrides it, hiding terreTourneBleu again
        /// and showing the map elements.
        /// </summary>
        public void UpdateFor(UpperTabType _tabType, Territoire _sectorDisplayed)
        {
            if (_tabType != UpperTabType.sectors)
            {
                terreTourneBleu.gameObject.SetActive(true);
                carthageMiniBleu.SetActive(false);
                lyokomapSector.SetActive(false);
                lyokomapSectorBG.SetActive(false);
                // Alpha goes to 0 before deactivating, so a later EndChangeSector fade-in starts
                // from transparent.
                if (barretteVerteSector.gameObject.activeSelf)
                {
                    barretteVerteSector.GetComponent<Image>().DOFade(0f, 0f);
                    barretteVerteSector.gameObject.SetActive(false);
                }
            }
            // lyokowarrior keeps the panel's current active state; diffvirt hides the whole panel;
            // any other tab shows it.
            if (_tabType != UpperTabType.lyokowarrior)
            {
                gameObject.SetActive(_tabType != UpperTabType.diffvirt);
            }
            scipioCircles.SetActive(_tabType == UpperTabType.frontrevirt);
            if (_tabType == UpperTabType.frontrevirt)
            {
                (sideVerticalBar).gameObject.SetActive(false);
                // Layer -1 with normalizedTime 1 jumps straight to the end of the reverse clip
                // instead of playing it.
                GetComponent<Animator>().Play("virtFondRevirtReverse_anm", -1, 1f);
                terreTourneBleu.gameObject.SetActive(false);
                carthageMiniBleu.SetActive(true);
                lyokomapSector.SetActive(true);
                lyokomapSectorBG.SetActive(true);
            }
            if (_tabType == UpperTabType.sectors)
            {
                (sideVerticalBar).gameObject.SetActive(true);
                sideVerticalBar.Play("transBarreAlphaInOut");
                // With a sector, SectorSet plays from its start. Without one, the panel jumps to
                // the end frame of SectorStartReverse.
                GetComponent<Animator>().Play((_sectorDisplayed != null) ? "virtFondLyokoSectorSet_anm" : "virtFondLyokoSectorStartReverse_anm", -1, (_sectorDisplayed != null) ? 0f : 1f);
                terreTourneBleu.gameObject.SetActive(false);
                carthageMiniBleu.SetActive(true);
                lyokomapSector.SetActive(true);
                lyokomapSectorBG.SetActive(true);
                if (barretteVerteSector.gameObject.activeSelf)
                {
                    barretteVerteSector.GetComponent<Image>().DOFade(0f, 0f);
                    barretteVerteSector.gameObject.SetActive(false);
                }
            }
            if (_tabType == UpperTabType.devirt)
            {
                (sideVerticalBar).gameObject.SetActive(true);
                sideVerticalBar.Play("transBarreFillReverse");
                GetComponent<Animator>().Play("virtFondLyokoEarthReverse_anm", -1, 1f);
                terreTourneBlanche.Play("terreTourneWhiteAnimReverse");
                terreTourneBleu.Play("animTerreBleuReverse");
            }
            if (_tabType == UpperTabType.virt)
            {
                (sideVerticalBar).gameObject.SetActive(true);
                sideVerticalBar.Play("transBarreFill");
                GetComponent<Animator>().Play("virtFondEarthLyokoReverse_anm", -1, 1f);
                terreTourneBlanche.Play("terreTourneWhiteAnim");
                terreTourneBleu.Play("animTerreBleu");
            }
        }

        /// <summary>
        /// On the sectors tab, activates every sector tile, resets the inner images and returns.
        /// The early return still disposes the enumerator through using. On any other tab, fades
        /// the inner images that are active in the hierarchy to 0 over 1 s and deactivates the
        /// sector tiles.
        /// </summary>
        public void UpdateCamCasesVisibility(UpperTabType _tt)
        {
            if (_tt == UpperTabType.sectors)
            {
                using (List<GameObject>.Enumerator enumerator = camSectorListe.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        GameObject gameObject = enumerator.Current;
                        if (!gameObject.activeSelf)
                        {
                            gameObject.SetActive(true);
                        }
                    }
                }
                using (List<GameObject>.Enumerator enumerator2 = camSectorInsideListe.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        GameObject gameObject2 = enumerator2.Current;
                        (gameObject2.GetComponent<RawImage>()).color = (ColorParameterList.instance.whiteTransparent);
                    }
                    return;
                }
            }
            foreach (GameObject gameObject3 in camSectorInsideListe)
            {
                if (gameObject3.activeInHierarchy)
                {
                    (gameObject3.GetComponent<RawImage>()).DOFade(0f, 1f);
                }
            }
            foreach (GameObject gameObject4 in camSectorListe)
            {
                if (gameObject4.activeSelf)
                {
                    gameObject4.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Lights up the tile of each character in VarG.scanliste unless its scanner is in health
        /// scan mode. The tile index comes from PrgScanners.Return_scannerid, which must stay
        /// within camListe.
        /// </summary>
        public void CallVirtIllumination()
        {
            foreach (CharacterBase key in VarG.scanliste)
            {
                if (!Scanner.GetScannerByName(key).healthScanMode)
                {
                    camListe[ProgramsF.GetA_SC<PrgScanners>().Return_scannerid(key)].GetComponent<Animator>().Play("scanCamIlluminer");
                }
            }
        }

        public void ClearSectorCam()
        {
            foreach (GameObject gameObject in camSectorInsideListe)
            {
                (gameObject.GetComponent<RawImage>()).color = (ColorParameterList.instance.whiteTransparent);
            }
        }

        /// <summary>
        /// Plays SectorSetReverse and tweens every inner image's alpha to 0 over 1.2 s.
        /// </summary>
        public void FadeInSectorCam()
        {
            GetComponent<Animator>().Play("virtFondLyokoSectorSetReverse_anm");
            foreach (GameObject gameObject in camSectorInsideListe)
            {
                (gameObject.GetComponent<RawImage>()).DOFade(0f, 1.2f);
            }
        }

        /// <summary>
        /// Sets tile b to list[b]'s portrait, or to the "none" portrait when b is past the list end
        /// or the entry is none, then tints it. camListe[b] is read in both branches, so b must be
        /// a valid tile index even when it exceeds list.Count. Example: a one-entry list with b = 2
        /// takes the empty branch.
        /// </summary>
        private void AffCam(List<CharacterBase> list, int b, VirtFond.ScanCamColor scanCamColor)
        {
            if (b < list.Count && list[b] != CharacterBase.none)
            {
                Debug.Log("affCam " + b.ToString() + " LG");
                Animator animator = camListe[b].GetComponent<Animator>();
                // normalizedTime 1 puts the alpha clip on its last frame.
                animator.Play("scanCamAlphaAnim", -1, 1f);
                Image image = camListe[b].GetComponent<Image>();
                image.sprite = SpriteSheet.GetByName(DataLoader.camScanPortraits_sp, "sps_scanPortraits_" + list[b].ToString(), true);
            }
            else
            {
                Debug.Log("affCam " + b.ToString() + " void");
                Image image2 = camListe[b].GetComponent<Image>();
                image2.sprite = SpriteSheet.GetByName(DataLoader.camScanPortraits_sp, "sps_scanPortraits_none", true);
                // Only a tile active in the hierarchy has its Animator played in the empty case.
                if (camListe[b].activeInHierarchy)
                {
                    Animator animator2 = camListe[b].GetComponent<Animator>();
                    animator2.Play("scanCamAlphaAnim", -1, 1f);
                }
                Image image3 = camListe[b].GetComponent<Image>();
                image3.sprite = SpriteSheet.GetByName(DataLoader.camScanPortraits_sp, "sps_scanPortraits_none", true);
            }
            // Tint comes from the matching color field; an unmatched value leaves the tile's color
            // unchanged.
            switch (scanCamColor)
            {
                case VirtFond.ScanCamColor.gold:
                    (camListe[b].GetComponent<Image>()).color = (color_scannerGold);
                    return;
                case VirtFond.ScanCamColor.green:
                    (camListe[b].GetComponent<Image>()).color = (color_scannerGreen);
                    return;
                case VirtFond.ScanCamColor.blue:
                    (camListe[b].GetComponent<Image>()).color = (color_scannerBlue);
                    return;
                case VirtFond.ScanCamColor.red:
                    (camListe[b].GetComponent<Image>()).color = (color_scannerRed);
                    return;
                case VirtFond.ScanCamColor.scannerUnavailable:
                    (camListe[b].GetComponent<Image>()).color = (color_scannerUnavailable);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Returns if the bar is already shown, so repeated calls do not restart its fade.
        /// Otherwise it sets alpha to 0 at once, activates the bar and fades it to 1 over 1 s.
        /// </summary>
        public void EndChangeSector()
        {
            if (barretteVerteSector.gameObject.activeSelf)
            {
                return;
            }
            barretteVerteSector.GetComponent<Image>().DOFade(0f, 0f);
            barretteVerteSector.gameObject.SetActive(true);
            barretteVerteSector.GetComponent<Image>().DOFade(1f, 1f);
        }

        /// <summary>
        /// Only the count of VarG.devirtliste matters here; the reverse index is not used. Tiles 0
        /// up to min(count, 3) - 1 are lit. Example: 5 entries light tiles 0, 1 and 2; 2 entries
        /// light tiles 0 and 1.
        /// </summary>
        public void OnDevirtEnd()
        {
            int num = 0;
            for (int i = VarG.devirtliste.Count - 1; i >= 0; i--)
            {
                if (num < 3)
                {
                    camListe[num].GetComponent<Animator>().Play("scanCamIlluminer");
                }
                num++;
            }
            GetComponent<Animator>().Play("virtFondLyokoEarth_anm");
        }

        /// <summary>
        /// DOKill(false) stops running tweens on each image without completing them, so an earlier
        /// fade to 0 cannot compete with this fade to 1 over 1.2 s.
        /// </summary>
        public void FadeSectorSetCam()
        {
            GetComponent<Animator>().Play("virtFondLyokoSectorSet_anm");
            foreach (GameObject gameObject in camSectorInsideListe)
            {
                (gameObject.GetComponent<RawImage>()).DOKill(false);
                (gameObject.GetComponent<RawImage>()).DOFade(1f, 1.2f);
            }
        }

        /// <summary>
        /// The selected tab is read before the open check, but nothing changes when PrgTransition
        /// is not open.
        /// </summary>
        public void UpdateCamCases_LG()
        {
            UpperTabType tabType = ProgramsF.GetA_SC<PrgTransition>().graph.upperTabManager.GetSelected().tabType;
            if (!ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
            {
                return;
            }
            Debug.Log("TRANSITION/ UpdateCamCases_LG");
            switch (tabType)
            {
                // These tabs leave the scanner tiles untouched.
                case UpperTabType.lyokowarrior:
                case UpperTabType.diffvirt:
                    return;
                // Slots 0 to 2 show VarG.revirtliste entries in green; slots past its length get
                // the empty portrait, also green.
                case UpperTabType.frontrevirt:
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            AffCam(VarG.revirtliste, i, VirtFond.ScanCamColor.green);
                        }
                        return;
                    }
                default:
                    {
                        // The three slots are filled with the character ID of scanners 0, 1 and 2;
                        // none marks an empty scanner.
                        List<CharacterBase> list = new List<CharacterBase>
                        {
                            CharacterBase.none,
                            CharacterBase.none,
                            CharacterBase.none
                        };
                        list[0] = Scanner.GetScanner(0).id_int;
                        list[1] = Scanner.GetScanner(1).id_int;
                        list[2] = Scanner.GetScanner(2).id_int;
                        for (int j = 0; j < 3; j++)
                        {
                            // Tint rules: unplugged (branchement false) is red. An occupied slot
                            // on devirt is green if the warrior is in devirt, else unavailable. An
                            // occupied slot on virt that is scanning is unavailable in health
                            // scan, else blue. Any other case is blue. Example: virt tab, scanner
                            // 1 plugged, its character scanning in health scan gives
                            // scannerUnavailable.
                            if (!Scanner.GetScanner(j).branchement)
                            {
                                AffCam(list, j, VirtFond.ScanCamColor.red);
                            }
                            else if (list[j] != CharacterBase.none)
                            {
                                if (tabType == UpperTabType.devirt)
                                {
                                    if (LyokoGuerrier.GetByCharacter(list[j]).IsInDevirt())
                                    {
                                        AffCam(list, j, VirtFond.ScanCamColor.green);
                                    }
                                    else
                                    {
                                        AffCam(list, j, VirtFond.ScanCamColor.scannerUnavailable);
                                    }
                                }
                                else if (tabType == UpperTabType.virt && LyokoGuerrier.GetByCharacter(list[j]).IsScan())
                                {
                                    if ((LyokoGuerrier.GetByCharacter(list[j])).IsHealthScan())
                                    {
                                        AffCam(list, j, VirtFond.ScanCamColor.scannerUnavailable);
                                    }
                                    else
                                    {
                                        AffCam(list, j, VirtFond.ScanCamColor.blue);
                                    }
                                }
                                else
                                {
                                    AffCam(list, j, VirtFond.ScanCamColor.blue);
                                }
                            }
                            else
                            {
                                AffCam(list, j, VirtFond.ScanCamColor.blue);
                            }
                            // After AffCam left the alpha clip at its last frame, plays
                            // scanCamAlphaAnim again on tiles active in the hierarchy.
                            if (camListe[j].activeInHierarchy)
                            {
                                camListe[j].GetComponent<Animator>().Play("scanCamAlphaAnim");
                            }
                        }
                        return;
                    }
            }
        }

        /// <summary>
        /// Resets the inner images to whiteTransparent at once, then plays SectorStart from its
        /// first frame.
        /// </summary>
        public void FadeOutSectorCam()
        {
            ClearSectorCam();
            GetComponent<Animator>().Play("virtFondLyokoSectorStart_anm", -1, 0f);
        }

        /// <summary>
        /// Each value selects one of the color_scanner fields in AffCam.
        /// </summary>
        private enum ScanCamColor
        {
            gold,
            blue,
            green,
            scannerUnavailable,
            red
        }
    }
}
