// Stand-in for Beebyte Obfuscator's Beebyte.Obfuscator.SkipRenameAttribute: keeps a member's name (a build-time hint; a plain attribute here).
using System;

namespace Beebyte.Obfuscator
{
    [AttributeUsage(AttributeTargets.All)]
    public class SkipRenameAttribute : Attribute
    {
    }
}
