/*
 * Runs a timed maze on a virtual build. Opening puts a blip effect on every special tile, with one
 * tile picked at random as the key, and starts a countdown. Either the countdown's end closes the
 * maze through CloseMaze, or winning the key fight clears it early. statusM tracks the maze's own
 * phase beside the build's created/notCreated status, and most changes of phase refresh the
 * sensors program's text colour. Init must run first so the tile list, the shared prefabs and
 * countdownUnit exist, and OpenMaze_Start only acts once CloseMaze_End has set statusM to
 * closed_Unresolved.
 */
namespace IFSCL.VirtualWorld
{
    using System.Collections.Generic;
    using IFSCL.Programs;
    using System.Linq;
    using System;
    using UnityEngine;

    public class MazeManager : VirtualBuild
    {

        /// <summary>
        /// Blip instances made by OpenMaze_Start. ClearMaze only empties this list; the objects
        /// themselves are destroyed as children of the special tiles.
        /// </summary>
        public List<GameObject> tilesFX = new List<GameObject>();

        public CountdownUnit countdownUnit;
        public bool affMessage1Unique;
        public bool affMessage2Unique;
        /// <summary>
        /// Set in Init and walked by every tile loop here, so each of those methods depends on Init
        /// having run first.
        /// </summary>
        public List<MazeSpecialTile> mazeSpecialTiles;

        /// <summary>
        /// The maze phase, kept apart from GetStatus(). It gates both CloseMaze and OpenMaze_Start.
        /// </summary>
        public MazeStatus statusM;
        /// <summary>
        /// The tile that got the key blip at the last opening. ClearMaze does not clear it, so
        /// OnEndBattleForKey can still read its position.
        /// </summary>
        public GameObject keyTile;

        #region meduse
        /// <summary>
        /// Static, so all instances share these prefabs. Only the first Init call loads them.
        /// </summary>
        [System.NonSerialized]
        public static UnityEngine.Object prefabBlipkey;
        [System.NonSerialized]
        public static UnityEngine.Object prefabBlipenemy;
        #endregion
        /// <summary>
        /// Returns the first tile in list order within 5 units, whether it is active or already
        /// called. It returns null if none is close or the list is empty.
        /// </summary>
        public MazeSpecialTile GetSpecialTile_IfClose(Vector3 guidePosition)
        {
            foreach (MazeSpecialTile ts in mazeSpecialTiles)
            {
                if (Vector3.Distance(guidePosition, ts.gameObject.transform.position) < 5f)
                {
                    return ts;
                }
            }
            return null;

        }

        /// <param name="lgPos"></param>
        public bool CallIfSpecialTileClose(Vector3 lgPos)
        {
            // Fires at most one tile: the first active, not yet called tile within 5 units gets
            // CallAction, and the method returns true. Otherwise it returns false.
            foreach (MazeSpecialTile ts in mazeSpecialTiles)
            {
                if (ts.isActiveAndEnabled && (ts.hasbeenCalled == false) && (Vector3.Distance(lgPos, ts.gameObject.transform.position) < 5f))
                {
                    ts.CallAction();
                    return true;
                }
            }
            return false;

        }

        /// <param name="tilePos"></param>
        public bool CallIfSpecialTile(Vector3 tilePos, Vector3 tileLocalPos)
        {
            // Same rule as CallIfSpecialTileClose, but with a tighter radius of 4 units.
            // tileLocalPos is never read.
            foreach (MazeSpecialTile ts in mazeSpecialTiles)
            {
                if (ts.isActiveAndEnabled && (ts.hasbeenCalled == false) && (Vector3.Distance(tilePos, ts.gameObject.transform.position) < 4f))
                {
                    ts.CallAction();
                    return true;
                }
            }
            return false;
        }

        #region  Maze Status Checks
        public void Init(TerritoireCarthage t)
        {
            // This is the territory's own list object, so changes on either side show in both.
            mazeSpecialTiles = t.mazeSpecialTiles;
            if (prefabBlipkey == null)
            {
                prefabBlipkey = GameSceneData.instance.FX_BlipCarthageKey_Prefab;
                prefabBlipenemy = GameSceneData.instance.FX_BlipCarthageEnemy_Prefab;

            }

            // A countdown end calls CloseMaze_OnCountdownEnd. The two inline delegates stop the
            // first audio source on the countdown program's graph.
            countdownUnit = CountdownUnit.CreateNew("maze", ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).graph.countdownDisplay,
                CloseMaze_OnCountdownEnd, delegate { ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).graph.audioSources[0].Stop(); },
                null, delegate { ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).graph.audioSources[0].Stop(); });
            SetNom("maze");
            GenerateBuildInfo("maze", VirtualBuildWindow.structureAssembler, 1, true);
        }

        private void CloseMaze_OnCountdownEnd()
        {
            CloseMaze(false, false);
        }

        public override void OnStatusUpdated()
        {
            // Copies the build status onto carthageParam's maze flag. Any other status leaves the
            // flag as it is.
            switch (GetStatus())
            {
                case VirtualBuildStatus.notCreated:
                    VarG.carthageParam.EnableMaze(false);
                    break;
                case VirtualBuildStatus.created:
                    VarG.carthageParam.EnableMaze(true);
                    break;
            }
        }

        public void Raz()
        {
            // Both flags are true, so even a resolved_OR_Disabled maze is closed. If the maze is
            // already closed or closing, CloseMaze returns early, but the reset and the interrupt
            // below still run.
            CloseMaze(true, true);
            countdownUnit.Reset();
            MazeGenerator.Instance.InterruptClosing_IfStarted();
        }

        #endregion
        #region Resolve & Disable
        public void OnEndBattleForKey()
        {
            Debug.Log("OnEndBattleForKey");
            // The bridge is placed from keyTile before ClearMaze resets the tiles. statusM is not
            // changed on this path.
            CarthageBridge.SetKeyRoomBridge_Position(keyTile.transform.position);
            ClearMaze();
            countdownUnit.Stop();
            MSG.AffMultiple(MSG.GetWord("mazeResolved"), OSTarget.SC, MSGcolor.blue);
            VarG.carthageParam.ResolveMazeKey();
            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).KeyActivated_CallAnim();
            LyokoGuideUtilities.ManageLyokoGuides_OnMazeResolved();
            // The close-delay coroutine is started only while the graph object is active, because
            // Unity cannot start a coroutine on an inactive GameObject.
            if (ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).graph.gameObject.activeSelf)
            {
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).graph.StartCoroutine(ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).graph.StartCloseDelay());
            }
        }

        #endregion
        #region core
        public void ClearMaze()
        {
            MazeGenerator.Instance.InterruptClosing_IfStarted();
            MazeGenerator.Instance.carthageKeyModel.gameObject.SetActive(false);
            tilesFX.Clear();
            // Destroys the blip children of each tile, then resets the tile. Unity defers Destroy
            // to the end of the frame, so looping over the transform while destroying its children
            // does not skip any.
            foreach (MazeSpecialTile ts in mazeSpecialTiles)
            {
                foreach (Transform t in ts.gameObject.transform)
                {
                    GameObject.Destroy(t.gameObject);
                }
                ts.Reset();
            }
        }
        #endregion
        public void UpdateTimer()
        {
        }


        #region Connect Discovery Functions

        private void CloseMaze(bool direct, bool evenIfNotEnabled)
        {

            // Example: the countdown ends while statusM is resolved_OR_Disabled, so
            // evenIfNotEnabled is false and the method returns here. Raz passes true, so the same
            // state goes on to close.
            if (statusM == MazeStatus.closed_Unresolved || statusM == MazeStatus.closing_Unresolved || (!evenIfNotEnabled && statusM == MazeStatus.resolved_OR_Disabled)) return; //arrêt pour les states d'exceptions

            // statusM moves to closing_Unresolved only while the build is created. Otherwise it
            // keeps its current value.
            if (GetStatus() == VirtualBuildStatus.created)
            {
                statusM = MazeStatus.closing_Unresolved;
            }
            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).UpdateTextColor_FromMaze();
            ClearMaze();
            Debug.Log("debutFermetureLabyrinthe");
            if (GetStatus() == VirtualBuildStatus.created)
            {
                MSG.AffMultiple(MSG.GetWord("mazeClosed"), OSTarget.SC, MSGcolor.blue);
            }
            Debug.Log("debutFermetureLabyrinthe_p1");
            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).MazeClosing_CallAnim();
            Debug.Log("debutFermetureLabyrinthe_p2");
            countdownUnit.Stop();
            Debug.Log("debutFermetureLabyrinthe_p3");
            LyokoGuideUtilities.ManageLyokoGuides_OnMazeClosing();
            Debug.Log("debutFermetureLabyrinthe_p4");
            // ClearMaze above has already interrupted any close in progress before this new one
            // starts.
            MazeGenerator.Instance.StartClose(direct);
        }


        public void CloseMaze_End()
        {
            Debug.Log("CloseMaze_End");
            // closed_Unresolved is set only while the build is created, and OpenMaze_Start needs
            // that value to reopen.
            if (GetStatus() == VirtualBuildStatus.created)
            {
                VarG.carthageParam.EnableMaze(true);
                statusM = MazeStatus.closed_Unresolved;
            }
            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).UpdateTextColor_FromMaze();

            // The countdown window is closed only if it is open.
            if (ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).IsOpen())
            {
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).CloseWin(false);
            }
            MazeGenerator.Instance.carthageKeyModel.gameObject.SetActive(false);
        }

        public GameObject GetKeyTile()
        {
            return keyTile;
        }
        #endregion
        #region  Display On/Off
        public void OpenMaze_Start()
        {
            // Only a closed maze opens. Calls during any other phase do nothing.
            if (statusM != MazeStatus.closed_Unresolved) return;
            if (!ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).IsOpen())
            {
                ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).Execution(true);
            }
            ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).graph.SetCountdownReady();
            statusM = MazeStatus.opening_Unresolved;
            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).UpdateTextColor_FromMaze();
            VarG.meduseFonction.usedOncePerMaze = false;
            ClearMaze();




            // The upper bound is exclusive, so with 5 tiles this picks an index from 0 to 4. With
            // 0 tiles it returns 0, the loop never runs, and keyTile keeps its old value.
            int keyTileId = UnityEngine.Random.Range(0, mazeSpecialTiles.Count);




            for (var i = 0; i < mazeSpecialTiles.Count; i++)
            {
                GameObject p;
                if (i == keyTileId) { //le territoire a besoin de la kepytile pour le faire disparaitre sinon ce sera un permanent non attendu
                  p = Instantiate(prefabBlipkey, mazeSpecialTiles[i].gameObject.transform) as GameObject;
                    p.SetActive(true);
                    mazeSpecialTiles[i].Init(true);
                    p.GetComponent<Animator>().enabled = true;
                    p.GetComponent<Animator>().Play("fx_BlipCarthageKey", -1, 0f);
                    // Stored for OnEndBattleForKey and GetKeyTile.
                    keyTile = mazeSpecialTiles[i].gameObject;
                }
                else
                {
                    p = Instantiate(prefabBlipenemy, mazeSpecialTiles[i].gameObject.transform) as GameObject;
                    p.SetActive(true);
                    // Enemy tiles are activated here; the key tile is not.
                    mazeSpecialTiles[i].gameObject.SetActive(true);
                    mazeSpecialTiles[i].Init(false);
                    p.GetComponent<Animator>().enabled = true;
                    p.GetComponent<Animator>().Play("fx_BlipCarthageEnemy", -1, 0f);

                }
               





                // Places the blip half a unit above the tile's origin, with its local rotation
                // zeroed.
                p.transform.localPosition = Vector3.zero + Vector3.up * 0.5f;
                p.transform.localRotation = Quaternion.Euler(0, 0, 0);
                tilesFX.Add(p);
            }
            countdownUnit.Launch();
            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).OnMazeOpenEvent();
            ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).Execution(true);
            // OpenMaze_End runs straight away, so opening_Unresolved holds only during this call.
            OpenMaze_End();
        }
        public void OpenMaze_End()
        {
            VarG.carthageParam.OnMazeOpenEnded();
            // Marks the maze as fully open, after carthageParam has been told and before the
            // generator is.
            statusM = MazeStatus.opened_Unresolved;
            MazeGenerator.Instance.OnMazeOpenEnded();
            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).UpdateTextColor_FromMaze();


        }




        #endregion
    }

}
