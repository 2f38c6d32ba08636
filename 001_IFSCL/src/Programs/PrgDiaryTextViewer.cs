

/*
 * Displays a diary text file in a program window, filling the view when opening starts, or at once
 * when a file is set while the window is already open.
 */
namespace IFSCL.Programs
{
    public class PrgDiaryTextViewer : ProgramsF
    {
        public FDiaryTextViewerPrefab graph;

        public TextDiaryFile textDiaryFile;

        public PrgDiaryTextViewer(params object[] args)
            : base(args)
        { }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // graph stays null until this runs, so Initialisation must come before any
            // SetupFromFile call below.
            graph = fenetreGameObject.GetComponent<FDiaryTextViewerPrefab>();
        }

        public void SetTextDiaryFile(TextDiaryFile _diary)
        {
            textDiaryFile = _diary;

            if (IsOpen(false))
            {
                graph.SetupFromFile(textDiaryFile);
            }
        }

        public override void OnOpenStarted()
        {
            graph.SetupFromFile(textDiaryFile);
        }
    }
}
