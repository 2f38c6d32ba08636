// Stand-in for Unity's UnityEngine.Collision: a contact report (never produced, as nothing collides).
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider { get; internal set; }

        public GameObject gameObject => collider != null ? collider.gameObject : null;
    }
}
