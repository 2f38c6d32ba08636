/*
 * Static lookup tables that tell, for each EventResult, which value fields that result uses and
 * what label each field should carry. Each Requires method answers for one field. A result can
 * need several fields at once: setDateTime is listed by the bool, int-array, story-date and
 * time-unit predicates. A few predicates also look at a second setting, such as a popup type, a
 * story constant type or the bool value itself. The matching Get…Rename methods return a label for
 * a field, and fall back to the field's plain name when the result has no special label. Every
 * member is marked UsedImplicitly, which tells JetBrains tooling that it is reached without a
 * direct call in code.
 */
using IFSCL.UI;
using JetBrains.Annotations;

namespace IFSCL
{
    /// <summary>
    /// Holds no state, so any member can be called alone and in any order.
    /// </summary>
    public static class EventResultInterpreter
    {

        [UsedImplicitly]
        public static bool RequiresBoolValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.freezeXanaAttack:
                case EventResult.openSuperC:
                case EventResult.lockScCircuits:
                case EventResult.setLaptopAutoRetrieval:
                case EventResult.setDateTime:
                case EventResult.setArtificialLights:
                case EventResult.setRttpLock:
                case EventResult.hideRealUnits:
                case EventResult.giveLaptopTo:
                case EventResult.giveLaptopToAndSend:
                case EventResult.addTeamMember:
                case EventResult.setVcamTiltedMode:
                case EventResult.setSkidVmapBlue:
                case EventResult.setSneaking:
                case EventResult.openManholePark:
                case EventResult.displayDesktopFolder:
                case EventResult.unlockTextDiaryAlreadyWritten:
                case EventResult.razAndAddObjective:
                case EventResult.addObjective:
                case EventResult.addObjectiveNoFeedback:
                case EventResult.freezeAllBattles:
                case EventResult.setPlayerAnimHoldingCase:
                case EventResult.setVirtualDataSphere:
                case EventResult.retrieveLaptop:
                case EventResult.lgGetOutLyoko_Story:
                case EventResult.lgSetStoryLockVirt:
                case EventResult.lgSetStoryLockScan:
                case EventResult.lgSetStoryLockHScan:
                case EventResult.setElevatorAt:
                case EventResult.setPlayerInspiration:
                case EventResult.setPlayerVitality:
                case EventResult.setPlayerDiscretion:
                case EventResult.setBridgeReverseCam:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresCharaBaseMValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.teleportLG:
                case EventResult.orderGotoLG:
                case EventResult.addTeamMember:
                case EventResult.removeTeamMember:
                case EventResult.setCostumeLG:
                case EventResult.setupBaseGroup:
                case EventResult.giveLaptopTo:
                case EventResult.giveLaptopToAndSend:
                case EventResult.addSquadMembers:
                case EventResult.removeSquadMembers:
                case EventResult.setPlayerCharacter:
                case EventResult.hideRealUnitSpecific:
                case EventResult.setLGUnconscious:
                case EventResult.lgKneelToLg:
                case EventResult.lgGetOutLyoko_Story:
                case EventResult.lgSetStoryLockVirt:
                case EventResult.lgSetStoryLockScan:
                case EventResult.lgSetStoryLockHScan:
                    return true;
            }

            return false;
        }
        
        [UsedImplicitly]
        public static bool RequiresHolovisValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.unlockHolovisFile:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresAnyObject(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.repositionPlayer:
                case EventResult.teleportLG:
                case EventResult.moveZEVToTower:
                case EventResult.playStartContextualMusic:
                case EventResult.callSpawnPointVirtual:
                    return true;
            }

            return false;
        }
        
        [UsedImplicitly]
        public static bool RequiresGameObjectiveValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.addObjective:
                case EventResult.addObjectiveNoFeedback:
                case EventResult.completeObjective:
                case EventResult.razAndAddObjective:
                case EventResult.gameOverObjective:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresScriptable(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.unlockTextDiaryAlreadyWritten:
                case EventResult.addChapterDiaryToWrite:
                case EventResult.callDynamicTalk:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresStringValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.callLaptopSpawn:
                case EventResult.callLaptopSpawnClosed:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresIntValue(EventResult resultType, bool boolValue, StoryConstantType storyConstantType)
        {
            switch (resultType)
            {
                case EventResult.waitDayFragment:
                case EventResult.setPulsationLevel:
                case EventResult.setUniqueInterruptor:
                    return true;
                
                // setStoryConstant and RequiresLocationValue split one story constant type between
                // them. For exclusiveWorkLocation this case fails and RequiresLocationValue
                // returns true; for any other type the int is needed and the location is not.
                case EventResult.setStoryConstant when storyConstantType != StoryConstantType.exclusiveWorkLocation:
                case EventResult.moveZEVToTower:
                case EventResult.setLGUnconscious:
                case EventResult.setElevatorAt:
                // For the three player stats, a true boolValue means "Max" (see
                // GetBoolValueRename), so no number is needed. For example, setPlayerVitality with
                // boolValue false returns true here, and with boolValue true it drops to false.
                case EventResult.setPlayerInspiration when !boolValue:
                case EventResult.setPlayerVitality when !boolValue:
                case EventResult.setPlayerDiscretion when !boolValue:
                // The opposite way round: setVirtualDataSphere needs the int only when its ON/OFF
                // flag is true.
                case EventResult.setVirtualDataSphere when boolValue:
                    return true;
            }

            return false;
        }
        
        [UsedImplicitly]
        public static bool RequiresInterruptorValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.setUniqueInterruptor:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresIntArrayValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.setDateTime:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresStoryDateREFValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.setDateTime:
                    return true;
            }

            return false;
        }
        
        [UsedImplicitly]
        public static bool RequiresTimeUnitTypeValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.setDateTime:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresLocDisplayableValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.showDisplayable:
                case EventResult.hideDisplayable:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresInventoryItemValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.gainItem:
                case EventResult.gainItemNoPopup:
                case EventResult.studyItemDirect:
                case EventResult.removeItem:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresCostumeTypeValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.setCostumeLG:
                case EventResult.setPlayerCostume:
                case EventResult.setupBaseGroup:
                case EventResult.setPlayerCharacter:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresFadeTypeValue(EventResult resultType, TypePopup typePopup)
        {
            switch (resultType)
            {
                case EventResult.callNextStep:
                case EventResult.teleport:
                    return true;
                
                default:
                    // For example, callPopup with TypePopup.readyToGo returns true, while
                    // callPopup with any other popup type, or any other unlisted result, returns
                    // false.
                    return IsReadyToGoPopup(resultType, typePopup);
            }
        }

        [UsedImplicitly]
        public static bool RequiresDisplayableValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.showDisplayable:
                case EventResult.hideDisplayable:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresBubbleTValue(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.addObjective:
                case EventResult.addObjectiveNoFeedback:
                case EventResult.callBT:
                case EventResult.razAndAddObjective:
                    return true;
            }

            return false;
        }

        [UsedImplicitly]
        public static bool RequiresLocationValue(EventResult resultType, TypePopup typePopup, StoryConstantType storyConstantType)
        {
            switch(resultType)
            {
                case EventResult.teleport:
                case EventResult.teleportLG:
                case EventResult.orderGotoLG:
                case EventResult.setStoryConstant when storyConstantType == StoryConstantType.exclusiveWorkLocation:
                case EventResult.setArtificialLights:
                case EventResult.lgGetOutLyoko_Story:
                case EventResult.callLaptopSpawn:
                case EventResult.callLaptopSpawnClosed:
                    return true;
                
                default:
                    return IsReadyToGoPopup(resultType, typePopup);
            }
        }

        [UsedImplicitly]
        private static bool IsReadyToGoPopup(EventResult resultType, TypePopup typePopup)
        {
            return resultType == EventResult.callPopup && 
                   (typePopup == TypePopup.readyToGo ||
                   typePopup == TypePopup.readyToGoSportsClass);
        }

        [UsedImplicitly]
        public static bool IsUsingIntInSetDate(EventResult resultType, int[] intValues)
        {
            if (resultType == EventResult.setDateTime && intValues.Length > 0)
                return false;

            return true;
        }
        
        [UsedImplicitly]
        public static string GetNomBtRename(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.addObjective:
                case EventResult.addObjectiveNoFeedback:
                case EventResult.razAndAddObjective:
                    return "Bubble Thought";
            }

            return "btValue";
        }

        [UsedImplicitly]
        public static string GetStringValueRename(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.showDisplayable:
                case EventResult.hideDisplayable:
                    return "By UUID/Name";
            }

            return "stringValue";
        }
        [UsedImplicitly]
        public static string GetIntValueRename(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.teleport:
                case EventResult.hideRealUnitSpecific:
                    return "Tower UnivID";
                case EventResult.setLGUnconscious:
                    return "Minutes";
                case EventResult.setStoryConstant:
                    return "Constant";
            }

            return "intValue";
        }

        [UsedImplicitly]
        public static string GetAnyObjectValueRename(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.teleportLG:
                case EventResult.orderGotoLG:
                    return "Precise Position";
                
                case EventResult.playStartContextualMusic:
                    return "ContextualMusic";
                
                case EventResult.callSpawnPointVirtual:
                    return "SPV";

                default:
                    return "Any Game Object";
            }
        }

        [UsedImplicitly]
        public static string GetScriptableRename(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.addChapterDiaryToWrite:
                case EventResult.unlockTextDiaryAlreadyWritten:
                    return "TextDiary File";
                
                case EventResult.callDynamicTalk:
                    return "Playable File";
            }

            return "Any Scriptable";
        }

        [UsedImplicitly]
        public static string GetBoolValueRename(EventResult resultType)
        {
            switch (resultType)
            {
                case EventResult.openSuperC:
                case EventResult.setSkidVmapBlue:
                case EventResult.openManholePark:
                case EventResult.setElevatorAt:
                    return "isDirect";
                
                case EventResult.setLaptopAutoRetrieval:
                case EventResult.setVcamTiltedMode:
                    return "Set";
                
                case EventResult.setDateTime:
                    return "SetDate";
                
                case EventResult.addObjective:
                case EventResult.razAndAddObjective:
                case EventResult.addObjectiveNoFeedback:
                    return "IsOptional";
                
                case EventResult.setBridgeReverseCam:
                case EventResult.freezeXanaAttack:
                case EventResult.setVirtualDataSphere:
                case EventResult.setArtificialLights:
                case EventResult.setRttpLock:
                case EventResult.setSneaking:
                case EventResult.displayDesktopFolder:
                case EventResult.freezeAllBattles:
                case EventResult.setPlayerAnimHoldingCase:
                case EventResult.lgSetStoryLockVirt:
                case EventResult.lgSetStoryLockScan:
                case EventResult.lgSetStoryLockHScan:
                    return "Set ON/OFF";
                
                case EventResult.hideRealUnits:
                    return "AndKillLocation";
                
                case EventResult.addTeamMember:
                case EventResult.giveLaptopToAndSend:
                case EventResult.retrieveLaptop:
                case EventResult.unlockTextDiaryAlreadyWritten:
                case EventResult.giveLaptopTo:
                    return "With Notification";
                
                case EventResult.lgGetOutLyoko_Story:
                    return "AndDisable";
                
                case EventResult.setPlayerInspiration:
                case EventResult.setPlayerDiscretion:
                case EventResult.setPlayerVitality:
                    return "Max";
            }

            return "boolValue";
        }

        [UsedImplicitly]
        public static string GetMSG()
        {
            return "[noString]";
        }

    }
}
