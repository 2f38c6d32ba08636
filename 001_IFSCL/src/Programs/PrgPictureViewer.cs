/*
 * Keeps every picture-viewer window in a shared static list and sends open, close and save-restore
 * requests to the right ones. A viewer's position in that list is set in Initialisation and also
 * picks its entry in the saved file references. The open and close hooks cancel the prefab's
 * pending invokes, load the file once opening finishes, and clear it after closing.
 */
using IFSCL.Save;
using System.Collections.Generic;

namespace IFSCL.Programs
{
    public class PrgPictureViewer : ProgramsF
    {
        public PrgPictureViewer(params object[] args) : base(args) { } // ProgramsF.CreateSimple builds each program with Activator.CreateInstance(type, args)
        // Graph : attached to the prefab
        public FPictureViewerPrefab graph;

        /// <summary>
        /// Two passes: a viewer on the same target that is already open on this file comes to the
        /// front; otherwise the first closed one is reused. If neither exists, nothing happens.
        /// </summary>
        public static void ExecutionMultiple(OSTarget _osTarget, string _fileReference)
        {
            // already opened : bring it to front
            foreach (PrgPictureViewer af in liste)
            {
                if (af.osTarget == _osTarget)
                    if (af.IsOpen())
                        if (af.graph.fileReference == _fileReference)
                        {
                            af.PushFront(false);
                            af.AffMultiple(MSG.GetWord("deja") + " " + MSG.GetWord("opened"), MSGcolor.grey);
                            return;
                        }
            }

            // open the first closed viewer
            for (int i = 0; i< liste.Count; i++)  
                if (liste[i].osTarget == _osTarget)
                    if (liste[i].etat == OpenCloseStatus.Closed)
                    {
                        // The file is set before OpenWin, so the LoadFile call in OnOpenFinished
                        // sees the new reference.
                        liste[i].graph.SetFile(_fileReference);
                        liste[i].OpenWin(true);
                        return;
                    }
        }

        /// <summary>
        /// This filter is the exact opposite of CloseJeremieAelitaPictures, so between them the two
        /// methods close every open viewer on a target. Contains is case-sensitive.
        /// </summary>
        public static void CloseHoppersPictures(OSTarget _osTarget)
        {
            foreach (PrgPictureViewer af in liste)
                if (af.osTarget == _osTarget)
                    if (af.IsOpen())
                        if (!af.graph._nom.Contains("jeremie") && !af.graph._nom.Contains("aelita"))
                            af.CloseWin();
        }

        public static void CloseJeremieAelitaPictures(OSTarget _osTarget)
        {
            foreach (PrgPictureViewer af in liste)
                if (af.osTarget == _osTarget)
                    if (af.IsOpen())
                        if (af.graph._nom.Contains("jeremie") || af.graph._nom.Contains("aelita"))
                            af.CloseWin();
        }

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            if (data == null)
                return;

            // An empty entry means the viewer had no file when saved, so graph keeps its current
            // reference.
            if (data.pictureViewers[graph.indexInList] != "") {
                graph.SetFile(data.pictureViewers[graph.indexInList]);
            }
        }

        public static void RazALL()
        {
            // References are cleared before the list is emptied, because afterwards these viewers
            // can no longer be reached.
            foreach (PrgPictureViewer af in liste)
                af.graph.fileReference = "";

            liste.Clear();
        }

        public static List<PrgPictureViewer> liste = new List<PrgPictureViewer>();



        //render virtual draw to not break inheritance
        public override void OnCloseFinished()
        {
            // Clearing the reference here leaves a closed viewer with no file until
            // ExecutionMultiple sets one again.
            graph.fileReference = "";
            base.OnCloseFinished();
        }

        //render virtual draw to not break inheritance
        public override void OnCloseStarted(bool direct = false)
        {
            graph.CancelInvoke();
        }

        //render virtual draw to not break inheritance
        public override void OnOpenCall()
        {
           
            graph.CancelInvoke();
        }

        //render virtual draw to not break inheritance
        public override void OnOpenFinished()
        {
            // Passes on whether saved game data is currently being loaded.
            graph.LoadFile(SaveGameManager.isLoadingSavedGameData);
            base.OnOpenFinished();
           
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject as FPictureViewerPrefab;
            graph.ac = this;
            // Count is read before Add, so the index is zero-based: the first viewer gets 0.
            graph.indexInList = liste.Count;
            liste.Add(this);
        }
    }
}
