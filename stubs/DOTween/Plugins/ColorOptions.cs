// Stand-in for DOTween's DG.Tweening.Plugins.Options.ColorOptions (the plug-in's settings; the stand-in keeps none).
namespace DG.Tweening.Plugins.Options
{
    public struct ColorOptions
    {
    }
}
