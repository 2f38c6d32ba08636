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
        // Names the real-world files use, written from their callers (helper realworld).
        CR_CSEB_corridor_RainLight, Cable, Cable_Transit, CorridorJunction, DawnPath, ElevatorXanafied, ElevatorXanafiedOpen, HomeL1, HomeL2, HomeL3, Hover, JEREMIE_ROOM, Loc_Cable2, LowerCorridor, LpChair, Outskirt, PAL_Cable_Reims_CablesOfPal_C, RealWorld_145, RealWorld_33, RealWorld_Cable, RealWorld_Start, RightSwitchBoard, SmashLab, Undefined_Simulation, UpperCorridor, VirtualBeach, auroraBoat, kadic_elevatorInterior, localVersion_BO1, localVersion_BO2, localVersion_BO3, lyoko, monteCharge_cage, monteCharge_ground_floor, monteCharge_level_0, monteCharge_level_1, monteCharge_level_2, mp_c, study_Elevator, study_Entrance, study_Room, virtThiSectorConverter, virtualVarietyShow, virtual_zone_1_a,
        // Name LanvoVo's ZoneCinemachineShot.OnTriggerEnter uses, written from its caller (helper vendor2).
        IdConflict,
        // Names the UI files use, written from their callers (helper ui2).
        OutsideOnHyperbluAndGrenadier, CodeLine, Tower, Dispensery, ICC, VX11, InCode_ReturnChannel, IrisRoom, DelCounterAccess, DisabledElevatorCapsule, operationRoom, sousMarin, opened_in_polyArea_skidElevator,
        // Places RealUnit sends characters to (its cutscene spots and day places) that no name above
        // stands for, written from its callers (helper realworld3).
        cathedral_foretressCathedral, oliverBossroom_interstice, future_tower, xanaVR_bedroom, xanaVR_classroom, xanaVR_cafeteria,
        climax, e3_benchThomasSurvives, e5_5_afterSamTB, e3benchStreet, e3_ramAndDaim, e5_arriveInGarage,
        // Spots where MissionTeamAssembler.Rassembler puts warriors left on Earth at mission start,
        // written from its caller (helper src-b5).
        billardPosition, lit,
        // Names the RealWorld files use, written from their callers (helper real).
        CANALISATION_Cathedrale, CUIRASSE_CentraleExt, FACTORY_InterieurExt, FACTORY_TowersExt_Front, FONTAINEBLEAU, MONTAGNE1_InterieurEXT, MarvelWaitingRoom, OnActivity, OnInterlude, RemoteAccess, SCANOGRAPH, SECTOR_MONT_DES_ALOUETTES_ARRIVE, VenteMontagne_Ext, aieAttente, bridge_fromCathedral, ejection_visage1, foret, intoVoid, kadic_cour, kadic_digitalSea, login_syrusProfile, login_xanaCloud, parking_kadic, research_kadic, BO_RealWorld,
        // Place where PhoneGuide hides a unit's marker, written from its caller (helper src).
        aiguilleRoche,
        // Names the Programs files use, written from their callers (helper progA).
        TransporterRyoko,
        // An event result whose place is given by its string argument (an objective name), as
        // GeneralTpZone reads it, written from its caller (helper src).
        eventArgument,
        // The place whose scene the factory cameras' viewpoint 3 loads (CamerasUsine3D), written from its caller (helper virt).
        MenhirCelos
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
        NONE, SC, LP, PC_J, CA, FC, IC, PC_H, PC_A,
        // Names the real-world files use, written from their callers (helper realworld).
        Windows,
        // Names the Programs files use, written from their callers (helper progC).
        SkidAssemble, ORDICODE,
        // Names the Programs files use, written from their callers (helper progA).
        errorDisk,
        // OSes the window builder (Programs/Fenetre.init.cs initF) picks addresses and layout by, written from its caller (helper windows).
        MazdaarOS, SupercomputerOS, MaliraOS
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
        supercalculateur = SC, laptop = LP, pcJeremie = PC_J, carthage = CA, factory = FC, icc = IC,
        // Names the RealWorld files use, written from their callers (helper real).
        PC_R = PC_A + 1, Pc_bedroomHerve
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
        createVehicle, locateWithCrd, virtDevirtCodes,
        // Names the UI files use, written from their callers (helper ui2).
        NEWS, StoryScripting, avis, character, item_combat4, localisation, ready, score, sentence, tutoActivePause_help_active_pause, tutoActivePause_questWindow, xana_eye0_salle, CMD_CD_FD, CMD_DIARYF, CMD_NETCTRL, CMD_NETCTRL_FLAG, CMD_NETHACK, CMD_RMAP, CMD_RPLAN,
        // Help topics ReadmeOverlay shows or hides by chapter (OnGameSceneLoad, OnChapterLoad_UpdateTutos,
        // FinishOnBoardingTuto), written from those callers (helper src-b5).
        features, replika, behavior, advanced, skidBladnir, build, central, steroids, SkidMovements, story_gameQuit_battleGuide, attackOwnCore, linkTowers, mobSizeMultiplier, autoDestroyDelay, mobSpeedMultiplier, attackRangeBoost, mobSpawnRate, moreWater_more_slug, saturationMode, attackSpeedBoost, evolution1WaveTimer, evolution2WaveTimer, skid, navigation_a, mixtureMalusMore, navigation_b, navigation_router, selectTower, thrust, core_spawn_at_singleplayer, shield, visibilityRadius, ashCloud, motivatingAttack, memoryExpansion, story_overview_celestial, navigation_radialMenu_c, comGraph,
        // Game-start help topics SaveGameManager.LoadAllOptionsByGameMode removes (helper ui3).
        customGameStart, storyGameStart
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
        hermitage, woods, dam, ishihouse, gare, shopping, westDistrict,
        // Names the real-world files use, written from their callers (helper realworld).
        Futur, real, skidbladnir,
        // Name EVVANO's DynamicTalkSequence.GiveAndSend uses, written from its caller (helper vendor2).
        cardboard,
        // States LyokoGuerrier sets for a warrior who is nowhere the map shows: held in Xana's
        // simulated outside (xanatified for good), lost on Lyoko, lost on Earth (helper src-b3).
        LyokoSimulatedOutside, LostInLyoko, LostInRealWorld,
        // Worlds RealUnit tells apart (off-Earth worlds, the routes between maps) that no name above
        // stands for, written from its callers (helper realworld3).
        eclipseTransit, eclipseMonde, mountain, hell, temporald, guir, microcosmos, planet, desertForest,
        // Names the RealWorld files use, written from their callers (helper real).
        SEWERS, xana,
        // Worlds LocationPropertyInfo.InitBase sets discovered or not at start, and the ones
        // PhoneGuide hides a unit in (limbo) or shows it moving on (Sea), written from their callers (helper src).
        ARTIC, XANA_FORTRESS, SEA, RANDOM, SUBTERRANIAN, MARSH, DESERT, KADOKAWA, FOUNTAIN, EDEN, FOREST, MONTAIN,
        limbo, Sea,
        // Names the Programs files use, written from their callers (helper progA).
        Geist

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
        none, howDoYouFeel, goToLab, goToScanners, takeLaptop, retrieveLaptop, nevermind,
        // Questions DynamicTalkRealUnit offers (dangers on the real map, going to Lyoko) that no name
        // above stands for, written from its caller (helper realworld3).
        environ, lyoko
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
