// Stand-in for DOTween's DG.Tweening.Tweener: a tween of one value.
namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
        protected Tweener(object target, float duration) : base(target, duration)
        {
        }
    }
}
