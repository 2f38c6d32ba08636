/*
 * Static predicates that decide, for each OsEventType, which fields of an OS event apply:
 * programs, OS target, the Direct flag, an integer value and a location. One more method picks the
 * label for the bool field. Each method is a switch over the enum with no shared state, so a new
 * event type falls into every method's default branch. The defaults differ: ShowPrograms,
 * ShowOsTarget and ShowDirect default to true, while ShowValueInt and ShowLocation default to
 * false.
 */
using IFSCL.Database;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.Cutscenes
{
    public static class OsEventDisplay
    {
        public static bool ShowPrograms(OsEventType eventType)
        {
            // The explicit cases return before the exclusion list below is checked.
            // setElevatorLevel is the only explicit case that returns false.
            switch (eventType) {
                case OsEventType.openWindow:
                    return true;
                case OsEventType.moveWindow:
                    return true;
                case OsEventType.pushFront:
                    return true;
                case OsEventType.inputEnter:
                    return true;
                case OsEventType.cdReaderBtnAction:
                    return true;
                case OsEventType.setElevatorLevel:
                    return false;
            }

            // A type in neither list shows programs. For example, closeScanographe returns false,
            // and blueRttpFreeze, which is in neither list, returns true.
            return eventType != OsEventType.openScanographe
             && eventType != OsEventType.closeScanographe
             && eventType != OsEventType.forceShowLocation
             && eventType != OsEventType.forceHideLocation
             && eventType != OsEventType.blueRttpSetSeconds
             && eventType != OsEventType.unlockHolomap
             && eventType != OsEventType.logout
             && eventType != OsEventType.completeAllInstalls
             && eventType != OsEventType.closeScanographeAll
             && eventType != OsEventType.rebrancherScanographeAll
             && eventType != OsEventType.completeVPackExtraction;
        }

        public static bool ShowOsTarget(OsEventType eventType)
        {
            // The twelve listed types return false. Every other type, such as openWindow, returns
            // true.
            switch (eventType) {
                case OsEventType.setElevatorLevel:
                case OsEventType.forceShowLocation:
                case OsEventType.forceHideLocation:
                case OsEventType.blueRttpFreeze:
                case OsEventType.blueRttpSetSeconds:
                case OsEventType.openScanographe:
                case OsEventType.closeScanographe:
                case OsEventType.unlockHolomap:
                case OsEventType.completeAllInstalls:
                case OsEventType.closeScanographeAll:
                case OsEventType.rebrancherScanographeAll:
                case OsEventType.completeVPackExtraction:
                    return false;
                default:
                    return true;
            }
        }

        [UsedImplicitly]
        public static string GetBoolValueRename(OsEventType eventType)
        {
            // The three types listed here get the "Set On/Off" label. Every other type keeps "Is
            // Direct".
            switch (eventType) {
                case OsEventType.customProgramShutdownPC:
                case OsEventType.customProgramStartPC:
                    return "Set On/Off";
                case OsEventType.freezeDiffvirtCountdown:
                    return "Set On/Off";
            }

            return "Is Direct";
        }

        public static bool ShowDirect(OsEventType eventType)
        {
            // Every listed type, cdReaderOpenAndKillItem included, hides the Direct flag; all
            // other types show it.
            switch (eventType) {
                // cdReader
                case OsEventType.cdReaderOpenAndKillItem:
                    return false;
                case OsEventType.moveWindow:
                case OsEventType.pushFront:
                case OsEventType.setElevatorLevel:
                case OsEventType.setLogin:
                // terminal
                case OsEventType.logout:
                case OsEventType.inputEnter:
                case OsEventType.clearTerminalHistory:
                case OsEventType.aelitaVcomCall:
                case OsEventType.forceShowLocation:
                case OsEventType.forceHideLocation:
                // rttp
                case OsEventType.blueRttpFreeze:
                case OsEventType.blueRttpSetSeconds:
                // cdReader
                case OsEventType.cdReaderBtnAction:
                case OsEventType.completeAllInstalls:
                    return false;
                default:
                    return true;
            }
        }

        public static bool ShowValueInt(OsEventType eventType)
        {
            // Only these five types take an integer value.
            switch (eventType) {
                case OsEventType.openScanographe:
                case OsEventType.closeScanographe:
                case OsEventType.setElevatorLevel:
                case OsEventType.blueRttpSetSeconds:
                case OsEventType.setLogin:
                    return true;
                default:
                    return false;
            }
        }

        public static bool ShowLocation(OsEventType eventType)
        {
            // Only the two location-forcing types show the location field.
            switch (eventType) {
                case OsEventType.forceShowLocation:
                case OsEventType.forceHideLocation:
                    return true;
                default:
                    return false;
            }
        }
    }
}
