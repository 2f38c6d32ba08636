// Stand-in for the A* Pathfinding Project's Pathfinding.IntRect: an integer rectangle.
namespace Pathfinding
{
    public struct IntRect
    {
        public int xmin;
        public int ymin;
        public int xmax;
        public int ymax;

        public IntRect(int xmin, int ymin, int xmax, int ymax)
        {
            this.xmin = xmin;
            this.ymin = ymin;
            this.xmax = xmax;
            this.ymax = ymax;
        }
    }
}
