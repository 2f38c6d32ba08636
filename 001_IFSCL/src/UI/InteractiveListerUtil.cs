/*
 * Declares the enums shared by the interactive UI: cursor styles, radial menu buttons, tutorial
 * canvases, popup kinds, overlay actions, destination purposes, menu screens, where a menu was
 * opened from, scene transitions and meter kinds. Each is numbered from 0 in declaration order.
 */
namespace IFSCL.UI
{
    /// <summary>
    /// None is 0, so it is the default for an unset field. Several of the other styles match an
    /// item type, such as Cd, Fd, Usb, Chip, laptop or book.
    /// </summary>
    public enum PointerStyle
    {
        None,
        Talk,
        Observe,
        Use,
        Impossible,
        SelectScCircuits,
        SelectCd,
        SelectLaptop,
        SelectBook,
        BootComputer,
        Repair,
        GiveItem,
        WakeUp,
        SelectFd,
        SelectUsb,
        OpenDoor,
        EnterInterface,
        SitChair,
        Sleep,
        CloseLaptop,
        OpenLaptop,
        Listen,
        SelectChip
    }
    /// <summary>
    /// none = 0 stands for no button; each other member names one entry of the radial menu.
    /// </summary>
    public enum RadialButton
    {
        none,
        createMission,
        geniusHelp,
        inventory,
        bugReport,
        fastTravel,
        observeLatestItem,
        commandsList,
        agenda,
        leaveInterface
    }
    /// <summary>
    /// none = 0 is the default; every other member names one tutorial canvas.
    /// </summary>
    public enum LearningCanvasType
    {
        none,
        move,
        run,
        objectives,
        objectivesBubble,
        tab,
        helpActivePause,
        startWorkingSequence
    }
    
    /// <summary>
    /// Popup kinds are numbered 0 to 67 in order. The _OLD entries keep their slots, so every later
    /// kind keeps its number; removing or moving one would renumber all the kinds after it.
    /// </summary>
    public enum TypePopup
    {
        NONE,
        earthAttackMinimum,
        quitIFSCLConfirm,
        impossibleInfo,
        gameOverOffer,
        gameOverOfferDefXana,
        qualityUpdating,
        indispoVersion,
        _OLD4,
        lyokoMinimum,
        quitGameConfirm ,
        resetOptionsConfirm,
        hopperNeededForEarthCode,
        lyokoNeededForAelitaLiveOnLyoko,
        onBoarding ,
        oldCommandsInfo,
        resetProfileConfirm,
        skipCutscene,
        indispoOutsideStoryTemp,
        bugReportOutdated,
        useHeadset,
        useScanner,
        offerQuitDemo,
        crouchInfo,
        simple,
        gotoOverride,
        gotoOverrideDoor,
        futurePart,
        afterKnock,
        rewatchSeries,
        intentionNote,
        mapKey,
        watchIntro,
        disclaimer,
        sendToScanners,
        sendToLab,
        endMissionTransfScanVirt,
        readyToGo,
        offerAbandonUnit,
        noReportWhileSubmit,
        readyToGoSportsClass,
        cannotCode,
        unavailableStoryMode,
        unlockInStoryMode,
        simpleYesNo,
        aelitaLivesOnLyokoNeededForMonoscan,
        confirmLoadGame,
        returnToKadic,
        overwriteSaveGame,
        confirmSaveGame,
        confirmExceptionRuleChange,
        warning,
        didCompletedCh01previously,
        _OLD2,
        optionsIncompatible,
        deleteSaveGame,
        alertsManager,
        _OLD7,
        createOrImportProfile,
        createProfile,
        importProfile,
        _OLD5,
        _OLD6,
        playStoryFirst,
        fixAMD,
        indispoDexanatification,
        crashWarning,
        simplePretranslated,
    }

    /// <summary>
    /// The four doElevator_level_ members sit at the consecutive values 5 to 8, in floor order 0 to
    /// 3.
    /// </summary>
    public enum InteractionOverlayActions
    {
        nothing,
        doElevator_open,
        doElevator_close,
        doElevator_lock,
        doElevator_unlock,
        doElevator_level_0,
        doElevator_level_1,
        doElevator_level_2,
        doElevator_level_3,
        doAsk_follow,
        doAsk_stopFollow,
        doAsk_whatToDo,
        doAsk_howAreYou,
        doSelect_circuit,
        doInsert_cd,
        doSelect_usbKey,
        doElevator_call,
        doSc_lock,
        doSc_unlock,
        doSc_close,
        doSc_open,
        doSc_shrink,
        doSc_unshrink,
        doSelect_personalItem,
        doSelect_book,
        doInsert_fd,
        doWorkOn_fd,
        doStudy_book,
        doPasswordDoor_unlock,
        doInsert_chip
    }
    /// <summary>
    /// none = 0 is the default. The other members say why a destination is being chosen: a plain
    /// choice, fast travel, planning a session or mission, or watching a match.
    /// </summary>
    public enum DestinationPurpose{
        none,
        destinationChoice,
        fastTravel,
        planStudySession,
        planCodeSession,
        planResearchSession,
        planMission,
        planNeuralDiveSession,
        watchingMatch
    }

    /// <summary>
    /// Menu screens are numbered in order from none = 0. The trailing counts on vmapSkid and
    /// storyCarthage match their real values, 21 and 29, and go stale if a member is inserted
    /// before them.
    /// </summary>
    public enum MenuBaseModes
    {
        none,
        main,
        shuffleOptions,
        storyMain,
        options,
        display,
        mapping,
        customGameConfig_startup,
        customGameConfig_general,
        customGameConfig_xanaLyoko,
        customGameConfig_xanaEarth,
        credits,
        audio,
        inventory,
        loadStoryGame,
        loadCustomGame,
        trombinoscope,
        timeline,
        agenda,
        fastTravel,
        phone,
        vmapSkid, //21
        saveStoryGame,
        saveCustomGame,
        loadNewGame,
        loadStoryGameAuto,
        loadCustomGameAuto,
        accessibility,
        customGameConfig_overview,
        storyCarthage,//29
        /// <summary>
        /// resultsHome follows storyCarthage, so its value is 30.
        /// </summary>
        resultsHome
    }

    /// <summary>
    /// none = 0 means no origin is set; the other two tell whether the menu came from the pause
    /// menu or from an interactive panel.
    /// </summary>
    public enum MenuOrigin
    {
        none,
        menuPause,
        interactivePanel,
    }

    /// <summary>
    /// The trailing numbers on the first members match their values. _OLD at 11 holds its slot, so
    /// the five members after it keep the values 12 to 16.
    /// </summary>
    public enum TransitionType
    {
        nothing,
        introToMenu,//1
        menuToGame, //2
        gameToResultWinOrNeutral,//3
        gameToResultGameOver, //4
        resultToMenu, //5
        gameToMenu, //6
        resultToGame,//7
        initMenu, //8
        initResults, //9
        menuToQuit, //10
        _OLD, //11
        menuToIntroVideo,
        introVideoToGame,
        menuToTestScene_General,
        gameToRoom,
        menuToTestScene_Player,
    }
    /// <summary>
    /// None = 0 is the default; the three others name the meters the UI can show.
    /// </summary>
    public enum UiMeterType { None, Discretion, Vitality, Inspiration }


}
