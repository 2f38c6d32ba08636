// Stand-in for Unity's UnityEngine.Light: keeps colour, intensity and the like; lights nothing.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;

        public float intensity { get; set; } = 1f;

        public float range { get; set; } = 10f;

        public float shadowStrength { get; set; } = 1f;
    }
}
