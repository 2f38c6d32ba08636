// Stand-in for FullSerializer's fsDataType: the kinds of value a JSON node can hold.
namespace FullSerializer
{
    public enum fsDataType
    {
        Array,
        Object,
        Double,
        Int64,
        Boolean,
        String,
        Null
    }
}
