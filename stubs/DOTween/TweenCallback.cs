// Stand-in for DOTween's DG.Tweening.TweenCallback delegate.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
