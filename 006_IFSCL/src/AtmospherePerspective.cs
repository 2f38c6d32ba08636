namespace IFSCL {
    /// <summary>
    /// Values follow declaration order, so reordering changes the stored numbers.
    /// </summary>
    public enum AtmospherePerspective {
        /// <summary>
        /// First member is zero, the default for unset fields.
        /// </summary>
        none,
        INT_BUNKER,
        INT,
        EXT_AND_WINDOW,
        // Names the RealWorld files use, written from their callers (helper real).
        EXT
    }
}
