// Stand-in for DOTween's DG.Tweening.Plugins.Options.QuaternionOptions (the plug-in's settings; the stand-in keeps none).
namespace DG.Tweening.Plugins.Options
{
    public struct QuaternionOptions
    {
    }
}
