using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Plain PrgMacrocodeCompiler, written from its callers (ProgramsFLister, MacroCMD,
    /// MacrocodeCompiler_Mater3D, FMacrocodeCompilerPrefab, FMacrocodeEditeurPrefab, PrgMacrocodeEditeur,
    /// LaptopDynamic, Popup, SaveBlockerConditions) and the plain members of its only other copy,
    /// Fenetres2.cs, which is from an obfuscated build and stays out of the build. The compiler
    /// window: the work is done by its FMacrocodeCompilerPrefab.
    /// </summary>
    public class PrgMacrocodeCompiler : ProgramsF
    {
        public FMacrocodeCompilerPrefab graph;

        public PrgMacrocodeCompiler(params object[] args)
            : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            graph.SetActionLink(this);
        }

        /// <summary>
        /// Plays the fold animation while the window is open.
        /// </summary>
        public void OnCompletePass()
        {
            if (IsOpen(false))
            {
                graph.MainAnim.Play("macrocodeCompiler_Fold", -1, 0f);
            }
        }

        /// <summary>
        /// Closing tells the editor of the same OS that compilation ended.
        /// </summary>
        public override void OnCloseStarted(bool direct = false)
        {
            ProgramsF.GetAByOS<PrgMacrocodeEditeur>(osTarget).graph.OnCompilationEnds_OrClose();
        }

        public override void OnCloseFinished()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
            base.OnCloseFinished();
        }

        /// <summary>
        /// Takes the software that the editor of the same OS holds.
        /// </summary>
        public override void OnOpenStarted()
        {
            graph.OnOpenStarted();
            AssignSoftware(ProgramsF.GetAByOS<PrgMacrocodeEditeur>(osTarget).graph.software);
        }

        /// <summary>
        /// Console "exe": compiles the software the window holds.
        /// </summary>
        public override void OnCmd_Exe()
        {
            graph.DoCompile();
        }

        public override void Raz_FromRestart()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
        }

        /// <summary>
        /// Configures the window with the software and says so on the console, unless there is no
        /// content yet.
        /// </summary>
        public void AssignSoftware(SoftwareCode _software)
        {
            graph.Configurer(_software);
            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.READY_TO_WRITE)
            {
                return;
            }
            AffMultiple(MSG.GetSentence("softwareXAssignedtoZ").Replace("[X]", _software.GetTranslatedName()).Replace("[Z]", GetFenetre_TranslatedName()), MSGcolor.blue);
        }
    }
}
