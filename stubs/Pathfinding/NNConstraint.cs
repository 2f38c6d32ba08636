// Stand-in for the A* Pathfinding Project's Pathfinding.NNConstraint: which nodes a nearest-node query accepts.
namespace Pathfinding
{
    public class NNConstraint
    {
        public bool constrainWalkability = true;
        public bool walkable = true;

        public static NNConstraint Default => new NNConstraint();
        public static NNConstraint Walkable => new NNConstraint();
        public static NNConstraint None => new NNConstraint { constrainWalkability = false };

        public virtual bool Suitable(GraphNode node)
        {
            return !constrainWalkability || node.Walkable == walkable;
        }
    }
}
