// Stand-in for Unity's UnityEngine.Animations.ParentConstraint. The game's files import this namespace and
// use none of its types; the type only lets their using line resolve. It constrains nothing.
namespace UnityEngine.Animations
{
    public class ParentConstraint : Behaviour
    {
    }
}
