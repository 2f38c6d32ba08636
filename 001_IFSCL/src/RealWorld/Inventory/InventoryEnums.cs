namespace IFSCL.RealWorld.Inventory
{
    /// <summary>
    /// NONE is 0, so an unset tag counts as no tag.
    /// </summary>
    public enum ItemTag {
        NONE,
        Bag, 
        NonBag, 
        SC_CIRCUIT, 
        CD, 
        BOOK, 
        PHONE, 
        USB, 
        FD,
        CHIP
    }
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
        CHIP
    }
    /// <summary>
    /// Two slots, A and B, to swap between.
    /// </summary>
    public enum SwapID
    {
        A, B
    }
    
}
