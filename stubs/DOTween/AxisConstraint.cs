// Stand-in for DOTween's DG.Tweening.AxisConstraint.
namespace DG.Tweening
{
    public enum AxisConstraint
    {
        None = 0,
        Y = 4
    }
}
