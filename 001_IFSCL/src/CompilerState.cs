// The game's CompilerState values, as the code names them.
namespace IFSCL
{
    public enum CompilerState
    {
        compiling,
        result,
        waitCompileStart,
    }
}
