using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
    //for a LyokoGuide, MonoBehavior component that gives all variables for a single carthage profile
    public partial class CarthageProfile : MonoBehaviour
    {
        //enters the maze.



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
