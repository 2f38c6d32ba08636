/*
 * Declares the enums for button lines: whether a lister selects no entry, one or several, what
 * kind of object each listed entry stands for, which pointer event a line reports, and which
 * action a line runs.
 */
using TMPro;
using UnityEngine;

namespace IFSCL.UI
{
    public enum BtnListerType {none,unique,multiple}
    public enum BtnListerObjectType { none, inventoryItem, location, researchSubject, holovisFiles, shopFiles, socialFiles, socialActions, echoFiles }

    public enum BtnLineStatus
    {
        Init,
        RightClick,
        LeftClick,        
        Enter,
        Exit
    }
    /// <summary>
    /// Values run from IdBased = 0 upward in declaration order across all the wrapped lines. Unity
    /// stores enum fields by their integer, so inserting a member anywhere but at the end changes
    /// the number of every action after it.
    /// </summary>
    public enum BtnLineAction { IdBased, Mapping, Audio, Display, Options, Inventory,Difficulty
                                , ScreenFolder, DataSecurity,ResetOptions,FastTravel, SaveGame, Quit, Phone, Agenda
                                , Objective,HolomapSound,WaitMode, Back,Story_ContinueGame
                                , ShuffleOptions, StoryModeMain, Changelog, OfficialWebsite, 
                                CreatedBy,Start,StoryMode,CustomMode_Create, StoryModeCarthage,Credits,DoWait,ConfigStartup
                                ,ConfigGenerale,ConfigXanaLyoko,ConfigXanaEarth,ResetWindows,QuitGame
                                ,Fullscreen,TestScene
                                ,Story_NewGame,Story_LoadAGame,Story_LoadAnAutoSave,CustomMode
                                ,Trombinoscope,Custom_LoadASave,Timeline,ResetProfile,Custom_LoadAnAutoSave,BattleTimerSpeed
                                ,MacrocodeRulesExceptions,Patreon,Discord, TestScenePlayer,VmapSkid
                                ,Accessibility,ParenthesisMode,CamShakeElevator,DisplayReadmeShallPauseGame,CustomGameTooltips
    }
}
