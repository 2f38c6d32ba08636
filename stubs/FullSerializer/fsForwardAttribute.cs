// Stand-in for FullSerializer's fsForwardAttribute: a type marked with it is written as just the named member.
using System;

namespace FullSerializer
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class fsForwardAttribute : Attribute
    {
        public string MemberName;

        public fsForwardAttribute(string memberName)
        {
            MemberName = memberName;
        }
    }
}
