using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Code console window. Configured for fenleren, it types the return program and "exe"
    /// launches the return; configured for fd_mcodeinit, it structures a software's code blocks
    /// from the floppy reader (set, simulate, save) and types the simulation's output.
    /// </summary>
    public class PrgConsoleCode : ProgramsF
    {
        public FConsoleCodePrefab graph;
        public ConfigConsoleType configConsole;
        public SoftwareCode software;

        /// <summary>
        /// Lines waiting to be typed; the window's typing empties it once all are typed.
        /// </summary>
        public string textToAdd = "";

        public PrgConsoleCode(params object[] args) : base(args) { }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FConsoleCodePrefab>();
        }

        public override void OnOpenStarted()
        {
            base.OnOpenStarted();
            graph.OnOpenStarted();
        }

        public override void OnCloseStarted(bool direct = false)
        {
            graph.StopCR();
            textToAdd = "";
            base.OnCloseStarted(direct);
        }

        /// <summary>
        /// Opens the console for a task and types its first lines; for fd_mcodeinit the
        /// software's blocks go into the preview box.
        /// </summary>
        public void Configurer(ConfigConsoleType _config, SoftwareCode _software)
        {
            configConsole = _config;
            software = _software;
            if (!IsOpen(false))
            {
                Execution(true, false);
            }
            graph.ClearCoding();
            textToAdd = "";
            switch (_config)
            {
                case ConfigConsoleType.fenleren:
                    GetA_SC<PrgFenleren>().etape = 1;
                    AddText(MSG.GetWord("fenleren").ToUpper());
                    break;
                case ConfigConsoleType.fd_mcodeinit:
                    if (_software != null && graph.boxPreview != null)
                    {
                        graph.boxPreview.Config(_software);
                    }
                    AddText(MSG.GetWord("codeBlocks").ToUpper());
                    break;
            }
            StartingCodeIntro();
        }

        /// <summary>
        /// The intro is over: the queued lines start typing.
        /// </summary>
        public void StartingCodeIntro()
        {
            graph.isAnimatingIntro = false;
            if (textToAdd != "")
            {
                graph.StartCR();
            }
        }

        public override void OnCmd_Exe()
        {
            if (!IsOpen(false))
            {
                return;
            }
            switch (configConsole)
            {
                case ConfigConsoleType.fenleren:
                    PrgFenleren fenleren = GetAByOS<PrgFenleren>(osTarget);
                    CloseWin(false);
                    fenleren.Execution(true, false);
                    GestionnaireProcedures.fenleren.Initialiser(fenleren.osTarget);
                    fenleren.GestionRetour(false, fenleren.graph.secondes);
                    break;
                case ConfigConsoleType.fd_mcodeinit:
                    OnFd_Simulate();
                    break;
            }
        }

        public void OnFd_Simulate()
        {
            if (configConsole != ConfigConsoleType.fd_mcodeinit || graph.boxPreview == null) return;
            graph.boxPreview.SimulateBlockCodes();
        }

        public void OnFd_Save()
        {
            if (configConsole != ConfigConsoleType.fd_mcodeinit || graph.boxPreview == null) return;
            graph.boxPreview.SaveStructure();
        }

        public bool SetCodeBlock(int id, CodeBlockType codeBlock)
        {
            if (graph.boxPreview == null) return false;
            return graph.boxPreview.SetCodeBlock(id, codeBlock);
        }

        /// <summary>
        /// Echoes a block name typed in a command; a refused one is shown in red.
        /// </summary>
        public void AddBlockParameter(string blockName, bool refused)
        {
            AddText(refused ? "<color=red>" + blockName + "</color>" : blockName);
        }

        public void AddSimulateIntro()
        {
            AddText(MSG.GetWord("simulation").ToUpper() + "...");
        }

        public void AddSimulateBlockCode(CodeBlockType blockType)
        {
            AddText("> " + blockType.ToString());
        }

        public void AddSimulateBlockCodeCheck(CodeBlockType blockType)
        {
            AddText("> " + blockType.ToString() + " [OK]");
        }

        public void AddSimulateEnd()
        {
            AddText(MSG.GetWord("simulationResult") + " [OK]");
        }

        /// <summary>
        /// The floppy was taken out of the reader: the structuring stops and the console closes.
        /// </summary>
        public void OnFdRemoved()
        {
            if (configConsole == ConfigConsoleType.fd_mcodeinit && IsOpen(false))
            {
                CloseWin(false);
            }
        }

        void AddText(string line)
        {
            textToAdd += line + "\n";
            if (IsOpen(false) && !graph.IsInputtingText() && !graph.isAnimatingIntro)
            {
                graph.StartCR();
            }
        }
    }
}
