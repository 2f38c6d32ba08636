using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Pathfinding;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
public partial class LyokoGuide : LyokoElement
{
    public void ReleaseSupersmoke(bool fromReboot, bool _setUnconscious)
    {
        if (supersmokedBy == null)
        {
            return;
        }
        #region fast init
        // This is read before the grouping and supersmokedBy are cleared, because it needs the old
        // supersmoker.
        bool prevSupersmoke = !supersmokedBy.IsSelected() && IsSelected();
        global::DebugLogList.LogLyokoGuides(nom, "accesRoom");

        Grouping.Degrouper(this, false);
        // The link is cleared only when CanReleaseSupersmoke allows it. The effect, AI and lock
        // are still reset either way.
        if (CanReleaseSupersmoke())
        {
            supersmokedBy = null;
            LyokoGuideUtilities.RefreshSupersmokedList();
        }
        DeleteChildFx(FxType.supersmoked, false);
        RepositionAndTryEnableAI();
        EnableRvoController(true);
        AutoSetLocked();
        #endregion

        if (prevSupersmoke)
        {
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).OnSupersmokeReleased(this);
        }

        // After a reboot the warrior is not woken. Otherwise it wakes, and it is stunned unless it
        // should stay unconscious.
        if (fromReboot == false)
        {
            LyokoGuerrier.GetByName(nom).WakeUp();
            if (_setUnconscious == false)
            {
                LyokoGuerrier.GetByName(nom).SetStunned(1f, -7, false);
            }
        }
    }

    public void ExitActionInterface(bool direct = false)
    {
        if (currentActionInterface == ActionInterface.none)
        {
            return;
        }

        // The interface is marked closed before the UI is closed, so a re-entrant call returns at
        // the first check.
        currentActionInterface = ActionInterface.none;

        if (inTour)
        {
            TowerInterior3D.CloseInterface();
            return;
        }

        if (TerritoireCarthage.carthageInterfaceUser == this)
        {
            Reculer_interface(direct);
        }
    }

    public static bool IsLG_accessibleInCarthage(LyokoGuide lgHeros)
    {
        CarthagePos carthagePos = lgHeros.carthageProfile.cPos;
        // A guide counts as reachable in Carthage unless it is in one of the hospital elevator
        // states or the key room.
        return carthagePos != CarthagePos.hospitalingElevator &&
            carthagePos != CarthagePos.hospitalingElevator_towerList && carthagePos != CarthagePos.towerRoom && carthagePos != CarthagePos.keyRoom;
        
    }
    public void ForceKnockOut()
    {
        // PV is set below zero so the guide counts as knocked out before it leaves the battle.
        PV = -1;
        battleProfile.QuitBattle();
    }
    }
}
