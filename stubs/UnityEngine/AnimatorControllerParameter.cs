// Stand-in for Unity's UnityEngine.AnimatorControllerParameter: one parameter an Animator holds, known by its name's hash.
namespace UnityEngine
{
    public class AnimatorControllerParameter
    {
        public AnimatorControllerParameter(int nameHash)
        {
            this.nameHash = nameHash;
        }

        public int nameHash { get; }
    }
}
