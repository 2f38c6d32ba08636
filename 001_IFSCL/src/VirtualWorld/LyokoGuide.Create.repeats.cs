/*
 * ChargeablePreLW_Devirt switches a created guide to the XANA camp, clears its orders and
 * objective, and refreshes its look and com card. A guide holding a com card then enters direct
 * combat through it. The method does nothing before creation or once PreLW devirtualisation has
 * started.
 */
using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using LanvoVo;
using JetBrains.Annotations;
using Pathfinding;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        public void ChargeablePreLW_Devirt() 
        {
            if(status == VirtualBuildStatus.notCreated || PreLW_Devirt_Started)
                return;

            camp = Camp.XANA;
            orderProfile.DeleteAllOrders();
            DeleteObjectif();
            SetupAppearence();
            Update_NumComCard();

            if (HasComCard())
            {
                PrgComCarte.GetCCByID(numero_Ca).DirectCombat();
            }
        }
    }
}
