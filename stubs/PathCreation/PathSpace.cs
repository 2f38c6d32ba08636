// Stand-in for the PathCreation package's PathCreation.PathSpace: the axes a path lives in.
namespace PathCreation
{
    public enum PathSpace
    {
        xyz,
        xy,
        xz
    }
}
