namespace IFSCL
{
    /// <summary>
    /// Values are implicit and positional: none = 0, cathedral = 1, and so on. Inserting or
    /// removing a member renumbers every later one, so any stored or cast integer would then name a
    /// different place. New members go at the end.
    /// </summary>
    public enum LocationProperty
    {
        /// <summary>
        /// As the zero value, none is what an unassigned field or default(LocationProperty) holds.
        /// </summary>
        none,
        cathedral,
        lab,
        scanners,
        superc,
        bayroom,
        control,
        factoryBoiler,
        factoryMachines,
        closedElevator,
        frontier,
        kadic,
        library,
        bedroomJ,
        classroomScience,
        hermitage,
        corridorCat,
        gymArcades,
        turbines,
        infirmary,
        classroomClassic,
        woods,
        cable,
        machines2,
        hermitageGarden,
        hermitageKitchen,
        hermitageSalon,
        testRoomGrey,
        corridorNeural,
        dormBoys,
        arcadesA,
        arcadesB,
        arcadesC,
        bridgeFactory,
        bedroomMathias,
        bedroomJim,
        bedroomNicoHerve,
        bedroomSissi,
        bedroomAelita,
        bedroomMillyTamiya,
        bedroomUlrichOdd,
        parkRoadEntrance,
        secretariat,
        dormShowers,
        cagibi,
        canteen,
        pathwayE,
        gym,
        egouts,
        ishihouse,
        city,
        woodsCrossroad,
        woodsRoad,
        cliffside,
        hermitageEntranceINT,
        factory,
        hermitageBedroom,
        hermitageOffice,
        schoolYardScience,
        schoolyardA,
        schoolyardB,
        schoolyardC,
        hermitageBoiler,
        deadTree,
        kadicEntrance,
        annexEntrance,
        parkToolshed,
        dormBoiler,
        parkEgouts,
        adminArchives,
        adminHall,
        adminEntrance,
        ishiBedroomParents,
        gymLockers,
        gymCorridor,
        gymStorage,
        bedroomWilliam,
        adminFront,
        gymBoiler,
        annexHall,
        annexCorridor,
        annexAuditorium,
        infirmaryOffice,
        factoryShore,
        dormGF,
        lureOut,
        woodsEntrance,
        trainingCamp,
        pathwayA,
        pathwayB,
        clearingA,
        clearingB,
        testRoomOrange,
        testRoomBlue,
        testRoomGreen,
        testSceneGeneral,
        gymField,
        arcadesF,
        gare,
        damLab,
        damCorridor,
        river,
        dormGirls,
        besaid,
        damMeetingRoom,
        towerCorridor,
        towerInterior,
        awakening,
        damStairs,
        damRedCorridor,
        damHangar,
        damBridge,
        genevaHotelRoom,
        abattoirs,
        coffeeStreet,
        schoolyardA2,
        delmasOffice,
        parkBigTree,
        parkLong,
        damTurbines,
        dormStairsBoys,
        bedroomJ2,
        toilets,
        frontFactory,
        pathwayC,
        buffer,
        sewerStairs,
        ishiStreet,
        bedroomBastien,
        bedroomChristophe,
        introVideo,
        hermitageEntranceExt,
        ishiBedroom,
        ishiCorridor,
        ishiKitchen,
        ishiGarden,
        ishiSalon,
        ishiUpFloor,
        ishiBathroomEXT,
        ishiBathroomINT,
        damParking,
        annexFloor,
        bedroomMatthieu,
        bedroomJulien,
        gymBackyard,
        testRoomBlack,
        scienceCorridor,
        scienceHall,
        scienceCorridorLower,
        scienceComputerRoom,
        damArchives,
        scannersDamaged,
        pathwayD,
        factoryShoreRight,
        cathedralDamaged,
        gareLyon,
        replikaBuffer,
        underground,
        monmartre,
        dojo,
        factorySkies,
        monmartreFlat,
        bayroomDamaged,
        countryRoad,
        monmartreView,
        sewerSide,
        sewerHermitageStairs,
        sewerFactoryLadder,
        sewerHub,
        sewerKadicStairs,
        raffort,
        adminCorridor,
        scienceRoof,
        scienceRoofStairs,
        neuralRoom,
        parkRoadAnnex,
        schoolyardE,
        schoolyardscienceback,
        adminRoadFront,
        parkRoadAngle,
        concertHall,
        testRoomHall,
        gareLockers,
        gareHall,
        pathwayF,
        cliffedge,
        dormExtFacade,
        damOffice,
        damLockers,
        kiosqueStreet,
        mountainCabin,
        dormAtticMain,
        dormJim,
        dormStairsGirls,
        dormStairsAttic,
        testRoomPuzzle,
        adminRoadAngle,
        annexBackdoor,
        schoolyardScienceRoad,
        anniv13,
        roomDonator,
        genevaHotelCorridor,
        genevaHospital,
        classroomVariation,
        bakeryPastry,
        factoryBoilerk,
        woodsAngle,
        hermitageSalonDamaged,
        hermitageEntranceIntDamaged,
        hermitageKitchenDamaged,
        hermitageGardenDamaged,
        scannerKing,
        dormAtticCorner,
        dormAtticExit,
        dormAtticStairsExt,
        memoryVoid,
        genevaHotelLounge,
        genevaHotelExt,
        hermitageEntranceExtDamaged,
        HermitageOfficeDamaged,
        HermitageBedroomDamaged,
        lab25,
        bakeryStreet,
        stairsStreet,
        corridorCatStairs,
        cliffslope,
        woodsEntranceSide,
        /// <summary>
        /// These members sit after every named place, so adding names after them leaves all earlier
        /// numbers unchanged.
        /// </summary>
        _nextLocA,
        _nextLocB,
        _nextLocC,
        _nextLocD,
        _nextLocE,
    }
    /// <summary>
    /// Numbering is implicit from none = 0. Inserting a member shifts the number of every program
    /// listed after it.
    /// </summary>
    public enum ProgramConfigName
    {
        none,
        terminal,
        visuelAelita,
        surveillance,
        monoscan,
        superscan,
        hyperscan,
        telephone,
        voiceDoc,
        navskidControl,
        masterCodeSolver,
        skidControl,
        diaryTextWriter,
        skidDockingField,
        multiagent,
        skidEnergyze,
        vMap,
        replikaFactoryMap,
        transferProtocols,
        firewall,
        jeremification,
        journalTaldalor,
        ultrascan,
        videoPlayer,
        journalDecrypt,
        vocalSynthetizer,
        weaponReload,
        corruptedCode,
        xanaEarthLink,
        television,
        horloge,
        cryptosmasher,
        carthageTunnel,
        carthageDataFlux,
        carthageCoreStatus,
        carthageCountdown,
        carthageSensors,
        seaSensors,
        energyTransm,
        virtualBuilder,
        structureCompiler,
        vehicleCompiler,
        virtualCom,
        overbike,
        overboard,
        overwing,
        replikaFactoryPlan,
        chat,
        whiteboard,
        soloScanCloning,
        lyokoConnect,
        cam,
        scStatus,
        gMap,
        scanCard,
        scanCardDiffvirt,
        scanCardDevirt,
        holo,
        unixfsn,
        history,
        megascan,
        wayTowerInfo,
        systemInfo,
        soloScanMultiagent,
        soloScanVBuild,
        reboot,
        fenleren,
        inhibitors,
        bubbleTaldalor,
        equipment,
        virtualCloning,
        combat,
        com,
        virtualShell,
        macroCodeEditor,
        macroCodeCompiler,
        remoteStatus,
        cdPlayer,
        fdPlayer,
        webBrowser,
        resolve,
        folder,
        pictureViewer,
        anomaly,
        legend,
        transition,
        transporter,
        scanners,
        vBrainAnalyzer,
        elevatorController,
        supersonar,
        sMap,
        emergentCode,
        virtCodesGen,
        consoleCode,
        energyStatistics,
        videoRecorder,
        macroCodeDebugger,
        netHack,
        netControl,
        diaryTextViewer,
        satHack,
        satControl,
        resolveSkid,
        resolveMix,
        resolveEarthCode,
        bubbleJeremy,
        bubbleGuardian,
        legendRMap,
        bubbleSimulation,
        ephemeralCreation,
        towerDataFlux,
        warning,
        costumeExtrapolator,
        virtualPacker,
        vehicleConceptor,
        costumeUpdater
    }
    /// <summary>
    /// Members number implicitly from NONE = 0 through PC_A = 8. PupitreType lists the same names
    /// in the same order, so a cast between the two keeps the meaning only while both orders stay
    /// identical.
    /// </summary>
    public enum OSTarget
    {
        NONE, SC, LP, PC_J, CA, FC, IC, PC_H, PC_A
    }
    /// <summary>
    /// Kept in step with OSTarget, name for name and position for position. Reordering or inserting
    /// in only one of them breaks casts between the two.
    /// The second names are the same consoles as named by the real-world code (the copy of this
    /// enum in IFSCL.RealWorld, joined here): same positions, so casts and saved numbers agree.
    /// </summary>
    public enum PupitreType
    {
        NONE, SC, LP, PC_J, CA, FC, IC, PC_H, PC_A,
        supercalculateur = SC, laptop = LP, pcJeremie = PC_J, carthage = CA, factory = FC, icc = IC
    }

    /// <summary>
    /// Flag bits start at 1 &lt;&lt; 1, so the value 1 is never a named flag and there is no zero
    /// member; default(OsUse), with every bit clear, has no name and prints as "0".
    /// </summary>
    [System.Flags]
    public enum OsUse
    {
        /// <summary>
        /// The bit order here (SC, PC_J, LP, PC_A, PC_H) differs from the member order of OSTarget
        /// and PupitreType, so a bit's position cannot be derived by casting an OSTarget to int.
        /// For example, LP is 2 in OSTarget but its bit here is 1 &lt;&lt; 3 = 8.
        /// </summary>
        SC = 1 << 1,
        PC_J = 1 << 2,
        LP = 1 << 3,
        PC_A = 1 << 4,
        PC_H = 1 << 5,
        /// <summary>
        /// All combines every named bit: 2 | 4 | 8 | 16 | 32 = 62. A flag added later is not
        /// included unless it is also ORed in here.
        /// </summary>
        All = SC | PC_J | LP | PC_A | PC_H,
    }

    /// <summary>
    /// Members are numbered by position across all these lines, from none = 0. Inserting one
    /// mid-list renumbers everything after it.
    /// </summary>
    public enum ReadmeCat
    {
        none, cmdList, objectif, avatarControl, virtDanger, cmdConsole, cmdWriting,
        revirtFront, saveNavskid, foolAnEnemyWithClone, fightOnLyoko, frontierInfo,
        map3D, clock, virtTypes, whatIsSuperscan, behavXana, lgCarac, dnaEarthCode,
        coreAtkRisks, definitiveDeath, antennasMapConfigure, saveXanafiedLg, virtualBuilds,
        skidbladnirNavskids, replikas, intentionNote, callAelita, createCodeRecap, unconsciousWakeUp,
        sendFriendsOnLyoko, activateTower, howToRttp, locateFriendsOnLyoko, locateFriendsOnEarth,
        exitInterface, fifthSectorInterface, decypherDiary, writeDiary, devirtLW, surviveCreatureAssault,
        revirtStatus, manageEnergy, planCodeSession, workWithFloppy, editFdCode, simulateFdCode,
        compileFdCode, transmitFdCode, burnFdCodeToCd, changeSector, whatIsMonoscan, fixDnaAlteration, exchangeDna,
        analyzeLwHealth, disableTowerInhibs, useCdAndFloppy, masterCode, recalibrateCircuits, multiagentSystems, transfProtocols,
        cryptosmasher, antennasDoDecelerate, syncDataFromWeb, transmEnergyToSkid, transmEnergyToCore, tower, towerAnalyze,
        replikaDestroy, replikaDangers, replikaTranslationTime, replikaPlanObjectives, structureFdCode, locateTowerPulsations,
        retrieveDataTower, infirmaryOffice, createWorkingSession, attributesGauges, entityLocChips, createCostume,
        createVehicle, locateWithCrd, virtDevirtCodes
    }

    /// <summary>
    /// NONE = 0 is the default for an unset help-topic type.
    /// </summary>
    public enum ReadmeType
    {
        NONE, BASICS, MISSIONBASICS, ADVANCEDSITUATIONS, CREATEPROGRAM, SKID_AND_REPLIKAS,
    }

    /// <summary>
    /// none = 0 is the default. The remaining world types are numbered by position across both
    /// lines.
    /// </summary>
    public enum WorldType
    {
        none,
        city, factory, virtualWorld, frontiere, replikaFactory, merNumerique, kadic,
        hermitage, woods, dam, ishihouse, gare, shopping, westDistrict
    }

    /// <summary>
    /// none = 0 is the default group. The named groups are numbered 1 to 5 in listed order.
    /// </summary>
    public enum ProgramGroup
    {
        none,
        overv, carthage, skid, vbuild, energyze
    }

    /// <summary>
    /// none = 0 is the default, ahead of moving = 1 and landing = 2.
    /// </summary>
    public enum TransporterStatus
    {
        none,
        moving, landing
    }

    /// <summary>
    /// classic is 0, so an unset VirtOrigin reads as classic rather than as a separate "no origin"
    /// value.
    /// </summary>
    public enum VirtOrigin
    {
        classic,
        classicBypassAll,
        startup, saveload, frontRevirt, translation
    }

    /// <summary>
    /// none = 0 is the default question type.
    /// </summary>
    public enum QuestionTypes
    {
        none, howDoYouFeel, goToLab, goToScanners, takeLaptop, retrieveLaptop, nevermind
    }

    /// <summary>
    /// white is 0, so an unassigned card color is white.
    /// </summary>
    public enum MiniCardColor
    {
        white, red, green,
        orange, blue, purple, yellow
    }

    /// <summary>
    /// none = 0 is the unset perspective. The other names are numbered 1 to 3 in this order.
    /// </summary>
    public enum WeatherPerspective
    {
        none, INT_BUNKER, INT, EXT_OPENWINDOW
    }

    /// <summary>
    /// none = 0 means no origin has been recorded. The sources are numbered from supersonar = 1.
    /// </summary>
    public enum SyncInfoOrigin
    {
        none,
        supersonar, hyperscan, web, macroeditor, tv, floppydisc
    }

    /// <summary>
    /// none = 0 is the default. The auto variants follow their manual counterparts, story = 1 and
    /// storyAuto = 2, custom = 3 and customAuto = 4.
    /// </summary>
    public enum SaveType
    {
        none, story, storyAuto, custom, customAuto
    }

    /// <summary>
    /// AnyCam is 0 and is therefore the value of an unset camera type.
    /// </summary>
    public enum RtsCameraType
    {
        AnyCam, VMap, ReplikaFactoryPlan, ReplikaFactoryMap, GMap, SMap, NetHack, SkidControl, CombatCARDS
    }
}
