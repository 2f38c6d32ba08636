// Stand-in for the Reaktion package's Reaktion.JitterMotion: a component that jitters its object (moves nothing in the stand-in).
using UnityEngine;

namespace Reaktion
{
    public class JitterMotion : MonoBehaviour
    {
    }
}
