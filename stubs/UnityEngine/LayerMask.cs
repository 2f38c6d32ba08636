// Stand-in for Unity's UnityEngine.LayerMask: a bit mask of layers, with the table of layer names.
// The engine's built-in layers keep their numbers; the game's own layer names live in the project settings,
// which are not part of the sources, so each new name takes the next free user layer (8..31) on first use.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] Names = new string[32];
        private static readonly Dictionary<string, int> Layers = new Dictionary<string, int>();

        static LayerMask()
        {
            Names[0] = "Default";
            Names[1] = "TransparentFX";
            Names[2] = "Ignore Raycast";
            Names[4] = "Water";
            Names[5] = "UI";
            for (int i = 0; i < Names.Length; i++)
            {
                if (Names[i] != null)
                {
                    Layers[Names[i]] = i;
                }
            }
        }

        private int m_Mask;

        public int value
        {
            get => m_Mask;
            set => m_Mask = value;
        }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;

        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < Names.Length ? Names[layer] ?? string.Empty : string.Empty;
        }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            lock (Layers)
            {
                if (Layers.TryGetValue(layerName, out int layer))
                {
                    return layer;
                }
                for (int i = 8; i < Names.Length; i++)
                {
                    if (Names[i] == null)
                    {
                        Names[i] = layerName;
                        Layers[layerName] = i;
                        return i;
                    }
                }
            }
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null)
            {
                return 0;
            }
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
