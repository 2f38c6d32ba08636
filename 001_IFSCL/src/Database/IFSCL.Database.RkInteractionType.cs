/*
 * Interaction kinds numbered in declared order, none = 0 to terminal_launchReboot = 20; inserting
 * or removing any member renumbers every member after it.
 */
namespace IFSCL.Database
{
    public enum RkInteractionType
    {
        none,
        takeStairsUp,
        takeStairsDown,
        takeElevatorUp,
        takeElevatorDown,
        pickEnergyCell,
        destroy,
        door_aelitaHack,
        door_shatter,
        door_cryptoConnect,
        interactAny,
        locateLifeForms,
        interactDoor,
        _old2,
        takeVents,
        server_downloadFloorPlans,
        server_stopProductionLine,
        terminal_unlockLinkedDoors,
        hackTranslationTime,
        terminal_freeXanawarrior,
        terminal_launchReboot
    }
}
