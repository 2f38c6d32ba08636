// Stand-in for Beebyte Obfuscator's Beebyte.Obfuscator.ObfuscateLiteralsAttribute: scrambles a method's string literals (a build-time hint; a plain attribute here).
using System;

namespace Beebyte.Obfuscator
{
    [AttributeUsage(AttributeTargets.All)]
    public class ObfuscateLiteralsAttribute : Attribute
    {
    }
}
