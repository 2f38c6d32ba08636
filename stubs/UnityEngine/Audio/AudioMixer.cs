// Stand-in for Unity's UnityEngine.Audio.AudioMixer: keeps its exposed parameter values; mixes nothing.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        // A parameter never set has no value, as an unexposed parameter has none in the engine.
        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);

    }
}
