using System;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Jobs 19 and 22: the virtual world (a battle started, a tower activated and deactivated, a
    // clone asked for) and one of the abstract world's 3D views (the replika factory map).
    public class VirtualWorldTests : IDisposable
    {
        public VirtualWorldTests()
        {
            EngineLoop.Reset();
            PrgCombat.ClearLikeDomainReload(); // a fresh start's battle list (other tests' scenes create battles too)
        }

        // The static state these tests set, back to what a fresh start has.
        public void Dispose()
        {
            ProgramsF.RazAllPrg_FromRestart();
            ProgramsF.allPrgLoaded = ProgramsBridge.allPrgLoaded = false; // the programs' load state that CreateAll sets, as a restart resets it
            PrgCombat.ClearLikeDomainReload();
            PrgScannerIndiv.RazAll_FromRestart();
            Tour.liste.Clear();
            Territoire.RazALL();
            LyokoGuerrier.listeLG.Clear();
            Camera3D_Manager.RAZ_ALL();
            ReplikaGuide.groupLeader = null;
            PupitreSc.instance = null;
            PupitrePc.instance = null;
            PupitreLp.instance = null;
            PupitreCa.instance = null;
            VarG.scLyoko = null;
            VarG.carthage = null;
            VarG.skidbladnir = null;
            VarG.meduseFonction = null;
            RefLyokoLife.refListe.Clear();
            IFSCL.BattleActionList.listeLoaded = null;
            VarG.gardienFonction = null;
            VmapCam.instance = null;
            GameSceneData.instance = null;
            IFSCL.ColorParameterList.instance = null;
            LayerMaskParameterList.instance = null;
            Clonage3D.Instance = null;
            BanqueSonore.instance = null;
            ReplikaFactoryMap3D.instance = null;
            DangerLevelAlgorithm_TMap.instance = null;
            RTCam_3dRaycaster.instance = null;
            MissionMusicAI.instance = null;
        }

        // The consoles whose programs the towers and battles call (ProgramsF.GetA_SC and the like),
        // and the programs that ProgramsFLister creates on them.
        static void MakeConsolesAndPrograms()
        {
            PupitreSc.instance = new GameObject("PupitreSc").AddComponent<PupitreSc>();
            PupitrePc.instance = new GameObject("PupitrePc").AddComponent<PupitrePc>();
            PupitreLp.instance = new GameObject("PupitreLp").AddComponent<PupitreLp>();
            PupitreCa.instance = new GameObject("PupitreCa").AddComponent<PupitreCa>();
            foreach (Pupitre console in new Pupitre[] { PupitreSc.instance, PupitrePc.instance, PupitreLp.instance, PupitreCa.instance })
                console.windowContainer = new GameObject("Windows", typeof(RectTransform));
            // Created as the game scene's Start creates them, in a frame; their windows load in the frames that follow.
            EngineLoop.OnNextFrame(ProgramsF.CreateAll);
            EngineLoop.Frame();
            GameSceneData.instance = ScriptableObject.CreateInstance<GameSceneData>();
            // The tower cards' sprite sheet, as DataLoader.Initialiser loads it (its other loads are
            // async void ones that the test runner would wait on).
            DataLoader.miniCartes_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCarte");
            LayerMaskParameterList.PRE_LOAD();
            var skid = new GameObject("Skidbladnir");
            skid.SetActive(false);
            VarG.skidbladnir = skid.AddComponent<IFSCL.Skid.Skidbladnir>();
            var colours = ScriptableObject.CreateInstance<IFSCL.ColorParameterList>();
            colours.LGuideColorGreen = Color.green;
            colours.LGuideColorBlue = Color.blue;
            colours.towerJeremie = Color.green;
            IFSCL.ColorParameterList.instance = colours;
            EnergyManager.Initialisation();
        }

        static T Make<T>(string name, Transform parent = null) where T : Component
        {
            var go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent);
            }
            return go.AddComponent<T>();
        }

        static MeshRenderer Painted(GameObject go)
        {
            var renderer = go.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = new Material(Shader.Find("Standard"));
            return renderer;
        }

        static Territoire MakeSector(TerritoireType type)
        {
            var sector = Make<Territoire>("sector");
            sector.superc = Make<Supercalculateur>("lyoko");
            VarG.scLyoko = sector.superc;
            sector.tType = type;
            sector.SetNom("foret");
            sector.SetStatus(VirtualBuildStatus.created);
            sector.graph = new GameObject("sectorGraph");
            return sector;
        }

        static Tour MakeTower(Territoire sector)
        {
            var go = new GameObject("tower");
            Painted(go);
            go.AddComponent<MeshFilter>();
            go.AddComponent<RTSCam.FollowOnClick>();
            go.AddComponent<Pathfinding.NavmeshCut>();
            var tower = go.AddComponent<Tour>();
            tower.fow = Make<TourFOW>("fow", go.transform);
            tower.fow.meshRenderer = Painted(tower.fow.gameObject);
            tower.fow.gameObject.AddComponent<MeshFilter>();
            tower.fow.t = tower;
            tower.miniCarteT = Make<MiniCarteTour>("card");
            tower.miniCarteT.gameObject.AddComponent<SpriteRenderer>();
            tower.miniCarteT.line = Make<LineRenderer>("line", tower.miniCarteT.transform);
            tower.miniCarteT.TXTWord = Make<TextMesh>("word", tower.miniCarteT.transform);
            tower.miniCarteT.TXTNum = Make<TextMesh>("num", tower.miniCarteT.transform);
            tower.zoneVirt = Make<LyokoElement>("zone", go.transform);
            tower.zoneVirt.transform.localPosition = new Vector3(0, 5, 0);
            tower.regenLgFx = new GameObject("regenFx");
            tower.noVirtZone = Make<NoVirtZone>("noVirtZone", go.transform);
            Painted(tower.noVirtZone.gameObject);
            tower.Initialisation(sector, 3, Camp.NEUTRE);
            sector.towerList.Add(tower);
            return tower;
        }

        static void MakeVmapCamera()
        {
            var go = new GameObject("VmapCam");
            go.SetActive(false);
            var cam = go.AddComponent<VmapCam>();
            cam.rtCam = Make<Camera>("rtCam");
            cam.rtsCam = cam.rtCam.gameObject.AddComponent<RTSCam.RtsCamera>();
            VmapCam.instance = cam;
        }

        static BattleTXT BattleText(string name, Transform parent)
        {
            var text = Make<BattleTXT>(name, parent);
            text.anim = text.gameObject.AddComponent<Animator>();
            text.TXT = Make<TMPro.TextMeshProUGUI>("txt", text.transform);
            text.TXT_HL = Make<TMPro.TextMeshProUGUI>("txtHL", text.transform);
            return text;
        }

        // The battle card prefab (GameSceneData.carteGraphCombat) with its status icons.
        static GameObject MakeBattleCardPrefab()
        {
            DataLoader.carteJeuAPPV_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/AP_PV_AnimBitmap");
            DataLoader.carteJeuPortrait_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuPortrait");
            DataLoader.carteJeuFond_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuFond");
            var card = EngineLoop.CreatePrefab("carteGraphCombat");
            card.AddComponent<Animator>();
            card.AddComponent<UnityEngine.UI.Image>();
            var graph = card.AddComponent<CarteGraph>();
            graph.cardType = CardType.battle;
            graph.statusContainer = Make<IFSCL.StatusContainer>("status", card.transform);
            ProgramsTests.FillParts(graph.statusContainer);
            foreach (var icon in graph.statusContainer.GetComponentsInChildren<Transform>(true))
            {
                if (icon.parent == graph.statusContainer.transform)
                {
                    Make<TMPro.TextMeshProUGUI>("count", icon);
                }
            }
            graph.modificateur = Make<ModificateurColors>("modificateur", card.transform);
            graph.modificateur.gameObject.AddComponent<UnityEngine.UI.Image>();
            graph.backFace = Make<UnityEngine.UI.Image>("backFace", card.transform).gameObject;
            ProgramsTests.FillParts(graph);
            return card;
        }

        static BattleZone Zone(string name)
        {
            var zone = Make<BattleZone>(name);
            zone.versus = Make<SpriteRenderer>("versus", zone.transform);
            return zone;
        }

        // The combat window's content as the engine holds its prefab: its actions display, texts and battle zones.
        static void HoldCombatWindow() => ProgramsTests.HoldWindow<FCombatPrefab>(typeof(PrgCombat), 0, graph =>
        {
            graph.battleActionsDisplay = Make<BattleActionsDisplay>("actions", graph.transform);
            graph.battleActionsDisplay.actionButtons = new BattleActionButton[0];
            graph.battleActionsDisplay.clickBackBtn = new GameObject("back");
            graph.currentActionTXT = Make<TMPro.TextMeshProUGUI>("current", graph.transform);
            graph.nextActionTXT = Make<TMPro.TextMeshProUGUI>("next", graph.transform);
            graph.descriptionTXT = Make<TMPro.TextMeshProUGUI>("description", graph.transform);
            graph.descriptionContainer = new GameObject("descriptionBox");
            graph.targetNameTXT = Make<TMPro.TextMeshProUGUI>("target", graph.transform);
            graph.targetNameContainer = new GameObject("targetBox");
            graph.battleZone = Zone("battleZone");
            graph.battleZoneSea = Zone("battleZoneSea");
            graph.battleZoneSea.seaZone = true;
            graph.battleZoneTranslated = Zone("battleZoneTranslated");
        });

        // A battle window's scene (FCombatPrefab.Initialisation instantiates it from the game data's
        // prefabs; here it is built in place, once the window has loaded), with one card slot a side.
        static CombatScene MakeBattleScene()
        {
            EngineLoop.Run(10);
            var battle = PrgCombat.liste[0];

            var sceneObject = new GameObject("combatScene", typeof(RectTransform));
            sceneObject.SetActive(false);
            var scene = sceneObject.AddComponent<CombatScene>();
            battle.graph.combatScene = scene;
            scene.actionCombat = battle;
            scene.targetting = sceneObject.AddComponent<CombatSceneTargetting>();
            scene.targetting.csLink = scene;
            scene.utilities = sceneObject.AddComponent<CombatSceneUtilities>();
            scene.utilities.csLink = scene;
            scene.versusTxt = Make<VersusTXT>("versus", sceneObject.transform);
            scene.versusTxt.gameObject.AddComponent<UnityEngine.UI.Image>();
            scene.versusTxt.anim = scene.versusTxt.gameObject.AddComponent<Animator>();
            scene.attackTxt = BattleText("attack", sceneObject.transform);
            scene.generalTxt = BattleText("general", sceneObject.transform);
            scene.criticTxt = BattleText("critic", sceneObject.transform);
            scene.fleeFailedTxt = BattleText("fleeFailed", sceneObject.transform);
            scene.camCards = Make<Camera>("camCards", sceneObject.transform);
            scene.camPivotObj = Make<PivotCam>("pivot");
            scene.camPivotObj.camN = Make<Camera>("camN", scene.camPivotObj.transform);
            scene.positioning = Make<CombatScenePositioning>("positioning", sceneObject.transform);
            scene.positioning.JeremiePosBig = new GameObject("jBig", typeof(RectTransform)).GetComponent<RectTransform>();
            scene.positioning.JeremiePosBig.gameObject.AddComponent<UnityEngine.UI.Image>();
            scene.positioning.XanaPosBig = new GameObject("xBig", typeof(RectTransform)).GetComponent<RectTransform>();
            scene.positioning.XanaPosBig.gameObject.AddComponent<UnityEngine.UI.Image>();
            GameSceneData.instance.carteGraphCombat = MakeBattleCardPrefab();
            scene.positioning.CartesPosJeremie.Add(Make<UnityEngine.UI.Image>("slotJ").transform);
            scene.positioning.CartesPosXana.Add(Make<UnityEngine.UI.Image>("slotX").transform);
            scene.conteneurJeremieResize = new GameObject("cJ", typeof(RectTransform)).GetComponent<RectTransform>();
            scene.conteneurXanaResize = new GameObject("cX", typeof(RectTransform)).GetComponent<RectTransform>();
            scene.conteneurOverVResize = new GameObject("cO", typeof(RectTransform)).GetComponent<RectTransform>();
            var raycaster = new GameObject("RTCam_3dRaycaster");
            raycaster.SetActive(false);
            RTCam_3dRaycaster.instance = raycaster.AddComponent<RTCam_3dRaycaster>();
            // The scene's Scyphozoa and Guardian holders (VarG finds them), with no warrior captured.
            VarG.meduseFonction = new GameObject("meduse").AddComponent<MeduseFonctions>();
            VarG.gardienFonction = new GameObject("gardien").AddComponent<GardienFonctions>();
            var music = new GameObject("MissionMusicAI");
            music.SetActive(false);
            MissionMusicAI.instance = music.AddComponent<MissionMusicAI>();
            return scene;
        }

        // A unit as LyokoGuide.Create leaves it: its profiles set up (Determiner) in its sector.
        static LyokoGuide MakeGuide(string name, Camp camp, Territoire sector)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            go.AddComponent<Pathfinding.Seeker>();
            var guide = go.AddComponent<LyokoGuide>();
            guide.nom = name;
            guide.camp = camp;
            guide.status = VirtualBuildStatus.created;
            guide.rvoController = go.AddComponent<EnhancedRvoController>();
            guide.AI = go.AddComponent<AIPathEnhanced>();
            guide.orderProfile = go.AddComponent<LyokoGuideOrderProfile>();
            guide.towerProfile = go.AddComponent<LyokoGuideTowerProfile>();
            guide.vehicleProfile = go.AddComponent<LyokoGuideVehicleProfile>();
            guide.battleProfile = go.AddComponent<BattleProfile>();
            guide.carthageProfile = go.AddComponent<CarthageProfile>();
            guide.skidPodProfile = go.AddComponent<SkidPodProfile>();
            guide.cocoonProfile = go.AddComponent<LyokoGuideCocoonProfile>();
            LyokoGuideUtils.SetLgTypeByName(guide, name);
            guide.carthageProfile.Setup(guide);
            guide.skidPodProfile.Setup(guide);
            guide.battleProfile.Setup(name, guide);
            guide.orderProfile.Setup(name);
            guide.towerProfile.Setup(guide);
            guide.vehicleProfile.Setup(guide);
            guide.cocoonProfile.Setup(guide);
            guide.SetTerritoire(sector);
            return guide;
        }

        [Fact]
        public void ABattleStartsBetweenAWarriorAndAMonster()
        {
            HoldCombatWindow();
            MakeConsolesAndPrograms();
            MakeVmapCamera();
            var sector = MakeSector(TerritoireType.surface);
            var scene = MakeBattleScene();
            new LyokoGuerrier(CharacterBase.odd, 1, "OD") { isKnownFromSC = true }.Init();
            var odd = MakeGuide("odd", Camp.JEREMIE, sector);
            var krab = MakeGuide("krabe", Camp.XANA, sector);
            // The two units' reference sheets, as the DatabaseRef assets hold them.
            foreach (var name in new[] { "odd", "krabe" })
            {
                var sheet = ScriptableObject.CreateInstance<RefLyokoLife>();
                sheet.nom = name;
                sheet.attack = 20;
                sheet.defense = 10;
                sheet.battleActions.Add(BattleAction.basicAttack);
                RefLyokoLife.refListe.Add(sheet);
            }
            // The battle actions list asset with the basic attack (offensive, on any enemy).
            IFSCL.BattleActionList.listeLoaded = ScriptableObject.CreateInstance<IFSCL.BattleActionList>();
            IFSCL.BattleActionList.listeLoaded.content = new System.Collections.Generic.List<BattleActionREF> { new BattleActionREF { nom = BattleAction.basicAttack, actionType = BattleActionType.offensive, dmg = DamageType.low } };
            var sounds = new GameObject("BanqueSonore");
            sounds.SetActive(false);
            BanqueSonore.instance = sounds.AddComponent<BanqueSonore>();
            BanqueSonore.instance.data = ScriptableObject.CreateInstance<BanqueSonoreData>();
            foreach (var field in typeof(BanqueSonoreData).GetFields())
            {
                if (field.FieldType == typeof(AudioClip)) field.SetValue(BanqueSonore.instance.data, new AudioClip { name = field.Name });
            }

            scene.InitNewBattle(odd, krab);

            Assert.Equal(BattleState.ongoing, scene.battleState);
            Assert.True(odd.battleProfile.inBattle);
            Assert.True(krab.battleProfile.inBattle);
            Assert.Equal("- " + MSG.GetWord("combat") + " -", scene.generalTxt.TXT.text);
            // One card a side was dealt from the card prefab; both units wait for their card
            // (assigned at the end of the turn, PrepareEndTurn), the player camp attacking first.
            Assert.Single(scene.playerBattleGuides);
            Assert.Single(scene.enemyBattleGuides);
            Assert.Equal(new[] { odd }, scene.playerGuides_rajout);
            Assert.Equal(new[] { krab }, scene.enemyGuides_rajout);
            Assert.Same(scene, krab.battleProfile.currentCombatScene);
            Assert.Equal(Camp.JEREMIE, scene.currentAttacker);
            Assert.True(MissionMusicAI.instance.IsOngoingBattle);

            // The banner's animation events end it: the units get their cards (PrepareNewTurn) and
            // Tour1 picks the attacker, the player camp's first card.
            scene.generalTxt.endAnimAppear();
            scene.generalTxt.endAnimDisappear();
            for (int i = 0; i < 5; i++) EngineLoop.Frame();
            var oddCard = scene.currentBattleGuide;
            var krabCard = scene.enemyBattleGuides[0];
            Assert.Same(odd, oddCard.linkedGuide);
            Assert.Same(krab, krabCard.linkedGuide);
            float pv = krabCard.PV;

            // The player picks the basic attack with the window's auto-target button; once the versus
            // banner's animation ends, step 1 deals its damage: 40 (low) x attacker's ATT / target's DEF.
            scene.TargetFromIA(BattleAction.basicAttack);
            Assert.Equal(new[] { krabCard }, scene.targetting.battleG_Targets);
            scene.versusTxt.endAnim_callSuiteTour();
            for (int i = 0; i < 60; i++) EngineLoop.Frame();
            Assert.Equal(pv - 40 * oddCard.ATT / krabCard.DEF, krabCard.PV);
            Assert.True(krabCard.PV < pv);

            // The turn's closing animation ends: the next turn passes to the monster's side, one
            // complete turn done.
            scene.versusTxt.endAnim_callTour3();
            for (int i = 0; i < 60; i++) EngineLoop.Frame();
            Assert.Equal(Camp.XANA, scene.currentAttacker);
            Assert.Same(krabCard, scene.currentBattleGuide);
            Assert.Equal(1, scene.tourCompletTotal);
        }

        [Fact]
        public void ATowerIsActivatedByItsCampThenDeactivatedToNeutral()
        {
            ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan));
            MakeConsolesAndPrograms();
            MakeVmapCamera();
            var sector = MakeSector(TerritoireType.surface);
            var tower = MakeTower(sector);
            EngineLoop.Run(10);
            tower.status = VirtualBuildStatus.created;

            int energy = Camps.jeremie.energyProvider.tauxACTUEL;

            Camps.jeremie.ActiverTour(tower.inUniverseID, true);
            Assert.Equal(Camp.JEREMIE, tower.activation);
            Assert.True(Tour.IsThereActiveAnywhere(Camp.JEREMIE));
            Assert.Equal(energy - DepensesEnergetiques.tour.maintien, Camps.jeremie.energyProvider.tauxACTUEL);
            Assert.Equal(Color.green, tower.miniCarteT.line.startColor);

            tower.Desactiver(Camp.NEUTRE);
            Assert.Equal(Camp.NEUTRE, tower.activation);
            Assert.False(Tour.IsThereActiveAnywhere(Camp.JEREMIE));
            Assert.Equal(energy, Camps.jeremie.energyProvider.tauxACTUEL);
            Assert.Equal(Color.blue, tower.miniCarteT.line.startColor);
        }

        [Fact]
        public void ATowerKnockedOutOrNotYetBuiltIsNotActivatedAndCostsNothing()
        {
            ProgramsTests.HoldWindow<FMonoscanPrefab>(typeof(PrgMonoscan));
            MakeConsolesAndPrograms();
            MakeVmapCamera();
            var tower = MakeTower(MakeSector(TerritoireType.surface));
            EngineLoop.Run(10);
            int energy = Camps.jeremie.energyProvider.tauxACTUEL;

            tower.status = VirtualBuildStatus.inCreation;
            Camps.jeremie.ActiverTour(tower.inUniverseID, true);
            tower.status = VirtualBuildStatus.created;
            tower.hp = 0;
            Camps.jeremie.ActiverTour(tower.inUniverseID, true);

            Assert.Equal(Camp.NEUTRE, tower.activation);
            Assert.Equal(energy, Camps.jeremie.energyProvider.tauxACTUEL);
        }

        [Fact]
        public void ACloneIsAskedForAWarriorAtASectorPointAndItsEnergyPaid()
        {
            ProgramsTests.HoldWindow<FClonageLGPrefab>(typeof(PrgClonageLG), 0, w =>
            {
                w.selectInfo = w.gameObject.AddComponent<UnityEngine.UI.Text>();
                w.targetTextFieldAnimator = w.gameObject.AddComponent<Animator>();
            });
            ProgramsTests.HoldWindow<FScannerIndivPrefab>(typeof(PrgScannerIndiv));
            PrgScannerIndiv.liste.Clear();
            MakeConsolesAndPrograms();
            var sector = MakeSector(TerritoireType.surface);
            VarG.carthage = MakeSector(TerritoireType.carthage);
            var clonage3D = new GameObject("Clonage3D");
            clonage3D.SetActive(false);
            Clonage3D.Instance = clonage3D.AddComponent<Clonage3D>();
            var sounds = new GameObject("BanqueSonore");
            sounds.SetActive(false);
            BanqueSonore.instance = sounds.AddComponent<BanqueSonore>();
            BanqueSonore.instance.data = ScriptableObject.CreateInstance<BanqueSonoreData>();
            var odd = new LyokoGuerrier(CharacterBase.odd, 1, "OD") { isKnownFromSC = true };

            EngineLoop.Run(10);
            var cloning = ProgramsF.GetA_SC<PrgClonageLG>();
            var window = (FClonageLGPrefab)cloning.GetGraph();

            cloning.VirtClone();
            Assert.Equal(VirtualBuildStatus.notCreated, cloning.cloneStatus);

            cloning.SetCRD(CRDManager.C(sector, new Vector3(10, 0, 10), false));
            cloning.SetCloneLW(odd);
            Assert.Same(odd, cloning.lwSelected);
            Assert.StartsWith(odd.nomTraduit.ToUpper(), window.selectInfo.text);
            int energy = Camps.jeremie.energyProvider.tauxACTUEL;

            cloning.VirtClone();
            Assert.Equal(VirtualBuildStatus.inCreation, cloning.cloneStatus);
            Assert.Equal(energy - DepensesEnergetiques.cloneae.maintien, Camps.jeremie.energyProvider.tauxACTUEL);

            // A second request while the clone is being made is refused and costs nothing more.
            cloning.VirtClone();
            Assert.Equal(VirtualBuildStatus.inCreation, cloning.cloneStatus);
            Assert.Equal(energy - DepensesEnergetiques.cloneae.maintien, Camps.jeremie.energyProvider.tauxACTUEL);
        }

        [Fact]
        public void TheReplikaFactoryMapFollowsTheNewGroupLeaderToItsFloor()
        {
            var mapObject = new GameObject("ReplikaFactoryMap3D");
            mapObject.SetActive(false);
            var map = mapObject.AddComponent<ReplikaFactoryMap3D>();
            map.rtCam = Make<Camera>("rtCam", mapObject.transform);
            map.rtsCam = map.rtCam.gameObject.AddComponent<RTSCam.RtsCamera>();
            map.rtsCamMouse = map.rtCam.gameObject.AddComponent<RTSCam.RtsCameraMouse>();
            map.prevSnapshotCam = Make<Camera>("snapshotCam", mapObject.transform);
            map.rkFeedback = Make<RkHoverFeedback>("rkFeedback", mapObject.transform);
            map.rkFeedback.faceCam = map.rkFeedback.gameObject.AddComponent<LanvoVo.FaceCam>();
            map.pathDrawer = Make<ReplikaPathDrawer>("pathDrawer", mapObject.transform);
            map.selectionTarget = new GameObject("selectionTarget");
            Make<Animator>("selectionFx", map.selectionTarget.transform);
            map.camBoundsSetter = Make<SetCamBounds>("bounds", mapObject.transform);
            map.camBoundsSetter.rtsCam = map.rtsCam;
            map.camBoundsSetter.boundsMinMax_level_1 = new[] { new Vector3(100, 0, 0), new Vector3(200, 10, 0) };
            mapObject.SetActive(true);
            Assert.Same(map, ReplikaFactoryMap3D.instance);
            Assert.False(mapObject.activeSelf);

            DangerLevelAlgorithm_TMap.instance = Make<DangerLevelAlgorithm_TMap>("tmapDanger");
            var guideObject = new GameObject("aelita");
            guideObject.SetActive(false);
            var guide = guideObject.AddComponent<ReplikaGuide>();
            guide.factoryLevel = 1;
            map.rtsCam.LookAt = new Vector3(300, 0, 40);

            // A guide becomes the group leader (ReplikaGuide.SetAsLeaderOrFollower), which tells the map.
            ReplikaGuide.groupLeader = guide;
            map.OnGroupCompositionChanged();

            Assert.True(map.selectionTarget.activeSelf);
            Assert.Equal(Vector3.one * 2f, map.selectionTarget.transform.localScale);
            Assert.Same(guideObject.transform, map.rtsCam.FollowTarget);
            // From floor 0 to floor 1 the view moves one floor (260 units) along x, within floor 1's bounds.
            Assert.Equal(new Vector3(560, 0, 40), map.rtsCam.LookAt);
            Assert.Equal(new Vector3(100, 0, 0), map.rtsCam.MinBounds);
        }
    }
}
