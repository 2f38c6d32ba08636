// Stand-in for Unity's UnityEngine.AnimatorStateInfo: the state an Animator was last asked to play.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly int shortName;
        private readonly int fullPath;

        internal AnimatorStateInfo(int shortNameHash, int fullPathHash, float normalizedTime)
        {
            shortName = shortNameHash;
            fullPath = fullPathHash;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }

        // No clip is loaded, so a state has no length.
        public float length => 0f;

        public bool IsName(string name)
        {
            int hash = Animator.StringToHash(name);
            return hash == shortName || hash == fullPath;
        }
    }
}
