using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Legend window program; its only behaviour is binding graph and choosing where the scrollbar
    /// starts.
    /// </summary>
    public class PrgLegendRMap : ProgramsF
    {
        public List<ElementTypes> listeEnsemble = new List<ElementTypes>();

        /// <summary>
        /// Null until Initialisation or one of the InitialisationScroll methods assigns it from the
        /// window object.
        /// </summary>
        public FLegendRMapPrefab graph;

        public bool init;

        public PrgLegendRMap(params object[] args) : base(args)
        {
        }

        /// <summary>
        /// Runs the base setup before looking up the component, so the base class has finished its
        /// own initialisation when graph is bound and the scrollbar is set.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // Unity's GetComponent returns null when the object has no FLegendRMapPrefab, and the
            // next line would then throw a NullReferenceException, so the window prefab must carry
            // this component.
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            graph.scrollbar.value = 1;
        }

        /// <summary>
        /// Same three steps as Initialisation, with a different value written to the scrollbar.
        /// These methods are separate virtual methods rather than overrides, so they run only when
        /// code calls them by name.
        /// </summary>
        public virtual void InitialisationScroll948(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            graph.scrollbar.value = 948f;
        }

        public virtual void InitialisationScroll262(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            graph.scrollbar.value = 262f;
        }

        public virtual void InitialisationScroll306(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            graph.scrollbar.value = 306f;
        }

        /// <summary>
        /// Like the other InitialisationScroll methods, this one runs the base setup and rebinds
        /// graph each time it is called, so calling two of them in a row leaves the scrollbar at
        /// the value set by the second.
        /// </summary>
        public virtual void InitialisationScroll1791(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            graph.scrollbar.value = 1791f;
        }

        public virtual void InitialisationScroll496(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            graph.scrollbar.value = 496f;
        }

        public virtual void InitialisationScroll952(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            graph.scrollbar.value = 952f;
        }

        public virtual void InitialisationScroll1895(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            graph.scrollbar.value = 1895f;
        }

        public virtual void InitialisationScroll1367(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            graph.scrollbar.value = 1367f;
        }
    }
    public class PrgMacrocodeCompiler : ProgramsF
    {
        /// <summary>
        /// Bound in Initialisation; every member that uses graph throws if it runs before that.
        /// </summary>
        public FMacrocodeCompilerPrefab graph;

        public PrgMacrocodeCompiler(params object[] args) : base(args)
        {
        }

        public void PlaySonPasse() { }

        public void PlaySonMiniPasse() { }

        /// <summary>
        /// Plays the fold state only while the window counts as open, so a call that arrives after
        /// closing is ignored. The Animator layer -1 makes Unity pick the first state with that
        /// name, and normalized time 0 starts it from the beginning.
        /// </summary>
        public void OnCompletePass()
        {
            if (IsOpen(false))
            {
                Debug.Log("OnCompletePass");
                graph.MainAnim.Play("macrocodeCompiler_Fold", -1, 0f);
            }
        }

        /// <summary>
        /// Overrides without calling base, so the only thing done at close start is telling the
        /// editor that compilation is over. The direct flag isn't passed on.
        /// </summary>
        public override void OnCloseStarted(bool direct = false)
        {
            // The lookup result is used without a null check, so an editor program must exist for
            // this osTarget whenever the compiler closes.
            var editor = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget);
            editor.graph.OnCompilationEnds_OrClose();
        }

        /// <summary>
        /// Hide(false) runs before the base close handling, so the 3D object's state is set before
        /// the base class completes the close.
        /// </summary>
        public override void OnCloseFinished()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
            base.OnCloseFinished();
        }

        /// <summary>
        /// Order matters: the graph's open handling runs first, then the editor's current software
        /// is passed to AssignSoftware, which configures the graph with it and may post a message.
        /// </summary>
        public override void OnOpenStarted()
        {
            graph.OnOpenStarted();
            // Reads the editor's graph.software at open time only; later changes in the editor
            // reach this window only through another call such as the RefreshSoftware methods.
            AssignSoftware(ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget).graph.software);
        }

        /// <summary>
        /// Calls base.OnCloseFinished directly, which skips this class's OnCloseFinished override,
        /// so Hide(true) is the last value the 3D object gets from this path, not Hide(false).
        /// </summary>
        public virtual void HideAndFinishCloseD()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(true);
            base.OnCloseFinished();
        }

        /// <summary>
        /// Like OnCloseStarted it looks up the editor for this osTarget with no null check, but it
        /// calls a different method on the editor's graph.
        /// </summary>
        public virtual void NotifyEditorC(bool direct = false)
        {
            var editor = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget);
            editor.graph.__BB_OBFUSCATOR_0();

        }

        public virtual void HideAndFinishCloseA()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(true);
            base.OnCloseFinished();
        }

        public virtual void HideAndFinishCloseC()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(true);
            base.OnCloseFinished();
        }

        /// <summary>
        /// Same binding as Initialisation, but the graph receives this program through a different
        /// method than SetActionLink.
        /// </summary>
        public virtual void InitialisationVariantG(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_5(this);
        }

        /// <summary>
        /// The GraphStep methods each forward one call to graph and do nothing else; several share
        /// the same target method.
        /// </summary>
        public virtual void GraphStepF()
        {
            this.graph.__BB_OBFUSCATOR_35();
        }

        public virtual void InitialisationVariantL(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_34(this);
        }

        public virtual void InitialisationVariantF(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_33(this);
        }

        /// <summary>
        /// The RefreshSoftware methods first make one call on graph, then pass the editor's current
        /// software to one of the Report or Assign methods, which configures graph with it again.
        /// </summary>
        public virtual void RefreshSoftwareB()
        {
            this.graph.__BB_OBFUSCATOR_28();
            this.ReportSoftwareB((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget)).graph.software);
        }

        public virtual void InitialisationVariantM(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_32(this);
        }

        public virtual void GraphStepG()
        {
            this.graph.__BB_OBFUSCATOR_35();
        }

        public virtual void GraphStepE()
        {
            this.graph.__BB_OBFUSCATOR_27();
        }

        public virtual void InitialisationVariantH(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.SetActionLink(this);
        }

        /// <summary>
        /// Same order as OnOpenStarted, but reports through ReportSoftwareE instead of
        /// AssignSoftware.
        /// </summary>
        public virtual void RefreshSoftwareI()
        {
            this.graph.OnOpenStarted();
            ReportSoftwareE(ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget).graph.software);
        }

        /// <summary>
        /// Has the same effect as OnCmd_Exe.
        /// </summary>
        public virtual void CompileB()
        {
            this.graph.DoCompile();
        }

        /// <summary>
        /// The ShowAndFinishClose methods match this class's OnCloseFinished step for step:
        /// Hide(false), then the base close handling.
        /// </summary>
        public virtual void ShowAndFinishCloseD()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
            base.OnCloseFinished();
        }

        /// <summary>
        /// The HideMater3D and ShowMater3D methods only set the 3D object's state and leave the
        /// window's close state alone.
        /// </summary>
        public virtual void HideMater3DB()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(true);
        }

        /// <summary>
        /// Same editor lookup as OnCloseStarted, with a different call on the editor's graph.
        /// </summary>
        public virtual void NotifyEditorD(bool direct = false)
        {
            var editor = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget);
            editor.graph.__BB_OBFUSCATOR_3();
        }

        public virtual void ShowMater3DE()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
        }

        /// <summary>
        /// The NotifyEditor A and B methods do exactly what OnCloseStarted does and can be called
        /// without closing the window.
        /// </summary>
        public virtual void NotifyEditorA(bool direct = false)
        {
            var editor = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget);
            editor.graph.OnCompilationEnds_OrClose();
        }

        public virtual void ShowAndFinishCloseB()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
            base.OnCloseFinished();
        }

        public virtual void InitialisationVariantI(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_3(this);
        }

        public virtual void InitialisationVariantB(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_2(this);
        }

        public virtual void GraphStepA()
        {
            graph.__BB_OBFUSCATOR_42();
        }

        public virtual void GraphStepD()
        {
            this.graph.__BB_OBFUSCATOR_27();
        }

        public virtual void InitialisationVariantE(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_3(this);
        }

        public virtual void InitialisationVariantN(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_2(this);
        }

        public virtual void InitialisationVariantJ(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.SetActionLink(this);
        }

        /// <summary>
        /// Configures the graph through ReportSoftwareB after a different graph call than
        /// RefreshSoftwareB makes.
        /// </summary>
        public virtual void RefreshSoftwareC()
        {
            this.graph.__BB_OBFUSCATOR_0();
            ReportSoftwareB((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget)).graph.software);
        }

        public virtual void GraphStepC()
        {
            this.graph.__BB_OBFUSCATOR_42();
        }

        public virtual void GraphStepH()
        {
            this.graph.__BB_OBFUSCATOR_35();
        }

        public virtual void ShowMater3DF()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
        }

        public virtual void InitialisationVariantC(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_2(this);
        }

        public virtual void ShowMater3DB()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
        }

        public virtual void RefreshSoftwareF()
        {
            this.graph.__BB_OBFUSCATOR_30();
            ReportSoftwareD(ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget).graph.software);
        }

        public virtual void ShowAndFinishCloseE()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
            base.OnCloseFinished();
        }

        public virtual void ShowAndFinishCloseA()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
            base.OnCloseFinished();
        }

        public virtual void ShowMater3DA()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
        }

        public virtual void ShowMater3DD()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
        }

        public virtual void HideMater3DD()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(true);
        }

        public virtual void RefreshSoftwareE()
        {
            this.graph.__BB_OBFUSCATOR_15();
            this.ReportSoftwareB((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget)).graph.software);
        }

        public virtual void HideMater3DA()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(true);
        }

        public virtual void HideAndFinishCloseE()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(true);
            base.OnCloseFinished();
        }

        public virtual void RefreshSoftwareD()
        {
            this.graph.__BB_OBFUSCATOR_0();
            this.ReportSoftwareF((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget)).graph.software);
        }

        public virtual void NotifyEditorB(bool direct = false)
        {
            var editor = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget);
            editor.graph.OnCompilationEnds_OrClose();
        }

        /// <summary>
        /// Same steps as RefreshSoftwareE, except that AssignSoftware posts the message, so an
        /// empty or READY_TO_WRITE software posts nothing.
        /// </summary>
        public virtual void RefreshSoftwareA()
        {
            this.graph.__BB_OBFUSCATOR_15();
            this.AssignSoftware(ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget).graph.software);
        }

        public virtual void InitialisationVariantK(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_2(this);
        }

        /// <summary>
        /// Reports through ReportSoftwareI, which uses a different graph method than Configurer to
        /// take the software.
        /// </summary>
        public virtual void RefreshSoftwareH()
        {
            this.graph.__BB_OBFUSCATOR_38();
            this.ReportSoftwareI((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget)).graph.software);
        }

        public virtual void HideAndFinishCloseB()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(true);
            base.OnCloseFinished();
        }

        public virtual void HideMater3DC()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(true);
        }

        public virtual void RefreshSoftwareJ()
        {
            this.graph.OnOpenStarted();
            this.ReportSoftwareD((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget)).graph.software);
        }

        public virtual void ShowAndFinishCloseC()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
            base.OnCloseFinished();
        }

        public virtual void ShowMater3DC()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
        }

        public void ReservedC()
        {
        }

        public void ReservedA()
        {
        }

        public virtual void GraphStepJ()
        {
            this.graph.__BB_OBFUSCATOR_18();
        }

        public virtual void GraphStepB()
        {
            this.graph.__BB_OBFUSCATOR_42();
        }

        public virtual void RefreshSoftwareG()
        {
            this.graph.__BB_OBFUSCATOR_13();
            this.ReportSoftwareA((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget)).graph.software);
        }

        public virtual void GraphStepI()
        {
            this.graph.__BB_OBFUSCATOR_18();
        }

        public void ReservedI()
        {
        }

        /// <summary>
        /// Handles the window's execute command by starting a compile on the graph.
        /// </summary>
        public override void OnCmd_Exe()
        {
            graph.DoCompile();
        }
        public virtual void CompileA()
        {
            this.graph.DoCompile();
        }
        public virtual void InitialisationVariantA(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_10(this);
        }

        public void ReservedQ()
        {
        }

        public void ReservedR()
        {
        }

        /// <summary>
        /// On restart the 3D object only gets Hide(false); the base restart handling isn't called
        /// from here.
        /// </summary>
        public override void Raz_FromRestart()
        {
            AbstractWorld.MacrocodeCompiler_Mater3D.Instance.Hide(false);
        }

        /// <summary>
        /// The Report methods share one pattern: hand the software to the graph, then post a
        /// coloured message only when there is software with a meaningful code type. Example: null
        /// gives only the graph call; software with codeType NONE gives the same; any other type
        /// also posts the message.
        /// </summary>
        public void ReportSoftwareA(SoftwareCode _software)
        {
            // Runs before the null check, so Configurer also receives null and must accept it.
            this.graph.Configurer(_software);

            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.NONE)
            {
                return;
            }
            else
            {
                // Each Replace swaps every occurrence of its token in the looked-up template, the
                // first for a text taken from the software and the second for this window's
                // translated name. AffMultiple then shows the result in red.
                this.AffMultiple(MSG.__BB_OBFUSCATOR_64("F_").Replace("--", _software.__BB_OBFUSCATOR_16()).Replace("evTakeFromLecteur", this.GetFenetre_TranslatedName()), MSGcolor.red);
            }
        }

        public void ReservedN()
        {
        }

        public void ReservedS()
        {
        }

        /// <summary>
        /// Unlike ReportSoftwareA, this one also stays silent for READY_TO_WRITE, and it hands the
        /// software to the graph through a method other than Configurer.
        /// </summary>
        public void ReportSoftwareG(SoftwareCode _software)
        {
            this.graph.__BB_OBFUSCATOR_17(_software);
            // The null test comes first, and || short-circuits, so codeType is never read from a
            // null software.
            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.READY_TO_WRITE)
            {
                return;
            }
            else
            {
                this.AffMultiple(MSG.__BB_OBFUSCATOR_64("BitmapContent/IconsLoad/hintPortrait_").Replace("#Z#", _software.GetTranslatedName()).Replace("loadingTimeUnit that is default", this.GetFenetre_TranslatedName()), MSGcolor.blue);
            }
        }

        /// <summary>
        /// The PlayAnim methods share this shape: when IsOpen with the given flag is true, log a
        /// line and play a named state on any layer from the given normalized time. When it is
        /// false, nothing is logged or played.
        /// </summary>
        public void PlayAnimF()
        {
            if (IsOpen(true))
            {
                Debug.Log("bronzewing");
                graph.MainAnim.Play("obj_bedroomj", -1, 1073f);
            }
        }

        public void ReservedJ()
        {
        }

        /// <summary>
        /// SetActionLink hands this program to the graph; the other InitialisationVariant methods
        /// hand it over through other graph methods.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            // Must come after graph is assigned on the line before; reversing them would call on a
            // null or earlier component.
            this.graph.SetActionLink(this);
        }

        /// <summary>
        /// Used by OnOpenStarted. The graph is always configured, even with no software, so opening
        /// with an empty slot still updates the graph but posts no message.
        /// </summary>
        public void AssignSoftware(SoftwareCode _software)
        {
            this.graph.Configurer(_software);

            // READY_TO_WRITE is treated like no software here: no assignment message is shown.
            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.READY_TO_WRITE)
            {
                return;
            }
            else
            {
                // string.Replace swaps every [X] in the sentence for the software's translated
                // name and every [Z] for this window's translated name before AffMultiple shows it
                // in blue.
                this.AffMultiple(MSG.GetSentence("softwareXAssignedtoZ").Replace("[X]", _software.GetTranslatedName()).Replace("[Z]", this.GetFenetre_TranslatedName()), MSGcolor.blue);
            }
        }

        /// <summary>
        /// Blue message; this one stays silent only for null or NONE and lets READY_TO_WRITE
        /// through.
        /// </summary>
        public void ReportSoftwareC(SoftwareCode _software)
        {
            this.graph.__BB_OBFUSCATOR_17(_software);

            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.NONE)
            {
                return;
            }
            else
            {
                this.AffMultiple(MSG.GetSentence("elevator").Replace("graphNodeCheck: ", _software.GetTranslatedName()).Replace("indispo", this.GetFenetre_TranslatedName()), MSGcolor.blue);
            }
        }

        /// <summary>
        /// Configures through Configurer like AssignSoftware, but posts a different message and
        /// posts it for READY_TO_WRITE too.
        /// </summary>
        public void ReportSoftwareF(SoftwareCode _software)
        {
            this.graph.Configurer(_software);

            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.NONE)
            {
                return;
            }
            else
            {
                this.AffMultiple(MSG.__BB_OBFUSCATOR_64("macrocodeFoldFareXreadyZ").Replace("maleo", _software.GetTranslatedName()).Replace(" | damaged= ", this.GetFenetre_TranslatedName()), MSGcolor.blue);
            }
        }

        /// <summary>
        /// Takes the software through the same graph method as ReportSoftwareG and ReportSoftwareE,
        /// but posts its message in red.
        /// </summary>
        public void ReportSoftwareH(SoftwareCode _software)
        {
            this.graph.__BB_OBFUSCATOR_17(_software);
            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.NONE)
            {
                return;
            }
            else
            {
                this.AffMultiple(MSG.__BB_OBFUSCATOR_64("DirectVirt_FromTeamPositionValue for ").Replace("scanners", _software.GetTranslatedName()).Replace("popCardHide", this.GetFenetre_TranslatedName()), MSGcolor.red);
            }
        }

        /// <summary>
        /// Silent for null, NONE and READY_TO_WRITE; otherwise the first placeholder is filled from
        /// the same software method that ReportSoftwareA uses rather than GetTranslatedName.
        /// </summary>
        public void ReportSoftwareI(SoftwareCode _software)
        {
            this.graph.__BB_OBFUSCATOR_31(_software);
            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.READY_TO_WRITE)
            {
                return;
            }
            else
            {
                this.AffMultiple(MSG.__BB_OBFUSCATOR_64("OnLocAnimEnded").Replace("open scanographe on activated", _software.__BB_OBFUSCATOR_16()).Replace("hypocolius", this.GetFenetre_TranslatedName()), MSGcolor.red);
            }
        }

        public void ReservedF()
        {
        }

        /// <summary>
        /// Same checks and graph call as AssignSoftware, with a different message template.
        /// </summary>
        public void ReportSoftwareJ(SoftwareCode _software)
        {
            this.graph.Configurer(_software);

            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.READY_TO_WRITE)
            {
                return;
            }
            else
            {
                this.AffMultiple(MSG.__BB_OBFUSCATOR_64("OnBehaviourPlay EVALUATE (currentStatic = ").Replace("IsAloneInTower appelé alors que le guide n'existe pas!", _software.GetTranslatedName()).Replace(" - ", this.GetFenetre_TranslatedName()), MSGcolor.blue);
            }
        }

        /// <summary>
        /// Called by RefreshSoftwareB, C and E; silent only for null or NONE, red otherwise.
        /// </summary>
        public void ReportSoftwareB(SoftwareCode _software)
        {
            this.graph.Configurer(_software);

            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.NONE)
            {
                return;
            }
            else
            {
                this.AffMultiple(MSG.__BB_OBFUSCATOR_64("false").Replace(")", _software.GetTranslatedName()).Replace("clone", this.GetFenetre_TranslatedName()), MSGcolor.red);
            }
        }

        /// <summary>
        /// Called by RefreshSoftwareI; fills the first placeholder from the software method shared
        /// with ReportSoftwareA and ReportSoftwareI.
        /// </summary>
        public void ReportSoftwareE(SoftwareCode _software)
        {
            this.graph.__BB_OBFUSCATOR_17(_software);
            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.NONE)
            {
                return;
            }
            else
            {
                this.AffMultiple(MSG.__BB_OBFUSCATOR_64(" | is variation = ").Replace("towerNeutralDetected", _software.__BB_OBFUSCATOR_16()).Replace("open", this.GetFenetre_TranslatedName()), MSGcolor.red);
            }
        }

        /// <summary>
        /// Runs only while IsOpen(false) is true, like OnCompletePass, but starts its state at the
        /// given normalized time instead of 0.
        /// </summary>
        public void PlayAnimA()
        {
            if (IsOpen(false))
            {
                Debug.Log("AAA");
                graph.MainAnim.Play("towerrange", -1, 1175f);
            }
        }

        public void PlayAnimB()
        {
            if (IsOpen(false))
            {
                Debug.Log(">");
                graph.MainAnim.Play("", -1, 736f);
            }
        }

        public void ReservedB()
        {
        }

        /// <summary>
        /// Same graph call as InitialisationVariantG, so the two bind the component the same way.
        /// </summary>
        public virtual void InitialisationVariantD(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FMacrocodeCompilerPrefab>();
            this.graph.__BB_OBFUSCATOR_5(this);
        }

        public void ReservedD()
        {
        }

        public void ReservedE()
        {
        }

        /// <summary>
        /// Uses IsOpen(true), so whether it plays can differ from the IsOpen(false) methods under
        /// the same window state.
        /// </summary>
        public void PlayAnimC()
        {
            if (IsOpen(true))
            {
                Debug.Log("ResultsScene");
                graph.MainAnim.Play("none</color> | ", -1, 1859f);
            }
        }

        public void ReservedG()
        {
        }

        public void PlayAnimD()
        {
            if (IsOpen(false))
            {
                Debug.Log(" ");
                graph.MainAnim.Play("getMaterCode", -1, 1542f);
            }
        }

        public void PlayAnimE()
        {
            if (IsOpen(false))
            {
                Debug.Log("\n");
                graph.MainAnim.Play("tourroute", -1, 1732f);
            }
        }

        /// <summary>
        /// Called by RefreshSoftwareF and J; takes the software through the same graph method as
        /// ReportSoftwareI but posts whenever the type is not NONE.
        /// </summary>
        public void ReportSoftwareD(SoftwareCode _software)
        {
            this.graph.__BB_OBFUSCATOR_31(_software);
            if (_software == null || _software.codeType == CdContentType.NONE || _software.codeType == CdContentType.NONE)
            {
                return;
            }
            else
            {
                this.AffMultiple(MSG.__BB_OBFUSCATOR_64("skid").Replace("ReplikaFactorySwapUp", _software.GetTranslatedName()).Replace("cannot find REF ", this.GetFenetre_TranslatedName()), MSGcolor.red);
            }
        }

        /// <summary>
        /// Logs a line before playing, so the log entry appears even when the state name matches no
        /// Animator state.
        /// </summary>
        public void PlayAnimG()
        {
            if (IsOpen(false))
            {
                Debug.Log("try execute/close transfer protocols");
                graph.MainAnim.Play("megatank", -1, 50f);
            }
        }

        public void PlayAnimH()
        {
            if (IsOpen(false))
            {
                Debug.Log("");
                graph.MainAnim.Play("activerHolomap | direct = ", -1, 398f);
            }
        }

        public void ReservedH()
        {
        }

        /// <summary>
        /// Same guard as OnCompletePass; only the state name and start time differ.
        /// </summary>
        public void PlayAnimI()
        {
            if (IsOpen(false))
            {
                Debug.Log("sps_cryptoNumbers_b");
                graph.MainAnim.Play("SET TRANSITION NONE", -1, 1146f);
            }
        }

        public void PlayAnimJ()
        {
            if (IsOpen(true))
            {
                Debug.Log("erreurCoord");
                graph.MainAnim.Play("diaryToWrite IS NULL", -1, 1555f);
            }
        }

        public void ReservedK()
        {
        }

        public void PlayAnimK()
        {
            if (IsOpen(true))
            {
                Debug.Log("oystercatcher");
                graph.MainAnim.Play(" | OnCloseCompleted", -1, 512f);
            }
        }

        public void ReservedL()
        {
        }

        public void ReservedM()
        {
        }

        /// <summary>
        /// Last PlayAnim method; like the others it does nothing unless the window is open by
        /// IsOpen(true).
        /// </summary>
        public void PlayAnimL()
        {
            if (IsOpen(true))
            {
                Debug.Log("localPosFixed=");
                graph.MainAnim.Play("suzanne", -1, 1638f);
            }
        }

        public void ReservedO()
        {
        }

        public void ReservedP()
        {
        }
    }
}
