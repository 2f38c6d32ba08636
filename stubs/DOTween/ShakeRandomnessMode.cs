// Stand-in for DOTween's DG.Tweening.ShakeRandomnessMode.
namespace DG.Tweening
{
    public enum ShakeRandomnessMode
    {
        Full,
        Harmonic
    }
}
