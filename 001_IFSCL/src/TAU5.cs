namespace IFSCL
{
    /// <summary>The demo context that Ch01_Steps.4.IntroduceDemo takes and does not read.</summary>
    public class TAU5
    {
    }
}
