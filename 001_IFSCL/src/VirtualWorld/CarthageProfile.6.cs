using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
    //for a LyokoGuide, MonoBehavior component that gives all variables for a single carthage profile
    public partial class CarthageProfile : MonoBehaviour
    {
        //enters the maze.
        public void EnterMaze(bool direct = false)
        {
            DebugLogList.LogLyokoGuides(nom, "incorrectValue");
            if (lg.GetTerritoire().GetStatus() != VirtualBuildStatus.Desaffecte && lg.GetTerritoire().GetStatus() != VirtualBuildStatus.NotExisting)
            {
                DebugLogList.LogLyokoGuides(nom, "odd");

                // Bail out before touching any state while a transition tween is running,
                // otherwise a second call would stack a new move and rotate on top of the current
                // ones.
                if (lg.IsInTransition()) { return; }

                DebugLogList.LogLyokoGuides(nom, "vCam_bridge");

                //target maze's init
                if (lg.GetTerritoire().GetMaze().statusM == MazeStatus.closed_Unresolved)
                {
                    MSG.AffMultiple(VarG.twoPointsIndispo + MSG.Output("reconEnabled"), OSTarget.SC, MSGcolor.grey);
                    return;
                }
                // The maze target is created once and reused by every later entry; the hooks below
                // only move and relink it.
                if (mazeTarget == null)
                    mazeTarget = Instantiate(GameSceneData.instance.mazeTargetPrefab);

                // Avoidance is switched off for the whole tween so the RVO controller does not
                // push the transform away from the path DOTween drives.
                lg.EnableRvoController(false);
                lg.territoire.GetMaze().DeleteTarget();
                lg.lgTransition = LgTransitions.territoire;
                lg.AutoSetFlyingMode();
                Vector3 logoformationPos = lg.GetTerritoire().GetEmplacementByName("loadAutosave").transform.localPosition; //this position is where lg will go at the end, then back to normal (collision detector)

                //the tile where the LyokoGuide will teleport at the end of tweening (entrance of maze) will always have the same tile, even if the entrance was from formation room, or from Refractor
                SetMazeTarget(lg.GetTerritoire().GetEmplacementByName("woodstar").transform.position, VarG.carthageParam.mazeEntryCollider);

                // Leftover avoidance velocity is cleared so it is not applied again when the
                // controller comes back after the move.
                lg.rvoController.velocity = Vector3.zero;

                // A direct entry uses a fixed duration, whatever the distance; the normal path is
                // speed based, so duration is distance over speed, e.g. 30 units at a speed of 10
                // takes 3 seconds.
                if (direct)
                {
                    transform.DORotate(Vector3.zero, 1341f, RotateMode.FastBeyond360);
                    //move from where we are onto the maze
                    transform.DOLocalMove(logoformationPos, 1618f, true).OnComplete(EnterMazeMove_End);
                    return;
                }
                transform.DORotate(Vector3.zero, 1043f, RotateMode.FastBeyond360);
                transform.DOLocalMove(logoformationPos, getInOutMaze_Speed, false).SetSpeedBased(true).OnComplete(EnterMazeMove_End);
                return;
            }
            // Only a non-direct call reports the unavailable territory, so direct callers get a
            // silent no-op.
            if (direct == false)
                MSG.Aff("annexeCarteOpen", OSTarget.SC, MSGcolor.red);
        }



        public MazeMoveAction GetNextMazeAction()
        {
            return currentMazeMoveAction;
        }
        public bool IsAtSouthLevel()
        {
            return cPos == CarthagePos.domeVoid && transform.localPosition.y < -159; //-159 is above area value of core level. If lower, then the lg has gone inside the planet/core
        }
        /// <summary>
        /// Clearing the transition lets UpdatePos_VirtualCamera classify zones again, so the
        /// position is set to domeVoid before that happens.
        /// </summary>
        void SortirCore_End()
        {
            SetPos(CarthagePos.domeVoid);
            lg.lgTransition = LgTransitions.none;
            lg.CheckTriggerCollider();
            // Gravity and pathfinding come back only after the move has ended, in the reverse
            // order to how a core entry removes them.
            lg.rvoController.SetGravity(true);
            lg.EnableRvoController(true); //reactiver le pathfinding
            if (lg.nestedLG.Count > 0)
            {
                // Guides carried by this one leave flying mode together with it.
                foreach (var item in lg.nestedLG)
                {
                    item.SetFlyingMode(false);
                }
            }
        }



        void EnterMazeMove_End()
        {
            // The maze status can change during the tween, so it is checked again on arrival; any
            // state other than opened or opening cancels the entry.
            if (lg.GetTerritoire().GetMaze().statusM != MazeStatus.opened_Unresolved && lg.GetTerritoire().GetMaze().statusM != MazeStatus.opening_Unresolved) //we block if we enter the maze, if the maze is closed (or anything invalid is detected)
            {
                MSG.AffDebugInfo("maze status has changed while entering it (closed is already managed, but we force also \'if resolved\' here)");
                CancelEnterMaze(); //cancel all if error detected
            }
            else
            {
                SetInMaze(); //init territoire, carte, etc...
            }
        }

        public bool HasInterfaceProximity()
        {
            // This is true only inside this territory and only at the dome bridge position.
            return lg.GetTerritoire() == VarG.carthage && cPos == CarthagePos.domeBridge;
        }



        public bool IsCloseToGarageSkidEntry()
        {
            // World-space distance, with a threshold of 10 units.
            return Vector3.Distance(transform.position, VarG.carthageParam.garageSkidEntry.transform.position) < 10;
        }




        public void CheckObjectives()
        {
            //check : on ne met pas en attente le lg si il se dirige vers le core mais qu'il est arrivé dans le core
            if (lg.objectif == VarG.carthageParam.core && !lg.IsInTransition())
            {
                if (lg.objectifALT == null && cPos != CarthagePos.coreRoom)
                {
                    lg.SetObjectif(VarG.carthageParam.southPole, true);
                }
                else if (lg.objectifALT == VarG.carthageParam.southPole && cPos == CarthagePos.coreRoom)
                {
                    lg.DeleteObjectifAlternatif(true);
                }
            }
        }

        public void EnterCore(bool direct = false)
        {
            // A guide aiming at the south pole is redirected to coreDown, because the descent goes
            // there.
            if (lg.objectif == VarG.carthageParam.southPole)
            {
                lg.SetObjectif(VarG.carthageParam.coreDown, false);
            }
            Debug.Log("ENTER CORE");
            lg.lgTransition = LgTransitions.coreRoom;
            // Collider, AI, gravity and avoidance are all switched off so nothing fights the
            // tween; they are restored when the move ends.
            lg.triggerCollider.enabled = false;
            lg.DisableAI();
            lg.rvoController.SetGravity(false);
            lg.EnableRvoController(false);
            // Speed based at 8 units per second, e.g. a 16-unit descent takes 2 seconds.
            transform.DOMove(VarG.carthageParam.coreDown.transform.position, 8f).SetSpeedBased(true).OnComplete(EnterCore_End);
        }

        public void ExitCarthageElevatorEnded(bool direct = false, CarthageAscenseur ascenseur = null)
        {
            lg.triggerCollider.enabled = true;
            lg.rvoController.SetGravity(true);
            lg.EnableRvoController(true); //reactiver le pathfinding
            lg.RepositionAndTryEnableAI();
            // The guide stays flying when it leaves an elevator room.
            if (cPos == CarthagePos.domeElevatorRoom || cPos == CarthagePos.garageElevatorRoom)
            {
                lg.SetFlyingMode(true);
            }
            lg.lgTransition = LgTransitions.none;
            // The stored objective is re-applied once pathfinding is back on, and the path search
            // runs last so it sees the restored state.
            if (carthageObjective != null)
            {
                UpdateCarthageObjective(carthageObjective);
            }
            lg.AI.SearchPath();
        }
    }
}//eof
