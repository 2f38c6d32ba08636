// Stand-in for DOTween's DG.Tweening.Core.DOSetter delegate.
namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}
