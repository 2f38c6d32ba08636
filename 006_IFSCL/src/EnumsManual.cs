namespace IFSCL
{
    public class EnumsManual
    {
    }

    /// <summary>
    /// Worlds for additive connections
    /// </summary>
	public enum AdditiveWorld
    {
		/// <summary>
		/// Members have no explicit values, so each takes its position: none is 0 and the default,
		/// Hermitage is 1, dam is 2. Inserting or reordering entries renumbers every member after
		/// that point.
		/// </summary>
		none,
		Hermitage,
		dam,
		LOC_Frontier,
		Woods,
		LOC_Cable,
		IshiyamaHouse,
		SewerPlaces,
		LOC_Library,
		LOC_BedroomUlrichOdd,
		LOC_CathedralDamaged,
		LOC_Bayroom,
		LOC_Scanners,
		LOC_CorridorNeural,
		LOC_Control,
		KadicExterior,
		LOC_Turbines,
		LOC_FactoryBoiler,
		LOC_Dojo,
		LOC_BayroomDamaged,
		LOC_Underground,
		LOC_FactoryMachines,
		Monmartre,
		NO_REAL_PLACES,
		ScienceBuildingInt,
		SuissePlaces,
		LOC_BedroomNicoHerve,
		LOC_BedroomSissi,
		TestScene_General,
		LOC_ScannersDamaged,
		CityLocs,
		KadicInterior,
		LOC_ParkToolshed,
		LOC_ParkRoadAngle,
		LOC_DormGF,
		LOC_RoomDonator,
		LOC_MonmartreFlat,
		AtticPlaces,
		LOC_FactoryBoilerK,
		HermitageDamaged,
		LOC_ScannerKing,
		LOC_BedroomJ,
		LOC_BedroomJDamaged,
		// Added at the end (so the numbers above keep their values) for the worlds that
		// SceneLoadManager.UnloadSceneLink and LoadAdditiveWorlds name and no member here held.
		Cathedral, Ice, Sand, Desert, Forest, Factory, Carthage, LOC_ScienceRoofStairs,
		AboveCable, Volcano, Subway, Ocean, Mountain, Frigo, Canyon, Skidbladnir, Base,
		// Names the real-world files use, written from their callers (helper realworld).
		RealWorld

	}
    
    /// <summary>
    /// All anomaly types
    /// </summary>
	public enum AnomalyString
    {
		/// <summary>
		/// Values follow declaration order from 0, with none as the default. New anomalies added
		/// anywhere but the end shift the numbers of all later members.
		/// </summary>
		none,
		earthCodeMissing,
		frontEraseInProgress,
		useRevirtCommand,
		systemLaunchRecent,
		devirtNoScannerGoFront,
		virtToLwUnavailable,
		shellNotConnected,
		transferPtcMustBeTerrestrial,
		transferPtcMustBeVirtual,
		query_ReplikaTower_Dock,
		query_FifthSector_Co,
		query_ReplikaShell_Co,
		query_SkidReplika_Pos,
		query_VehicleX_Wo,
		query_VirtualBuild_Code,
		query_Skid_Dock,
		query_DataTunnel_Open,
		query_LW_AtLimit,
		query_LW_InArena,
		query_Skid_GarageDock,
		query_blankCD,
		query_multiagentCD,
		query_masterCtypeCD,
		query_blockCodeInEditor,
		query_softwareInEditor,
		query_X,
		cannotFindSoftwareInEditor,
		impoInterfaceUtilisation,
		programNotCompiledBefore,
		carthageVirtLimit,
		visual_needsAlone,
		visual_unstableMovement,
		visual_unstableUnconscious,
		visual_notThroughSea,
		visual_notOnCarthage,
		visual_unstableSector,
		alreadyBoundToDevirt,
		alreadyBoundToRevirt,
		userNotInFront,
		lwTrappedInsideScanner,
		healthScanInterrupted,
		scannerUnavailable,
		scannerUnfindable,
		memoryCacheXlost,
		LGteleportedBy,
		devirtImpoParalyser,
		ImpoXanatif,
		ImpoInconscient,
		ImpoTransporteur,
		ImpoAdn,
		ImpoNavskidUndock,
		ImpoSkidLwInSea,
		hyperscanInfoCorrupted,
		supersonarInfoCorrupted,
		supersonarSignalNotFound,
		hyperscanScNotFound,
		cryptoLinkLost,
		webInfoCorrupted,
		cryptoInsufficientCalculationPower,
		undockNavskidFail,
		sonarDamaged,
		cannotTransfWhileDrained,
		tower_noConnect_Carthage,
		theTowerBeingTakenByXana,
		systemDoesNotRespond,
		skidUpgradeInProgress,
		tvInfoCorrupted,
		query_connectToAntenna,
		ImpoTranslatedOnce,
		query_replikaTowerActivation,
		cryptoReload,
		cannotEnergyzeOnLyoko,
		query_towerAnalysis,
		memoryLimitError_wrongBlocks,
		blocksDoesntMatchProgram,
		localImpo,
		localImpoChip,
		query_floppyDisc,
		dnaErrorEarthCode,
		dnaErrorConfusion,
		dnaErrorMix,
		dnaErrorFusion,
		syncMissingFd,
		errorNoVirtZone,
		cannotExtractWebInfo,
		cannotExtractTvInfo,
		alreadySyncingData,
		cannotExtractInfoFromX,
		noLocationFoundFromX,
		unitEnterTowerException,
		query_loadedCostume,
		query_generatedCostume,
		valueIncompatibleX,
		costumeDataAlreadyFilled,
		query_costumeVisualData,
		query_costumeData,
		virtCodesInstability,
		virtCodesInstabilitySecured,
		query_inhibDisabled,
		query_towerActivated,
		// Names the RealWorld files use, written from their callers (helper real).
		scannerUnplugged, healthScanModeLostOnReplugOff,
		// Names the Programs files use, written from their callers (helper progC).
		vatsOff, smapSystemBroke, error, bootCorrupted, timeout, transferOutOfService, virtCloning_aelitaInterditeSupra,
		// Names the Programs files use, written from their callers (helper progA).
		Probe, codeBlockMemoryOverload, codeBlockMissingOrDuplicate, commandStepNotRespected_feeded, commandStepNotRespected_feeding, commandStepNotRespected_generated, commandStepNotRespected_none, costumeExtrapolatorFeeding, hyperscanInfoMissing, query_TowerScan_01_co, scIncorrectOperation, supersonarInfoMissing, syncExecutedWhileAlreadySyncing, syncExecutedWhileReadyToRun, syncFailedNoFansite, zero
	}

    /// <summary>
    /// Special arm poses for ik or animations (using an arm rotate as override for basic animation)
    /// </summary>
	public enum ArmOverride
    {
		/// <summary>
		/// none is 0, so an arm pose left unset means no override.
		/// </summary>
		none,
		holdingCase,
		holdingPlate,
		funambule,
		holdingBox,
	}

    /// <summary>
    /// Base anims pose type
    /// </summary>
	public enum BaseAnimPauses
    {
        //aka 0
		none,
		/// <summary>
		/// Numbering is positional: none is 0 and ChildLeaningA is 1. The index comments every ten
		/// entries only stay true if members are neither inserted nor removed before them.
		/// </summary>
		ChildLeaningA,
		SittingTalking,
		KneelingDownIdle,
		LeaningA,
		SleepingWallA,
		LeaningB,
		LeaningC,
		SitCoding,
		SitReading,
        //10
		WalkLoopNonRoot,
		LeanOnBackChairAlan,
		StandingHandsOnHips,
		IdleMeyer,
		SittingBench,
		SoccerIdle,
		SitClass,
		SitClassBored,
		SitClassLookAway,
		SitArmchair_Breath,
        //20
		Idle,
		SitDanglingArms,
		SitReadingGraspHigherArms,
		SitReadingHigherArms,
		JimCrossArmsIdle,
		SleepingIdle,
		PhoneWorriedYumi,
		StandingCoding,
		SearchingFloor,
		PhoneYumi,
        //30
		SitChillArmsBehind,
		SitCrossLegs,
		ResearchLoop,
		StandHoldingTableUlrich,
		SitSocle,
		JimSitLegsOnTable,
		StandingTrapWall,
		StandingWall,
		SittingIdleA,
		SittingIdleB,
        //40
		StandBegging,
		StandClosedOff,
		SitInScannerKo,
		JimWorkingCh03,
		DeadPos,
		DeadPosB,
		DeadPosC,
		SitLabChair_Tense,
		SpyingStand,
		StandCrossArmsSuzanne,
        //50
		StandColdOdd,
		StandCoughing_Idle,
		Idle_Stress,
		SitClassB,
		StandingCodingHigher,
		SitInScannerDead,
		SittingFloorReading,
		StandingReadingReport,
		SitBenchArmsKnees,
		SitBenchArmsKneesUpper,
		// Names the real-world files use, written from their callers (helper realworld).
		SittingChairWatchingLaptop, defaultIdle, laying, sit, sitTalk, typing,
		// Names the RealWorld files use, written from their callers (helper real).
		EnterDoor, Pc, _actionDelayed_, off_imuleft05_pad

	}

    /// <summary>
    /// Base anims pose type for pets
    /// </summary>
	public enum BaseAnimPausesAnimal
    {
		/// <summary>
		/// none is 0 and the default, so an unset pet pose falls back to it.
		/// </summary>
		none,
		seat,
		bark,
	}

    /// <summary>
    /// All type of actions in battles
    /// </summary>
	public enum BattleAction
    {
        /// <summary>
        /// basicAttack comes first, so it is 0 and is what an unset BattleAction holds, not none.
        /// none sits at position 16 (basicAttack 0 through multipleTorpedos 15), so a check for "no
        /// action" must compare with none, not with 0.
        /// </summary>
        basicAttack,
        strongAttack,
        massiveAttack,
        specialAttack,
        comboMenu,
        sacrifice,
        summonBlackManta,
        supersmokeOnAelita,
        attackAnybodyElseThanAelita,
        donotAttackAelitaAndDefendXanaW,
        dodge,
        scyphozoaTryXanafie,
        scyphozoaTrySteal,
        cocoon,
        torpedo,
        multipleTorpedos,
        none,
        dockToSkid,
        skidGiveTurns,
        reloadNavskidTorpedos,
        undockNavskids,
        orbitalSecurity,
        itanoCircus,
        damageControl,
        electrify,
        shieldShock,
        boostSupport,
        regain,
		floatingMines,
		lazer,
		strongLazer,
		whip,
		concentratingLaser,
		verticalLazer,
		horizontalLazer,
		acid,
		fireRings,
		freezingRay,
		rotateHeadL,
		rotateHeadR,
		lazerRain,
		gathering,
		takingPosition,
		comboAelitaOdd,
		comboAelitaUlrich,
		comboAelitaYumi,
		comboAelitaWilliam,
		comboAelitaTaldalor,
		comboOddYumi,
		comboOddTaldalor,
		comboUlrichTaldalor,
		comboYumiTaldalor,
		comboWilliamTaldalor,
		comboUlrichYumi,
		comboOddUlrich,
		comboOddWilliam,
		comboUlrichWilliam,
		comboYumiWilliam,
		shield,
		navshieldBreaker,
		piercingLaser,
		callingReinforcement,
		glowingTail,
		triangulate,
		creativity,
		purpleShield,
		teamEffort,
		blindness,
		pounding,
		squash,
		swipe,
		shellReconstruction,
		fullCharge,
		fallbackPosition,
		duel,
		ventralLazer,
		glowingBelly,
		kamikaze,
		selfRepair,
		reflectedDamages,
		reflectedElectrocution,
		martialArts,
		regenerateTorpedos,
		futureFlash,
		/// <summary>
		/// Like all other members, these t_ entries get their numbers from position. They only keep
		/// their values while nothing is inserted above them.
		/// </summary>
		t_basicAttack,
		t_strongAttack,
		t_massiveAttack,
		t_recover,
		t_superRecover,
		t_largeShield,
		t_transference,
		t_translationOverload,
		t_lazerBeam,
		t_fightingGrip,
		fleeBattle,
		fleeBattleAelita,
		offensiveCreativity,
		battleCry,
		basicAttackSissi,
		t_mandelbugArrow,
		t_deadlyLink,
		drill,
		drillHits,
		electricCage,
		// Names CombatSceneTargetting uses, written from its callers (helper virt).
		suicideScreechAttack, t_suicideScreechAttack
	}

    /// <summary>
    /// Battle action cost types
    /// </summary>
	public enum BattleActionCostType
    {
		/// <summary>
		/// NONE is 0, so a cost type left unset reads as NONE.
		/// </summary>
		NONE,
		TEP,
		AP,
		TORPEDO
	}

    /// <summary>
    /// Battle action types
    /// </summary>
	public enum BattleActionType
    {
		/// <summary>
		/// none is 0 and the default, so an action type left unset is neither offensive, defensive
		/// nor charging.
		/// </summary>
		none,
		offensive,
		defensive,
		charging
	}

    /// <summary>
    /// States in battle
    /// </summary>
	public enum BattleState
    {
        /// <summary>
        /// recyclable is 0, so a BattleState that was never assigned reads as recyclable rather
        /// than ongoing.
        /// </summary>
        recyclable,
		ongoing,
		recycling
    }

    /// <summary>
    /// Bubbles T use in dialogues
    /// </summary>
	public enum BubbleT
    {
		/// <summary>
		/// Numbering is positional from none as 0. The chapter-prefixed entries are mixed in with
		/// general ones, so any insertion renumbers everything after it.
		/// </summary>
		none,
		xanaCanAttack,
		phoneWorks,
		phoneNoSign,
		needKey,
		missingSmth,
		fuseBlown,
		fineJustDeactivated,
		williamReaction,
		yumiReaction,
		aelitaReaction,
		oddReaction,
		everythingsFine,
		haveToRepair,
		nothingToHook,
		nuclearEnergyLeft,
		nuclearEnergyLeft_plenty,
		derivatorDisplayEmpty,
		derivatorDisplayInProgress,
		derivatorDisplayFull,
		betterNotDisturbHim,
		betterNotDisturbHer,
		betterNotDisturbThem,
		notRightDate,
		noShutdownSc,
		noShutdownSc2,
		noShutdownInterface,
		nothingToWrite,
		shouldWriteMyName,
		nobodyAnswers,
		notTimeToLeave,
		otherThingsToDo,
		dontWantToSleep,
		nothingToSay,
		thatWasWeird,
		whatWasThat,
		nothingToDoThere,
		hesProbablyCleaning,
		ch01_iWonderWhat,
		iWillInstallThose,
		labMainframeAvailable,
		cantUseIfComputerDown,
		ch01superLate,
		ch01programsOk,
		canGoSleep,
		noNeedToUse,
		whatAreYouUpToAe,
		ch02talkOthers,
		dontTouchThat,
		savedMeTime,
		crisisLockdown,
		isDoorLocked,
		mecanismLocked,
		iCannotUseThatNow,
		cantLeaveWithoutCd,
		cantEnterScanner,
		thisCanWaitHaveFactory,
		itsTooLateWait,
		needsToBeInTower,
		weCanTalkLater,
		weareTrapped,
		playerImTrapped,
		needGoToFactory,
		towerNotFarAelita,
		sendToFixAelita,
		shouldTalkToPhilippeNow,
		askLabDoorEnrique,
		ch03_notGoingBackWithoutOthers,
		iShouldntVirtNAME,
		finishWorkOnLaptop,
		goTalkOddUlrichFirst,
		gonnaBurnCDonPC,
		herbProgramBook,
		needToLocateAelitaFirst,
		ch00_ohNoAttackStillOngoing,
		ch00_whyNoRttp,
		iCanLaunchPrgNow,
		noAnswer,
		theMonsterDisappeared,
		nothingToRecord,
		notInstalledYet,
		looksBadlyDamaged,
		nuclearEnergyLeft_some,
		nuclearEnergyLeft_notALot,
		nuclearEnergyLeft_almostNot,
		couldBeXana,
		placeOccupied,
		rememberStraightDirection,
		indispoOutsideStoryTemp,
		stayHereForSituation,
		noMuchToAskInElevator,
		ch04_gettingMoreResistant,
		ch04_imLoosingControl,
		imDelusional,
		betterNotDisturbX,
		nothingHere,
		gJeremieMutism,
		teachersAreThere,
		makeHerGoAway,
		whatsScanograph,
		aelitaWillTakeCare,
		betterNoGoOut,
		noClassGoToLab,
		ch01ShouldTalkAelitaWithRemote,
		ch02DoubtKey,
		ch02AelitaWaitForReinforcements,
		ch02TalkToOddFirst,
		shouldntStopThat,
		doesntNeedRevision,
		iDontThinkJimHideKeyHere,
		noPulsationsFelt,
		iFeelBetter,
		itSeemsBroken,
		ch02StartStructure,
		workingTooLate,
		illStudyHere,
		ch02_maybeStudy,
		ch02_studyComplete,
		ch03_findInspiration,
		iNeedToHealthScan,
		ch03_goingLeftSide,
		chipDataNotValid,
		chipAlreadyLockCrd,
		chipAlreadyCalibrated,
		shouldWatchHolomap,
		idontneedtogetUpToWatcholo,
		betterNotComeInHere,
		chipAlreadyRightPlace,
		ch05_findToDistractJim,
		ch05_keptGuardian,
		ch02_fdIsnotFullyInside,
		ch05_putBackChip,
		ch05_isSheMad,
		ch05_sheDoesntCall,
		ch05_whatSheThink,
		ch05_outWithClothes,
		classicWardrobeTidyUp,
		ch05_letOddRest,
		ch05_betterNotWanderOff,
		noHolovizDataUnlocked,
		ch05_lockVentsNeedHelp,
		ch05_somebodyElseDistract,
		iDontNeedClothChange,
		ch05_heCantBeFarAway,
		ch05_knockJimDoor,
		ch06_dreaming,
		ch06_friends,
		ch06_mybed,
		ch06_cantHappen,
		cantWorkCostumeNow,
		ch06_wontTalkPressure,
		noEnoughMoney,
		iDontNeedToBuyThat,
		signOpenInfoDayAB,
		ch06_noDietWorry,
		ch06_mastercBypassWorks,
		glyphCodeNotRequired,
		ch06_hopeNotTooLate,
		nethackOnlyLP,
		ch06_manholeGuarded,
		ch06_betterHere,
		ch01_chairCheck,
		ch06_strangeDream,
		ch06_wakeup,
		ch06_needMoveBody,
		ch07_a,
		ch07_b,
		ch07_c,
		ch07_d,
		ch07_e,
		ch07_f,
		ch07_g,
		// Asked for by the terminal's tv command (CommandsClassic.ClavierCMD) and by
		// EventResultAction.Call (setLGUnconscious's wake-up).
		tvLocked,
		statusNormal,
		// Asked for by BubbleThoughtManager (the warning bubble, and Jeremie's old files with the
		// variant for gjeremie).
		locchabo,
		jeremiefilesancien,
		jeremiefilesancien_gjeremie,
		// Asked for by FirstBootScreen (a failed first boot).
		criticalError,
		// Asked for by DiffVirtManager (an unconscious warrior's carried object lost).
		lostCarriableObject,
		// Names the real-world files use, written from their callers (helper realworld).
		CannotDoActionForbidden, ErrorBubble, cannotBeRepaired, cannotLeaveChairNow, cantLeaveChair, errorDefault2, forbiddenBoot, impossibleInteractWithChair, shutdownForbidden,
		// Shown when a software code still needs revisions before it compiles (SoftwareCode).
		cannot_Compile,
	    // Name InteractionOverlay uses, written from its caller (helper ui2).
	    Elevator,
	    // Names the RealWorld files use, written from their callers (helper real).
	    SC_StartNeed_DecompRain, SC_StartNeed_LightningStorm, SupercBattery, _122_lock_already_done, birdIntegAstrid, noMazeGrid, nuitChlore, nuitMaitre, nuitUrssaf, recursiveGlitch,
	    // Names the Programs files use, written from their callers (helper progC).
	    storyIsLockedVirt, connexionLyokoLocked, danger, vcomBugfix, vcomTooLateSeeTomorrow, jeremyNoPhone, jeremyCall, missingUnlocksConsole, FdIncorrectToLyokoConnect, DefaultError_SeriousProblem, _0_CHAPTER_DONTEXIST,
	    // Names the Programs files use, written from their callers (helper progA).
	    I_C_SAD,
	    // Thoughts InteractiveEvent calls (bed, wardrobe, telescope, mainframe cables, scanner box,
	    // doors not to disturb, supercomputer battery levels), written from its caller (helper src).
	    bedNoSleep, needHacking93, telescopeBroken, mainframeCable1, mainframeCable2, veh32, bedBoy, bedGirl, bedGirls,
	    veh16, veh16_40p, veh16_20p, veh16_0p
	}

    /// <summary>
    /// Build modes
    /// </summary>
    public enum BuildMode
    {
        /// <summary>
        /// Public is 0 and the default, so a BuildMode that is never set reads as Public.
        /// </summary>
        Public,
        Beta,
        Undeclared
    }

    /// <summary>
    /// List of color filters
    /// </summary>
	public enum ColorFilterPP
    {
		/// <summary>
		/// none is 0, so an unset filter means no color filter.
		/// </summary>
		none,
		dull,
		sepia,
		red,
		purple
	}

    /// <summary>
    /// DataFlux configurations
    /// </summary>
	public enum DataFluxConfig
    {
		/// <summary>
		/// none is 0 and the default configuration.
		/// </summary>
		none,
		retrieveData,
		increaseVehicleRegen,
		getDevirtCode,
		// Name the VirtualWorld files use, written from their callers (helper virt).
		getMaterCodes,
		// Names the Programs files use, written from their callers (helper progA).
		download, upload, transfer,
		// The tower data flux's plain fill (PrgTowerDataFlux.UpdateTimersFast), written from its caller (helper progC).
		standard
	}

    /// <summary>
    /// Cardinal directions
    /// </summary>
	public enum Direction
    {
		/// <summary>
		/// There is no "none" member: bas is 0, so an unset Direction reads as bas. The order is
		/// bas, haut, droite, gauche, not clockwise, so arithmetic on the values does not rotate a
		/// direction.
		/// </summary>
		bas,
		haut,
		droite,
		gauche,
	}

    /// <summary>
    /// Element following types
    /// </summary>
	public enum ElementTypes
    {
		/// <summary>
		/// nothing is 0 and the default. Every later member takes its position as its value, so
		/// entries must be added at the end to keep existing numbers.
		/// </summary>
		nothing,
		LyokoGuide,
		Tour,
		Interface,
		Limite,
		Cible,
		BattleZone,
		NoVirtZone,
		JumpPoint,
		MazeEntry,
		mazeTarget,
		Arena,
		Core,
		Key,
		DomeBridge,
		DomeVoid,
		SouthPole,
		GarageSkid,
		AscenseurDome,
		AscenseurGarage,
		TunnelForest,
		TunnelMountain,
		TunnelDesert,
		TunnelIce,
		InterfaceCarthage,
		VoidAppearPoint,
		MazeDisc,
		CoreDown,
		CoreTeleporter,
		DestroyCarthageFx,
		SkidPod,
		GarageSkidEntry,
		SkidbladnirAnchor,
		GarageAppearPoint,
		CarthageTower,
		PodsEntrance,
		SMapWorld,
		SMapHub,
		TunnelExit,
		SMapReconZone,
		DomeVoidSouth,
		CoreAppearPoint,
		TunnelReplika,
		RK_Stairs,
		RK_Core,
		RK_GeneratorTower,
		RK_CoolingSystem,
		RK_GeneratorMaintenance,
		RK_Terminal,
		RK_Entrance,
		RK_Server,
		RK_SecurityDoor,
		RK_Unknown,
		RK_GeneratorAuxiliary,
		RK_Elevator,
		RK_Turbines,
		RK_ProductionLine,
		RK_Vents,
		ReplikaMonsterSpot,
		RK_EnergyCell,
		RK_Antenna,
		RK_MegaTerminal,
		RK_Disruptor,
		RK_OtherA,
		RK_OtherB,
		ReplikaGuide,
		Cocoon,
		// Name the VirtualWorld files use, written from their callers (helper virt).
		ORION,
		// The CRD locator's marker PrgVMap creates and Centrer accepts from any sector, written from its callers (helper progC).
		DropPoint,
		// Names the replika factory files (AbstractWorld) use, written from their callers (helper virt).
		RK_HoloTheque, SERVER_5_IMPASSABLE, TERMINAL_MANUAL, TERMINAL_ACTIVATION, TERMINAL_MATERIALIZATION,
		DOORS_CTRL, SERVER_WC2, DOOR, SERVER_SC_MOVE, SERVER_WC1, DIGITIZATION_PHASE, TERMINAL_ENEMIES, SERVER_CODE,
		superMonsterSpot, matrixConverter, sender, aggregatorDoor,
		coreRedEntrance, coreRedRoomCompleteTunnelCrypted, coreRedRoomCompleteTunnelDegraded,
		coreRedRoomDeadEnd, coreRedRoomDeadEndDegraded, coreRedRoomFullTunnel,
		// Lyoko elements TriggerCollider rescales with the map camera's distance, written from its caller (helper src).
		NAV,
		// Names the Programs files use, written from their callers (helper progA).
		Hex_X, DoorRed, cap,
		// Names MenuCom and CallToActionManager (Programs) use, written from their callers (helper progA).
		EntonoirConstrictor, Pupitre, PupitreVide, Arduino, PupitreHacked, MemoryBank, SuperCalculateur, XanaBrain, Character, Default, emplacementLocked, tourRoom, city, mesa, monument, maison, pickaxeModule, replikaFactory, replika, replikaExplorationScreen, portique, hintou, lyokoWarrior, monster, overvehicule, seaVehicle,
		// Names LegendFactoryElementBloc uses, written from its caller (helper virt).
		skidsAmmunition, torpedoAmmunition
	}

    /// <summary>
    /// Floor material types
    /// </summary>
	public enum FloorType
    {
		/// <summary>
		/// none is 0, so a surface with no floor type set reads as none rather than any material.
		/// </summary>
		none,
		dirt,
		grass,
		metal,
		concrete,
		wood,
		dirtRain,
		grassRain,
		concreteRain,
		snow,
		water,
		// Floors whose footsteps BanqueSonoreData.GetRandomFootstep gives from the generic set.
		furniture,
		rubber,
		gum,
	}
    
    /// <summary>
    /// Folders in the startup computer folder layout
    /// </summary>
	public enum FolderType
    {
        /// <summary>
        /// none is 0 and the default folder type.
        /// </summary>
        none,
		data,
		diaryJ,
		diaryA,
		// Asked for by DesktopFolderDB (its Aelita papers and scans folders).
		aelitaPapers,
		Scans,
		// Folder of the virtual packs, which vPackFile files its packs in (helper progA).
		vPack,
		// Folder of the picture files that PictureFile.Discover files them in (helper src).
		Pictures
	}

    /// <summary>
    /// Game events enums, do not remove this list, append only
    /// </summary>
	public enum GameEvent
    {
        /// <summary>
        /// Each event's number is its position, e.g. none is 0 and start is 4. Removing or
        /// inserting an entry would shift every later number, so values already stored or compared
        /// by number would point to different events. That is why this list is append only.
        /// </summary>
        none,
        xanaTowerDeactivated,
        onlyRttpAlert_And_NoMonster,
        rttpTurningWhite,
        start,
        itemPosessed,
        crisisTowerStarted,
        contractSigned,
        objectiveCompleted,
        damLabDoorOpened,
        itemNotPosessed,
        scanographeRepaired,
        scanographeDamaged,
        softwareStatus,
        LgHealthScan,
        lgDevirt,
        lgVirt,
        lgLost,
        lgOnSpecificSector,
        scStatusWorking,
        lgWakeUp,
        newCircuitsConfig,
        circuitsConfigConfirmed,
        gmapAutobusFound_LP,
        onInsideLocation,
        onExitHolovisSequence,
        onOutsideLocation,
        lgOutsideTower,
        lgIsTargetingTower,
        lgIsBattling,
        lgInsideTower,
        onExitShopSequence,
        onUsingScPupitre,
        lgRetrievingDataIn,
        lgDevirtAndOutScanner,
        xanaTowerAnalyzed,
        bookStudied,
        studySessionStarted,
        codeSessionEnded,
        allGlitchesFound,
        onReadmeCatOpened,
        chipCalib,
		chipCalibAndInReader,
        guardianDestroyed
    }

    /// <summary>
    /// Game objectives, do not remove this list, append only
    /// </summary>
	public enum GameObjective
    {
        /// <summary>
        /// As with GameEvent, numbers come from position: none is 0 and findYourNextObjective is 1.
        /// Appending keeps every existing objective's value, while any insertion or removal
        /// renumbers all later ones.
        /// </summary>
        none,
        findYourNextObjective,
        installRemoteOnPc,
        bootupSc,
        chargeNeuralHeadset,
        recalibrateScCircuits,
        gotoParkSewer,
        rdvSupercomputerLevel,
        repairScannerCommandBox,
        signNewContract,
        followDalrenor,
        openLabDoor,
        locateAelita,
        rdvLab,
        transfUlrichAndYumi,
        writeDiaryOnPC,
        codeMonoscan,
        burnMonoscan,
        goTalkOddUlrich,
        findPhilippe,
        installMonoscanSc,
        findTowerWithMonoscan,
        changeSectorAelita,
        keepOddAlive,
        joinTeamOnBridge,
        getProgrammingBook,
        bootupPCinterface,
        exitInterface,
        wakeupYumi,
        contactAelita,
        devirtLW,
        launchRTTP,
        bootupSCinterface,
        launchEnhancedRTTP,
        findTaldalor,
        confirmScCircuitsCalibration,
        unlockMasterCode,
        launchAntiXana,
        findUlrichWallet,
        gotoForest,
        findStrangeTree,
        findYumi,
        gotoBathroom,
        codeMaterAelita,
        syncWebDataToNetControl,
        bootUpCarthageSc,
        openSc,
        discoverAllRoomSecrets,
        completeChapter,
        resumePC,
        writeDiaryOnLP,
        sendSissiBus,
        findYumiWoods,
        useNetworkDecelerator,
        followBusOnGmap,
        challenge_buildSkidbladnir,
        challenge_buildSectorNAME,
        challenge_buildLyoko,
        challenge_destroySectorNAME,
        challenge_deactivateXxanatower,
        challenge_destroyOneReplikaOrMore,
        challenge_decypherDiary,
        challenge_surviveXWeeks,
        challenge_surviveXDays,
        challenge_destroyAllReplikas,
        challenge_other2,
        challenge_other3,
        challenge_other4,
        challenge_other5,
        challenge_other6,
        challenge_other7,
        challenge_other8,
        challenge_other9,
        challenge_other10,
        gotoLibrary,
        ch03_findEntertainmentForInspiration,
        configureAntennasMap,
        freeAelitaFromGuardian,
        escortAelitaToATower,
        ch03_goToSportClass,
        findWhosThere,
        ch01_interactWithHolomap,
        makeAelitaGoOut,
        fleeTheFights,
        moveAelitaToNewTower,
        ch02_sendOdd,
        ch02_findKeyBoiler,
        ch02_findCodeBook,
        ch02_useFloppyForAelitaMater,
        ch02_escortAelitaToWayTower,
        ch02_fightEnemiesWithOdd,
        ch02_keepOddVirt,
        keepAll_LGVirt,
        ch02_talkToTeam,
        ch02_locateTowerPulsations,
        ch03_takeMeds,
        cmn_findScoop,
        cmn_giveScoopToMilly,
        happeningDestroyReplika,
        ch03_startAWorkingSequence,
        ch02_studyBook,
        joinTeamInGym,
        findGlasses,
        locateGuardianLW,
        ch05_inspectPanel,
        ch05_calibrateLocChip,
        ch05_replaceLocChip,
        ch05_virtUYtoAe,
        ch05_useCloneDestroyG,
        ch05_findAtticExit,
        ch05_gotoFactory,
        ch05_findOdd,
        ch05_distractJim,
        ch05_findKiwi,
        ch05_lookKiwiAttic,
        ch05_none,
        ch06_findSissi,
        ch06_gotoAuditorium,
        ch06_gotoKadicEntrance,
        ch06_buyGift,
        ch06_workOnProgram,
        ch06_doRTTPBlue,
        ch06_locateWithCoordinates,
        ch06_keepJeremyAlive,
        ch06_doRTTP,
        waitHyperscanEnds,
        waitVBuildEnds,
        findCarthageDevirtCodes,
        generateCarthageVirtCodes,
        reconnectLyoko,
        // The game-over objective that EventResultAction.Call ends as a win (XANA captured).
        gameOver_xanaCaptured,
        // Chapter 1's step 4 (Ch01_Steps.CallStep): the toolbar presentation.
        DEV_PRESENT_TOOLBAR,
        // Challenges checked by CustomOptionsComparer.IncompatibilityCheck.
        buildCheckpoint,
        buildSkidDown,
        retrieveDiaryPieces,
        // Names the UI files use, written from their callers (helper ui2).
        GAME_ConstructionMaxed, unlockSaveWhileAlert,
        // The objective whose text carries an [X] placeholder, named by GameObjectiveREF.GetTranslatedName
        // (helper src-b5).
        tour_spanner_moveCloseToDEUSValidate,
        // Names the RealWorld files use, written from their callers (helper real).
        DerivateEnergyArchXanathor,
        // Replika objectives the Skidbladnir files test or remove, written from their callers (helper skid).
        FindTheReplikaCause, destroyReplika, destroyReplikaSC
    }

    /// <summary>
    /// All basic alert types, are not game event though
    /// </summary>
	public enum GameplayAlertType
    {
        /// <summary>
        /// none is 0 and the default. The list shares some names with GameObjective, such as
        /// reconnectLyoko, but it is a separate enum with its own numbering, so the values of
        /// same-named members differ.
        /// </summary>
        none,
        crisisLockdown,
        devirtLw,
        saveFrontierLw,
        useRttp,
        defendCore,
        defendSkid,
        deactivateLyokoTower,
        repairSc,
        aelitaEvenSaferTower,
        defendSkidScyphozoa,
        defendSkidCytato,
        sectorBeingDestroyed,
        lwStuckInScanner,
        issueOn5thSector,
        findScrambledNavskid,
        stabilizeLwHealth,
        surviveAssaults,
        protectDiaryDecypher,
        aelitaSafeTower,
        incompleteDna,
        aelitaTempXanafied,
        defendCoreAnthozoa,
        deactivateReplikaTower,
        escapeSkidFromWorld,
        lwInMaze,
        defendSkidReplika,
        completeLyokoMissionNoATK,
        useRttpMeteor,
        aelitaGuardianCaptured,
        aelitaGuardianCapturedNoChip,
        reconnectLyoko
    }

    /// <summary>
    /// Interface start modes
    /// </summary>
	public enum InterfaceStartMode
    {
		/// <summary>
		/// auto is 0, so a start mode left unset is auto.
		/// </summary>
		auto,
		sc,
		pc,
		lp
	}

    /// <summary>
    /// Inventory item list
    /// </summary>
	public enum Inv
    {
        /// <summary>
        /// none is 0 and means an empty slot. Values follow position, so new items belong at the
        /// end to keep the numbers of existing ones.
        /// </summary>
        none,
        notebook,
        cd_reboot,
        cd_remoteSc,
        fd_materAelita,
        fd_monoscan,
        fd_superscan,
        cd_blank,
        book_vikingTales,
        book_electricGirl,
        cd_materAelita,
        glassesJeremy,
        book_punicWars,
        book_mobyDick,
        book_julesVernes,
        book_redOctober,
        laptop,
        phoneJeremy,
        book_programmingRules,
        keyLabPanels,
        cd_supersonar,
        book_sinoJapanWars,
        pocketMoney,
        neuralHeadset,
        nuclearSuit,
        chairDefault,
        cd_antiXanaMk13,
        fd_securityBoot,
        book_mayanWars,
        book_africaWars
    }
    
    /// <summary>
    /// Item tags
    /// </summary>
    public enum ItemTag
    {
		/// <summary>
		/// NONE is 0 and the default tag.
		/// </summary>
		NONE,
		Bag,
		NonBag,
		SC_CIRCUIT,
		CD,
		BOOK,
		PHONE,
		USB,
		FD,
		CHIP,
	}

    /// <summary>
    /// Item tag groups
    /// </summary>
	public enum ItemTagGroup
    {
        /// <summary>
        /// Only OTHER is given a value. The rest follow it as BOOK 1, COMPUTING 2 and KEY 3, so a
        /// field left unset lands in OTHER.
        /// </summary>
        OTHER = 0,
        BOOK,
        COMPUTING,
        KEY
    }

    /// <summary>
    /// Special keyring types
    /// </summary>
	public enum KFocusType
    {
		/// <summary>
		/// NONE is 0, so a keyring with no focus type set reads as NONE.
		/// </summary>
		NONE,
		ON_OPENING,
		ON_DEMAND,
		// Names the Programs files use, written from their callers (helper progA).
		SPECIAL_NO_FOCUS
    }
    
    /// <summary>
    /// Used as character id, world id and anything else i mean this is kinda the fusion of all playable characters and worlds
    /// </summary>
	public enum Lex
    {
        /// <summary>
        /// Characters, creatures and worlds share this one numbering, with none as 0. For example,
        /// jeremie is 1, herve is 29 and desert is 30. A value alone does not say which kind of
        /// entry it is, and inserting a member shifts every kind after it.
        /// </summary>
        none,
        jeremie,
        aelita,
        odd,
        ulrich,
        yumi,
        william,
        taldalor,
        block,
        krabe,
        kankrelat,
        rampant,
        frolion,
        meduse,
        gardien,
        requin,
        clone,
        kolosse,
        clone_polymorphe,
        overbike,
        overwing,
        overboard,
        megatank,
        manta,
        tarentule,
        waldo,
        sissi,
        nicolas,
        jim,
        herve,
        desert,
        forest,
        ice,
        mountain,
        carthage,
        limite,
        skidbladnir,
        rekin,
        mantaBlack,
        blockBlack,
        tarentuleBlack,
        rampant_taldalor,
        manta_taldalor,
        cytato,
        krabeBlack,
        cocoon,
        navskidP,
        navskidR,
        navskidY,
        navskidS,
        garageSkid,
        kongre,
        rorkal,
        kankrelat2D,
        orb2D,
        mech2D,
        cyberSaurien2D,
        cyberScorpion2D,
        cyberSpider2D,
        megaOrb2D,
        megaMech2D,
        gigaSaurien2D,
        superScorpion2D,
        spiderQueen2D,
        frolionDuoBlack,
        replika,
        reseau,
        // The user whose tower data flux fills 1.5 times faster (PrgTowerDataFlux), written from its caller (helper progC).
        buss
    }
}
