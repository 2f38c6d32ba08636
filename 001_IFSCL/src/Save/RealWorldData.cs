/*
 * Takes a snapshot of real-world scene state as plain ints, bools, floats and strings, storing
 * enum values as ints. The constructor always reads the laptop first, then, given a stage, copies
 * the elevator from it and the rest from static singletons. Those singletons must exist when it
 * runs.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Save
{
    public class RealWorldData
    {
        //ELEVATOR
        public int evPosIndex = 0;
        public bool evDOp = false;
        public float evPosFloat = 0f;
        public string evP = "0000";
        public bool evLck = false;

        //DAM LAB
        public bool dDamLabLck = false;
        public string dDamLabP = "0123";

        //CIRCUIT
        public bool hasCircuitsMissing = false;
        public bool hasCircuitsDefective = false;
        public bool hasCircuitsLocked = false;
        /// <summary>
        /// Stays -1 when the constructor returns early without a stage.
        /// </summary>
        public int scRequiredConfigID = -1;

        //PIPO
        public bool bridgeCamReversed = false;
        /// <summary>
        /// Stays null until the constructor builds it from the four consoles, and also when no
        /// stage is given.
        /// </summary>
        public PupitreSubData[] pSubData = null;
        public int lpOcs = (int)OpenCloseStatus.closed;
        public string lpPos = "";

        //SCANNERS
        public ScannerSubData[] scannerSubData = null;

        //SC
        public ScConfigNames[] scCircuits = new ScConfigNames[0] { };
        public bool manholeParkOpened = false;
        public int scWorkingStatus = (int)Supercalculateur.WorkingMode.normal;
        public int scState = (int)Supercalculateur.ScState.running;
        public bool scIrisAutoLockOnClose = false;
        public int labChairOcs = (int)OpenCloseStatus.closed;
        public int labPupitreMecanismOcs = (int)OpenCloseStatus.closed;
        public bool scMount2010 = false;
        public int scLightSetup = -1;
        public float scBatteryEnergy = -1f;
        public RealWorldData(RealWorldStage data)
        {
            // The laptop is read before the stage null check, so even a snapshot made without a
            // stage records where the laptop sits and its open state.
            if (LaptopDynamic.instance == null || LaptopDynamic.instance.currentPos == null)
            {
                lpPos = "";
                lpOcs = (int)OpenCloseStatus.closed;
            }
            else
            {
                lpPos = LaptopDynamic.instance.currentPos.UUID;
                lpOcs = (int)LaptopDynamic.instance.interactiveOpenClose.openCloseStatus;
            }
            // Without a stage every later field keeps its default value.
            if(data == null)
            {
                return;
            }
            evPosIndex = data.elevator3D.positionIndex;
            evPosFloat = data.elevator3D.positionFloat;
            // A door that is nearly open is saved as open.
            evDOp = data.elevator3D.IsOpenedOrAlmost();
            evP = data.elevator3D.lockingPassword;
            evLck = data.elevator3D.locked;

            dDamLabLck = DamCorridorLocManager.doorLabLocked;
            dDamLabP = DamCorridorLocManager.doorlockingPassword;

            hasCircuitsMissing = SupercCircuitsManager.Instance.hasMissingCircuits;
            hasCircuitsDefective = SupercCircuitsManager.Instance.hasDefectiveCircuits;
            hasCircuitsLocked = SupercCircuitsManager.Instance.hasLockedCircuits;
            scRequiredConfigID = SupercCircuitsManager.Instance.requiredConfig.identifiant;

            bridgeCamReversed = FactoryBridgeLocManager.instance.camReversed;

            manholeParkOpened = Manhole.opened;
            // Replaces the empty default array with the circuit config names from the circuits
            // manager.
            scCircuits = SupercCircuitsManager.Instance.GetCurrentConfigNames_AndAddOnesIn_OpenPanels();
            scWorkingStatus = (int)SupercalculateurLocManager.instance.workingStatus;
            scState = (int)SupercalculateurLocManager.instance.status;
            scIrisAutoLockOnClose = SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose;
            labChairOcs = (int)LabLocManager.instance.armChair.openCloseStatus;
            labPupitreMecanismOcs = (int)LabLocManager.instance.pupitre.openCloseStatus;

            scMount2010 = SupercalculateurLocManager.instance.supercManager.mount2010.activeSelf;
            scLightSetup = (int)SupercalculateurLocManager.instance.scLightSetup;
            scBatteryEnergy = ScBattery.GetEnergyValue();

            

            // The order Sc, Pc, Lp, Ca fixes which array index belongs to which console.
            pSubData = new PupitreSubData[] 
            { 
                new PupitreSubData(PupitreSc.instance),
                new PupitreSubData(PupitrePc.instance),
                new PupitreSubData(PupitreLp.instance),
                new PupitreSubData(PupitreCa.instance),
            };

            // Only the first three scanners are stored, and indexing fails if Scanner.liste holds
            // fewer than three.
            scannerSubData = new ScannerSubData[]
            {
                new ScannerSubData(Scanner.liste[0]),
                new ScannerSubData(Scanner.liste[1]),
                new ScannerSubData(Scanner.liste[2]),
            };
        }
    }
}
