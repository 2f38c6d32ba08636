namespace IFSCL.RealWorld.Inventory
{
    // ItemTag: one copy, IFSCL.ItemTag (part 006, EnumsManual.cs), same members.
    public enum ProgramPortability
    {
        none,
        installer,
        standalone
    }

    public enum LecteurType
    {
        NONE,
        CD,
        FD,
        CIRCUIT,
        CHIP,
        // Names the real-world files use, written from their callers (helper realworld).
        LecteurFloppyDisk, USB

    }
    /// <summary>
    /// Two slots, A and B, to swap between.
    /// </summary>
    public enum SwapID
    {
        A, B
    }
    
}
