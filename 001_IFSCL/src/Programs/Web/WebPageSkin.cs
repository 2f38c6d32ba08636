// The game's WebPageSkin values, as the code names them.
namespace IFSCL.Programs.Web
{
    public enum WebPageSkin
    {
        KIWI,
        YIPPEE,
        PENGO,
        SISSI,
    }
}
