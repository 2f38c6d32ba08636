// Stand-in for Cinemachine's Cinemachine.CinemachineCore: the pipeline stage names.
namespace Cinemachine
{
    public sealed class CinemachineCore
    {
        public enum Stage
        {
            Body,
            Aim,
            Noise,
            Finalize
        }
    }
}
