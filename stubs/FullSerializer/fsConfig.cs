// Stand-in for FullSerializer's fsConfig: the options that decide which members of a type are written.
namespace FullSerializer
{
    public class fsConfig
    {
        // Properties with a body (not auto-properties) are left out unless this is set.
        public bool SerializeNonAutoProperties = false;

        // Auto-properties whose setter is not public are written too.
        public bool SerializeNonPublicSetProperties = true;
    }
}
