namespace IFSCL
{
    /// <summary>The demo context that IntroduceDemo of Ch01_Steps.IntroduceDemo.cs takes and does not read.</summary>
    public class TAU5
    {
    }
}
