// CallError moved here from PrgVirtualBuilder.WindowAndValidation.cs (another version, out of the build), because the built
// pieces .4, .7 and .8 call it; configVirtualBuilder pointed at ProgramConfigName.virtualBuilder as in
// PrgVirtualBuilder.cs AnimatorCallBack_VBFinishedCompile.
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder
    {
        public void CallError()
        {
            DebugLogList.LogVBuild("CALL VIRTUAL BUILD ERROR");

            isBuilding = false;

            VirtualBuild.RAZ_AllVb(true);

            graph.animator.Play("virtualBuilder_Error");

            CompositeDetailled(MSG.GetWindowTitleName(ProgramConfigName.virtualBuilder.ToString()) + VarG.twoPoints + MSG.GetWord("interrupted"), this);
        }
    }
}
