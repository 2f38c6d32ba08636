/*
 * Lets a guide make a cocoon at its own position and enter it. The request is refused with a red
 * message when the guide lacks the action points the cocoon costs, drives a vehicle, or stands in
 * Carthage or a Replika Carthage. Otherwise the points are paid and the guide steps into the new
 * cocoon.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.UI;
using Translations;
using System.Linq;
using System;

namespace IFSCL.VirtualWorld
{
    public class LyokoGuideCocoonProfile : EnterableProfile
    {
        public void DoCreate()
        {
            // The checks run in this order, so a guide short of points is told about the points
            // first.
            if(lg.battleProfile.AP < BattleActionREF.GetByEnum(BattleAction.cocoon).cost)
            {
                MSG.AffMultiple_OnCurrent(VarG.twoPointsIndispo + MSG.GetSentence("noEnoughAP"), MSGcolor.red);
                return;
            }

            if (lg.vehicleProfile.IsDriver())
            {
                MSG.AffMultiple_OnCurrent(VarG.twoPointsIndispo + MSG.GetSentence("vehicleInUse"), MSGcolor.red);
                return;
            }

            if (lg.GetTerritoire().IsCarthageOrReplikaCarthage())
            {
                MSG.AffMultiple_OnCurrent(VarG.twoPointsIndispo + MSG.GetSentence("sectorIncompatible"), MSGcolor.red);
                return;
            }
            // Points are removed before the cocoon is created.
            lg.battleProfile.RemoveAP(BattleActionREF.GetByEnum(BattleAction.cocoon).cost);
            
            VmapCocoon cocoon = VmapCocoon.Create(lg.GetTerritoire(), transform.position);
            // The guide enters only when Create returned a cocoon.
            if (cocoon != null) 
            {
                GetInside(cocoon);
            }
            
        }
    }
}
