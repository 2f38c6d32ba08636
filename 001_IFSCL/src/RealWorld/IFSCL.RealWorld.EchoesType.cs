namespace IFSCL.RealWorld
{
    /// <summary> Related to the EchoesText generation and whether it's for showtime or custom. </summary>
    public enum EchoesType { customGame, storyChapter }
}
