namespace IFSCL
{
    /// <summary>
    /// Location list of displayables used in location tags
    /// </summary>
    public enum LocDisplayable
    {
        /// <summary>
        /// Values here are set explicitly, so members can be moved without shifting their numbers.
        /// A new entry needs a fresh number, never one already taken. 0 is also what an unset
        /// LocDisplayable field holds.
        /// </summary>
        none = 0,
        ishiCorridor_PhoneCallParticles = 1,
        ishiCorridor_PhoneCombine = 2,
        ishiKitchenRadio = 3,
        yumiBedroomFoldedBedsheet = 4,
        trafficLines_ishiStreet = 5,
        trafficJam_BedroomIshi = 6,
        delmasOfficePhoneParticles = 7,
        annexMusicParticles = 8,
        bedroomjBordel = 9,
        delmasOfficeWindowClosed = 10,
        delmasOfficeWindowOpened = 11,
        bedroomjLamp = 12,
        scienceExtElectricPanelClosed = 13,
        scienceExtElectricPanelOpened = 14,
        factoryBoilerRoomGlitch = 15,
        factoryBoilerRoomWall = 16,
        cathedralRoomGlitch = 17,
        factoryBoilerRoomWall2 = 18,
        scannerRoomGlitch = 19,
        factoryBoilerRoomWall3 = 20,
        factoryBoilerAccess = 21,
        /// <summary>
        /// These two still hold 22 and 23, so any value stored with those numbers still maps to a
        /// member.
        /// </summary>
        OLD_A = 22,
        OLD_B = 23,
        // Shown by the terminal's easter egg for the dalrenor diary (CommandsOther.ClavierCMD).
        LyokoBug = 24,
        LyokoWarrior = 25,
        Divide = 26,
    }
}
