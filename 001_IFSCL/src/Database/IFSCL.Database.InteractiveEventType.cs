// The enums and classes of this namespace (InteractiveEventType, TargetType, RkInteractionType, LevelableType, TextDiaryFile, ...)
// are named without a using by their callers all over the IFSCL namespaces; one global using points them here.
global using IFSCL.Database;
namespace IFSCL.Database
{
    /// <summary>
    /// IDENTIQUE dans IFSCL dans la base des interactifs "EVT_TAG" pour auto-import de l'enum
    /// </summary>
    public enum InteractiveEventType
    {
        none,
        /// <summary>
        /// futureOnly is 1. The old error value 0 now maps to none.
        /// </summary>
        futureOnly, // EV_OldError = 0 ==> None
        evPushBoxUp,
        evPushBoxDown,
        digicodePassword,
        evExtBoxButton,
        spawnDynamicInterface,
        armChair,
        digicodeInt,
        mainframeCables,
        evFuseHolderUp,
        supercPushLever,
        supercPutBattery,
        openInventoryCircuit,
        lecteurTakeCircuit,
        lookAtNuclearDisplay,
        digicodeSuperC,
        lookAtDerivatorDisplay,
        bed,
        evDerivatorTakeHeadset,
        evDerivatorPutHeadset,
        evScBatteryTake,
        evScAntiradSuitCheck,
        doorNotDisturbHim,
        doorNotDisturbHer,
        doorNotDisturbThem,
        chairDefault,
        pupitreClick,
        /// <summary>
        /// Kept so that every member after it keeps its number.
        /// </summary>
        digicodeLab16, //old
        evSewerDestinations,
        doorTo,
        doorKnock,
        fpsZone,
        evOpenInventory_Cd,
        evOpenInventory_Usb,

        //tuto
        realGuide,
        simpleGoTo,
        evTakeCdFromLecteur,

        evOpenInventory_Fd,
        evTakeFdFromLecteur,
        evObserveItem,

        doorIsLocked,
        evOpenInventory_Book,
        climbLadderScript,
        armoire,
        casier,
        bedroomJ_Drawer,
        /// <summary>
        /// The explicit value pins this member to 47. Every member after it counts up from 47, so
        /// evToggleHoloscan is 48.
        /// </summary>
        removeINTERACTIVITY = 47,
        /// <summary>
        /// Adding or removing a member above this point does not move the values from here on, but
        /// it can make an earlier member collide with 47.
        /// </summary>
        evToggleHoloscan,
        eventResults,
        scannerCommandBox,
        openHatchScript,
        evTakeItemTPS,
        jumpToScript,
        callEchoesSequence,
        openCloseHoloSocle,
        btNothingHere,
        createStickyNote,

        // Virtu
        callCablePuzzleSequence,

        // Lab16
        callNeuralPuzzleSequence,

        // Holovis
        callHolovisSequence,
        
        // Shop
        callShopSequence,

        // Social
        callSocialSequence,

        // Schools
        openLocker,
        telescope,
        studyHereCh02,


        // Holopanel
        holopanel_lockCrdX,
        holopanel_lockCrdY,
        holopanel_lockCrdZ,

        holopanel_sendData,

        //Usb
        evOpenInventory_Chip,
        laptopCloseOpen,
        evTakeChipFromLecteur,

        // World2 Overv
        openCloseRemovablePanel,

        // Circuits
        fpsZoneCircuits,
        fpsZoneLabHoloPanel,
        fpsZoneLabFloorPanel,
        climbAerationGrid,

        tidyUpWardrobe,// Jeremy room + Lab 16
        changeClothesGeneric, // Jeremy Room + Lab 16

        //aerationgrid
        tryOpenAerationGrid,

        // World 4
        evTakeItemFPS,

        grabRopeScript,

        //MetroStation
        callDistrictTravel,

        // matcha room
        readInfoSign,
        evGiveRevision_Fd,

        photobooth,
        /// <summary>
        /// This is the last member. New events should be appended so the imported tags keep their
        /// numbers.
        /// </summary>
        enterScanograph,
        // Names the real-world files use, written from their callers (helper realworld).
        CDRom, climbRope, computerScreen, cpu, doorBell, doorPeek, evActivationChip, evCloseSAS, evDerivatorBack, evDerivatorDisplay, evDerivatorFront, evEquipMask3_lab09, evGivePapyBook, evIntCadi_Locker, evIntDigicode, evIntTerminal, evListeningSensor_PilotSide, evLocalisateurOptions, evLocalisateurStart, evLocalisateurStop, evLockedDoor, evOpenInventory_Chalumeau, evOpenInventory_Circuit, evOpenInventory_Ipad_gymLocker, evOpenInventory_Items, evOpenInventory_Locker, evOpenInventory_PapyBook, evOpenPOD, evPassivatorOptionalOpen, evPasswordBox_lab04, evPasswordBox_lab16, evReadBook, evReadPoster, evToggleHdd, evTransportEmpties, evWatchTV, ev_Nothing, evgiveBookToOldman, exitGuide, exitSleepPod, getInterfaceMask, isDoorLocked, openJournal, openTrapScript, powerOnOffScriptOnlyEvent, slitn, startPhoneCall, stickyNote, teleportCube, unfoldRoll, unset, verySpecial_Checkpoint,
        // Name InteractiveEvent.cs and RealWorldCanvas use (the laptop spawned by hand), written from their callers (helper ui2).
        spawnLaptopManually,
        // Names the RealWorld files use, written from their callers (helper real).
        evScBatteryPut, evScManettePush,
        // An element that starts its ActivitySet's social sequence, written from InteractiveEvent's caller (helper src).
        doActivitySet

    }
}
