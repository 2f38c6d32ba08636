// Stand-in for DOTween's DG.Tweening.Core.DOGetter delegate.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
}
