// Stand-in for Unity's UnityEngine.EventSystems.BaseInputModule: base of the input modules; reads no input.
namespace UnityEngine.EventSystems
{
    public abstract class BaseInputModule : UIBehaviour
    {
        public virtual bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }
    }
}
