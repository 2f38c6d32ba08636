namespace IFSCL
{
    /// <summary>
    /// The colours of the terminal's message lines. The callers name them as members, cast numbers
    /// to the type and declare parameters of it, so it is an enum; MSG.GetColorHex gives each
    /// member's colour (the web colour of the same name).
    /// </summary>
    public enum MSGcolor
    {
        blue,
        red,
        grey,
        yellow,
        green,
        orange,
        white,
        cyan,
        purple,
        magenta,
        pink,
        orchid,
        mediumorchid,
        teal
    }
}
