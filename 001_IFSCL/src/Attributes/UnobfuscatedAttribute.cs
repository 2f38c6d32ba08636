// A marker attribute read by the build tools (name obfuscation); it carries no behaviour in the game.
using System;

namespace IFSCL
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class UnobfuscatedAttribute : Attribute
    {
    }
}
