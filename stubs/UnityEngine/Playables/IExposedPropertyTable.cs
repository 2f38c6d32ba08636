// Stand-in for Unity's UnityEngine.IExposedPropertyTable: resolves exposed references by name.
using UnityEngine.Playables;

namespace UnityEngine
{
    public interface IExposedPropertyTable
    {
        void SetReferenceValue(PropertyName id, Object value);

        Object GetReferenceValue(PropertyName id, out bool idValid);

        void ClearReferenceValue(PropertyName id);
    }
}
