// Stand-in for the screen-space reflections package's ShinySSRR.Reflections: a component marking reflective surfaces (renders nothing).
using UnityEngine;

namespace ShinySSRR
{
    public class Reflections : MonoBehaviour
    {
    }
}
