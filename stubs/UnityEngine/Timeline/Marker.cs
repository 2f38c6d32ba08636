// Stand-in for Unity's UnityEngine.Timeline.Marker: a marker asset with its time on its track.
namespace UnityEngine.Timeline
{
    public abstract class Marker : ScriptableObject, IMarker
    {
        [SerializeField] double m_Time;

        public double time
        {
            get => m_Time;
            set => m_Time = value;
        }
    }
}
