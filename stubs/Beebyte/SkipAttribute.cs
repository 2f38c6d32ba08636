// Stand-in for Beebyte Obfuscator's Beebyte.Obfuscator.SkipAttribute: leaves a member or type unobfuscated (a build-time hint; a plain attribute here).
using System;

namespace Beebyte.Obfuscator
{
    [AttributeUsage(AttributeTargets.All)]
    public class SkipAttribute : Attribute
    {
    }
}
