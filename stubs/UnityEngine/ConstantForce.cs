// Stand-in for Unity's UnityEngine.ConstantForce: a force component; simulates nothing.
namespace UnityEngine
{
    public class ConstantForce : Behaviour
    {
    }
}
