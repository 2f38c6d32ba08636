/*
 * Rebuilds one reusable replika sector in place from a supercomputer's sector reference and layout
 * seed. DoMorph first calls KillContent to drop the previous prefabs, jump list and recast graphs.
 * It then instantiates the sector prefab and one of two earth factory prefabs, loads their
 * navigation graphs additively, finds the relocalization markers, moves towers onto them and
 * creates the sector if the supercomputer is already created. OnSkidEnters triggers a morph, while
 * OnSkidLeaves and OnSkidDemater disable every tower of both camps and remove XANA units on this
 * sector.
 */
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using Pathfinding;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class TerritoireReplika : Territoire
    {
        /// <summary>
        /// Compared with the supercomputer name in OnSkidEnters; starting empty, the first entry is
        /// treated as a change of replika.
        /// </summary>
        public string lastReplikaVisited = "";

        /// <summary>
        /// Filled from children named TourRelocalizationPoint_0 and _1; DoMorph gives the tower at
        /// index i in towerList the point at index i.
        /// </summary>
        public Transform[] tourRelocalizationPoints = new Transform[2];

        public Transform extremityRelocalizationPoint;

        /// <summary>
        /// Stays -1 until a morph completes, then holds the seed that built the current layout.
        /// </summary>
        public int currentSeed = -1;

        public bool isTowerGeneratorKo = false;

        /// <summary>
        /// Matched as a substring of lowercased graph names, both to find the factory graph and to
        /// remove it in KillContent.
        /// </summary>
        public string nomRecast = "recastgraphfactory_replika";

        public void DoMorph(Supercalculateur _sc)
        {
            // An empty sector ref or a seed of -1 means the supercomputer has no replika layout
            // assigned.
            if (_sc.replikaSectorRef == "" || _sc.replikaLayoutSeed == -1)
            {
                Debug.LogError("REPLIKA doesn't have seed or sector ref, cannot morph");
                return;
            }

            DoMorph(_sc.replikaSectorRef, _sc.replikaLayoutSeed, _sc);
        }

        public void OnSkidLeaves()
        {
            KillContent();
            Camps.jeremie.DisableAllTowers(true);
            Camps.xana.DisableAllTowers(true);

            // Monsters take the falling pre-devirtualisation path, and any other XANA unit is
            // devirtualised as a kill.
            foreach (LyokoGuide item in LyokoGuideUtilities.GetAllXanaUnits_OnSector(this))
            {
                if (item.camp == Camp.XANA)
                {
                    if (item.lgType == LgTypes.Monstre)
                    {
                        item.PreLW_Devirt(PreLw_DevirtType.chute);
                    }
                    else
                    {
                        item.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.chute);
                    }

                }
            }
            // Cleared on exit so the flag starts false on the next visit.
            Camps.xana.utils.hasTowerReplikaAtkOnce = false;
        }

        public void OnSkidEnters(Supercalculateur replika)
        {
            Debug.Log("OnSkidEnters " + replika.nom);

            // Towers and units are cleared only when switching to a different replika; re-entering
            // the same one keeps them, though the layout is still rebuilt below.
            if (lastReplikaVisited != replika.nom)
            {
                foreach (Tour tour in this.towerList)
                {
                    tour.Desactiver(Camp.NEUTRE);
                }

                LyokoGuideUtilities.ClearAllFromCurrentReplika();

                lastReplikaVisited = replika.nom;
            }

            DoMorph(replika.replikaSectorRef, replika.replikaLayoutSeed, replika);
        }

        void DoMorph(string replikaSectorRef, int replikaLayoutSeed, Supercalculateur _sc = null)
        {
            // Outside play mode a null supercomputer passes this check.
            if (_sc == null && Application.isPlaying)
            {
                Debug.LogError("impossible de morpher le territoire sans supercalculateur designé en mode PLAY");
                return;
            }

            isTowerGeneratorKo = false;

            KillContent();

            Debug.Log("DoMorph replikaSectorRef: " + replikaSectorRef + " | replikaLayoutSeed: " + replikaLayoutSeed.ToString());

            // The asset key is the prefix, then the sector ref, then the seed digits, so seed 3
            // gives a key ending in the sector ref followed by "3".
            Transform sectorReplikaAsset = GameSceneData.GetReplika("elementsTerritoire_replika" + replikaSectorRef + replikaLayoutSeed.ToString());

            elementTerritoires = Instantiate(sectorReplikaAsset, this.gameObject.transform);

            // The integer overload of Random.Range excludes the upper bound, so factoryNumber is 1
            // or 2.
            int factoryNumber = Random.Range(1, 3);

            Transform _factoryAsset = GameSceneData.GetEarthFactory("earthFactoryAsset" + factoryNumber);
            factoryAsset = Instantiate(_factoryAsset, AbstractWorldStage.instance.replikaFactory_parent.transform, true);

            TextAsset _recastReplika = GameSceneData.GetRecastReplika("RecastGraph_replika" + replikaSectorRef + replikaLayoutSeed.ToString());
            TextAsset _recastEarthFactory = GameSceneData.GetRecastEarthFactory("RecastGraph_earthfactory" + factoryNumber);

            // Additive loading keeps existing graphs, which is why KillContent removes the old
            // replika and factory graphs before this point.
            AstarPath.active.data.DeserializeGraphsAdditive(_recastReplika.bytes);
            AstarPath.active.data.DeserializeGraphsAdditive(_recastEarthFactory.bytes);

            SetupJumpPoints();


            //------ Récupération des points de réallocations des monstres :


            var componentsInParent = elementTerritoires.GetComponentsInChildren<Transform>();
            // Names must match exactly; each marker's renderer is turned off so it stays
            // invisible.
            foreach (Transform tr in componentsInParent)
            {
                if (tr.gameObject.name == "TourRelocalizationPoint_0")
                {
                    tourRelocalizationPoints[0] = tr;
                    tr.gameObject.GetComponent<MeshRenderer>().enabled = false;
                }
                if (tr.gameObject.name == "TourRelocalizationPoint_1")
                {
                    tourRelocalizationPoints[1] = tr;
                    tr.gameObject.GetComponent<MeshRenderer>().enabled = false;
                }
                if (tr.gameObject.name == "ExtremityRelocalizationPoint")
                {
                    extremityRelocalizationPoint = tr;
                    tr.gameObject.GetComponent<MeshRenderer>().enabled = false;
                }
            }


            nom = "replika" + replikaSectorRef;
            SetSectorID();


            superc = _sc;


            int pointCount = 0;
            foreach (Tour tour in towerList)
            {
                tour.OnMorph(tourRelocalizationPoints[pointCount].transform);
                pointCount++;
            }

            currentSeed = replikaLayoutSeed;

            // The sector is only created here when the supercomputer is already in the created
            // state.
            if (_sc.GetStatus() == VirtualBuildStatus.created)
            {
                Creer(true, false);
            }

            CheckTowerDockingBlocker();


            // The factory map is regenerated from the core sector, and the map program is notified
            // only once every program has loaded.
            ReplikaFactoryMap3D.Generate(_sc.GetCoreSector());
            if (ProgramsF.allPrgLoaded)
                ProgramsF.GetA_SC<PrgReplikaFactoryMap>().OnReplikaMorph();
        }

        public Pathfinding.RecastGraph GetReplikaFactory_RecastGraph()
        {
            // Returns the first recast graph whose lowercased name contains nomRecast, or null
            // when none does.
            foreach (NavGraph item in AstarPath.active.data.FindGraphsOfType(typeof(RecastGraph)))
            {
                if (item.name.ToLower().Contains(nomRecast))
                {
                    return (RecastGraph)item;
                }

            }
            return null;
        }

        public void TagOneTowerHadDocked()
        {
            // The flag lives on the supercomputer, so towers re-evaluate their docking blockers
            // right after it changes.
            superc.hadOneTowerDocked_duringThisTime = true;

            CheckTowerDockingBlocker();
        }

        public void UntagOneTowerHadDocked()
        {
            superc.hadOneTowerDocked_duringThisTime = false;

            CheckTowerDockingBlocker();
        }

        public void CheckTowerDockingBlocker()
        {
            foreach (Tour tour in this.towerList)
            {
                tour.CheckTowerDockingBlocker();
            }
        }

        public void KillContent()
        {
            // Objects are destroyed only while still parented here; Destroy is deferred and used
            // in play mode, DestroyImmediate in the editor.
            if (elementTerritoires != null && elementTerritoires.parent == this.gameObject.transform)
            {
                if (Application.isPlaying)
                    Destroy(elementTerritoires.gameObject);
                else
                    DestroyImmediate(elementTerritoires.gameObject);
            }

            if (factoryAsset != null && factoryAsset.parent == AbstractWorldStage.instance.replikaFactory_parent.transform)
            {
                if (Application.isPlaying)
                    Destroy(factoryAsset.gameObject);
                else
                    DestroyImmediate(factoryAsset.gameObject);
            }

            listeJumps.Clear();

            // Removes every recast graph whose lowercased name matches either the replika or the
            // factory pattern.
            foreach (NavGraph item in AstarPath.active.data.FindGraphsOfType(typeof(RecastGraph)))
            {
                if (item.name.ToLower().Contains("recastgraphreplika"))
                {
                    AstarPath.active.data.RemoveGraph(item);
                }
                else if (item.name.ToLower().Contains(nomRecast))
                {
                    AstarPath.active.data.RemoveGraph(item);
                }

            }

            BgVisuelColor = Color.white;
        }

        public override void OnSkidDemater()
        {
            // Runs the base handling first, then the same tower and unit shutdown as OnSkidLeaves,
            // without calling KillContent.
            base.OnSkidDemater();
            Camps.jeremie.DisableAllTowers(true);
            Camps.xana.DisableAllTowers(true);

            foreach (LyokoGuide lg in LyokoGuideUtilities.GetAllXanaUnits_OnSector(this))
            {
                if (lg.camp == Camp.XANA)
                {
                    if (lg.lgType == LgTypes.Monstre)
                    {
                        lg.PreLW_Devirt(PreLw_DevirtType.chute);
                    }
                    else
                    {
                        lg.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.chute);
                    }

                }
            }

            Camps.xana.utils.hasTowerReplikaAtkOnce = false;
        }
    }
}
