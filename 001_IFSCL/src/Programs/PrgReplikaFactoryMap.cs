/*
 * Runs a program window over a 3D factory map, tying the window's open, close and crypto hooks to
 * a map prefab (graph) and a shared 3D map camera (cam3D), which Initialisation binds and every
 * later hook dereferences. Opening shows the 3D map with its RTS camera, and once the window is
 * open, UpdateEarthMap sets up or tears down the graph's earth map from the docking state; outside
 * events reuse the same refresh. The crypto hooks allow decryption only for a selected, locked
 * security door and keep the popCardManager's unlockInProgress flag in step. Closing disables the
 * RTS camera and hides both map views.
 */
using UnityEngine;
using IFSCL;

namespace IFSCL.Programs
{
    public class PrgReplikaFactoryMap : ProgramsF
    {
        public FReplikaFactoryMapPrefab graph;

        public AbstractWorld.ReplikaFactoryMap3D cam3D;

        public PrgReplikaFactoryMap(params object[] args) : base(args)
        {
        }

        public override void OnOpenStarted()
        {

            base.OnOpenStarted();
            AbstractWorld.ReplikaEarthMap.Instance.Show(false);
            cam3D.Show(false);
            cam3D.EnableRtsCamera(true);
            // On this early return the 3D map and RTS camera are already shown, but
            // graph.OnOpenStarted is skipped.
            if ((VarG.replikaParam == null) || VarG.replikaParam.GetSuperc() == null)
            {
                MSG.AffCriticalInfo("replika not defined for replikaEarthMap");
                return;
            }
            graph.OnOpenStarted();

        }

        public void UpdateEarthMap()
        {
            // While the window is closed, docking and morph events leave the graph untouched.
            if (IsOpen())
            {
                AbstractWorld.ReplikaEarthMap.Instance.Show(false);
                // Both must hold for the earth map to be set up; otherwise, such as when docked
                // but not in the replika, it is unset.
                if (VarG.skidbladnir.IsDockedToTower() && VarG.skidbladnir.IsInReplika())
                {
                    graph.SetupEarthMap();
                }
                else
                {
                    graph.UnsetupEarthMap();
                }
            }
        }

        public void OnReplikaMorph()
        {
            // The flag is cleared before the refresh, so UpdateEarthMap runs with it already
            // false.
            graph.loadedForLatestReplika = false;
            UpdateEarthMap();

        }

        public void OnVirtualShellClosed(bool isReplika)
        {
            if (!IsOpen())
            {
                return;
            }
            // Only a replika shell closes this window; other shells leave it open.
            if (isReplika)
            {
                CloseWin(false);
            }
        }

        public void OnDockingStatusChange()
        {
            UpdateEarthMap();
        }

        public void OnSkidUndock()
        {
            CloseWin(false);
        }


        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FReplikaFactoryMapPrefab>();
            cam3D = AbstractWorld.ReplikaFactoryMap3D.instance;
        }

        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            // Opening happens only from Closed; any other state gets the already-open message
            // instead.
            if (etat == OpenCloseStatus.Closed)
            {
                OpenWin(_withErrorMessage, _direct);
            }
            else
            {
                AffDejaOuvert(MSGcolor.blue);
            }
        }

        public override void OnCloseStarted(bool direct = false)
        {
            // The RTS camera is disabled again in OnCloseFinished, so both close stages leave it
            // off.
            cam3D.EnableRtsCamera(false);
        }

        public override void OnCloseFinished()
        {
            cam3D.EnableRtsCamera(false);
            graph.OnCloseFinished();
            AbstractWorld.ReplikaEarthMap.Instance.Hide(false);
            cam3D.Hide(false);
        }
        public override bool CanReceiveCrypto()
        {
            // Checks run in order: a security door is selected, it is still locked, the crypto
            // smasher is idle, and no unlock is pending; true only if all pass.
            if (graph.popCardManager.current == null || graph.popCardManager.current.linkedElement == null || graph.popCardManager.current.linkedElement.elementType != ElementTypes.RK_SecurityDoor)
            {
                CompositeAnomaly("noDoorSelected");
                return false;
            }

            if (graph.popCardManager.current.linkedElement && !graph.popCardManager.current.linkedElement.GetComponent<AbstractWorld.ReplikaFactoryDoor>().locked)
            {
                CompositeAnomaly("decryptDejaEffect");
                return false;
            }

            // Unlike the other checks, a running crypto smasher refuses silently, with no message.
            if (GetAByOS<PrgCryptoSmasher>(osTarget).T_Crypto.IsRunning())
            {
                return false;
            }
            if (graph.popCardManager.unlockInProgress)
            {
                Aff("decryptDejaStart", MSGcolor.grey);
                return false;
            }
            return true;
        }
        public override void OnCryptoStart()
        {
            // Setting this flag makes CanReceiveCrypto refuse further requests until
            // OnCryptoCancelled clears it.
            graph.popCardManager.unlockInProgress = true;
        }

        public override string GetDynamicTitleName()
        {
            // Reduced windows show the bare name; full ones append the separator and level, e.g.
            // the name followed by 3 at level 3.
            if (IsTailleReduite())
            {
                return GetFenetre_TranslatedName();
            }
            else if (graph != null && GameScene.initEnd && ProgramsF.allPrgLoaded)
            {
                return GetFenetre_TranslatedName() + VarG.twoPoints + graph.currentFactoryLevel.ToString();
            }
            return GetFenetre_TranslatedName();
        }
        public void OnLevelChanged(int _level)
        {
            graph.destinationArray.UpdateArrayContent(_level);
        }
        public override void OnCryptoCancelled()
        {
            graph.popCardManager.unlockInProgress = false;
        }
        public override void OnCryptoCompleted()
        {
            // Resolution runs only if the selected card is still a security door, checked here
            // through pType.
            if (graph.popCardManager.current != null && graph.popCardManager.current.pType == ElementTypes.RK_SecurityDoor)
            {
                graph.popCardManager.LaunchResolve(false);
            }
        }
        public override IFSCL.AbstractWorld.Camera3D_Manager GetCam3D()
        {
            return cam3D;
        }

        public void FollowChara(CharacterBase _chara)
        {
            // Does nothing when the map has no RTS camera; CharacterBase.none stops following.
            if (AbstractWorld.ReplikaFactoryMap3D.instance.rtsCam)
            {
                if (_chara == CharacterBase.none)
                {
                    cam3D.rtsCam.EndFollow(false);
                }
                else
                {
                    // A character not translated on the replika leaves the camera's current follow
                    // unchanged.
                    if (LyokoGuerrier.GetByCharacter(_chara).IsTranslatedOnReplika())
                    {
                        cam3D.rtsCam.Follow(LyokoGuerrier.GetByCharacter(_chara).replikaGuide.gameObject, true);
                    }
                }
            }
        }
        public override void LockCamControl(bool a)
        {
            if (AbstractWorld.ReplikaFactoryMap3D.instance.rtsCam)
            {
                // Mouse control is the inverse of the lock flag: locking disables it.
                AbstractWorld.ReplikaFactoryMap3D.instance.SetMouseEnable(!a);
            }
        }
        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
            UpdateEarthMap();
        }
        public override void Raz_FromRestart()
        {
            base.Raz_FromRestart();
            // The base reset runs first, then the graph's own restart reset.
            graph.RAZ_ByRestart();
        }
    }
}
