// Stand-in for Beebyte Obfuscator's Beebyte.Obfuscator.RenameAttribute: renames a member to the given name (a build-time hint; a plain attribute here).
using System;

namespace Beebyte.Obfuscator
{
    [AttributeUsage(AttributeTargets.All)]
    public class RenameAttribute : Attribute
    {
        public RenameAttribute(string name)
        {
        }
    }
}
