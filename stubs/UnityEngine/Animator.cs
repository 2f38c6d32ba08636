// Stand-in for Unity's UnityEngine.Animator: keeps its parameters and the state each layer was asked to play
// (Play and CrossFade take effect at once); animates nothing, so no transition is ever under way.
// The controller's layer names are not in the sources: "Base Layer" is 0 and each other name asked for gets the next index.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        private readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        private readonly Dictionary<int, int> ints = new Dictionary<int, int>();
        private readonly List<string> layerNames = new List<string> { "Base Layer" };
        private readonly Dictionary<int, AnimatorStateInfo> states = new Dictionary<int, AnimatorStateInfo>();

        // The controller's parameter list is not in the sources: the parameters are those set on this animator so far.
        public AnimatorControllerParameter[] parameters
        {
            get
            {
                HashSet<int> hashes = new HashSet<int>(bools.Keys);
                hashes.UnionWith(floats.Keys);
                hashes.UnionWith(ints.Keys);
                List<AnimatorControllerParameter> list = new List<AnimatorControllerParameter>();
                foreach (int hash in hashes)
                {
                    list.Add(new AnimatorControllerParameter(hash));
                }
                return list.ToArray();
            }
        }

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public Avatar avatar { get; set; }

        public bool applyRootMotion { get; set; }

        public bool hasRootMotion => false;

        public AnimatorUpdateMode updateMode { get; set; } = AnimatorUpdateMode.Normal;

        public AnimatorCullingMode cullingMode { get; set; } = AnimatorCullingMode.AlwaysAnimate;

        public bool keepAnimatorStateOnDisable { get; set; }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (char ch in name ?? string.Empty)
            {
                crc ^= (byte)ch;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            return (int)(crc ^ 0xFFFFFFFF);
        }

        public void SetBool(string name, bool value) => bools[StringToHash(name)] = value;

        public void SetBool(int id, bool value) => bools[id] = value;

        public bool GetBool(string name) => GetBool(StringToHash(name));

        /// <summary>
        /// An unset id gives false here with no warning, whereas Unity logs a warning for a
        /// parameter the controller lacks; GetFloat and GetInteger likewise give 0.
        /// </summary>
        public bool GetBool(int id) => bools.TryGetValue(id, out bool v) && v;

        public void SetFloat(string name, float value) => floats[StringToHash(name)] = value;

        public void SetFloat(int id, float value) => floats[id] = value;

        public float GetFloat(string name) => GetFloat(StringToHash(name));

        public float GetFloat(int id) => floats.TryGetValue(id, out float v) ? v : 0f;

        public void SetInteger(string name, int value) => ints[StringToHash(name)] = value;

        public void SetInteger(int id, int value) => ints[id] = value;

        public int GetInteger(string name) => GetInteger(StringToHash(name));

        public int GetInteger(int id) => ints.TryGetValue(id, out int v) ? v : 0;

        // A trigger stays set until reset, as nothing consumes it.
        public void SetTrigger(string name) => bools[StringToHash(name)] = true;

        public void SetTrigger(int id) => bools[id] = true;

        public void ResetTrigger(string name) => bools[StringToHash(name)] = false;

        public void ResetTrigger(int id) => bools[id] = false;

        public int GetLayerIndex(string layerName)
        {
            int index = layerNames.IndexOf(layerName);
            if (index < 0)
            {
                layerNames.Add(layerName);
                index = layerNames.Count - 1;
            }
            return index;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            SetState(stateName, StringToHash(stateName), layer, normalizedTime);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            SetState(null, stateNameHash, layer, normalizedTime);
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity)
        {
            SetState(stateName, StringToHash(stateName), layer, normalizedTimeOffset);
        }

        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity)
        {
            SetState(null, stateHashName, layer, normalizedTimeOffset);
        }

        private void SetState(string stateName, int hash, int layer, float normalizedTime)
        {
            // A negative layer stands for layer 0 here, whereas Unity plays the state on the first
            // layer that has it.
            int index = layer < 0 ? 0 : layer;
            // Negative infinity restarts the state at 0 here even when it is already playing,
            // whereas Unity keeps a playing state at its current time.
            if (float.IsNegativeInfinity(normalizedTime))
            {
                normalizedTime = 0f;
            }
            string layerName = index < layerNames.Count ? layerNames[index] : string.Empty;
            int fullPath = stateName != null ? StringToHash(layerName + "." + stateName) : hash;
            states[index] = new AnimatorStateInfo(hash, fullPath, normalizedTime);
        }

        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity)
        {
            // The fixedTime argument is ignored and the state starts at 0, whereas Unity starts it
            // that many seconds in.
            SetState(stateName, StringToHash(stateName), layer, 0f);
        }

        // Nothing animates, so no root motion moves the object between frames.
        public Vector3 deltaPosition => Vector3.zero;

        public Quaternion deltaRotation => Quaternion.identity;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // A layer never played gives all-zero state info, whereas Unity reports the layer's
            // current state.
            return states.TryGetValue(layerIndex, out AnimatorStateInfo info) ? info : new AnimatorStateInfo(0, 0, 0f);
        }

        public bool IsInTransition(int layerIndex) => false;

        // Nothing animates, so there is no humanoid skeleton to answer with.
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) => null;

        public void Update(float deltaTime)
        {
        }
    }
}
