// Stand-in for DOTween's DG.Tweening.Plugins.Options.VectorOptions (the plug-in's settings; the stand-in keeps none).
namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions
    {
    }
}
