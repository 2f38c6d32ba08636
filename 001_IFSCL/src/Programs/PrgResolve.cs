using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgResolve : ProgramsF
    {
        public PrgResolve(params object[] args) : base(args) { } // ProgramsF.CreateSimple builds each program with Activator.CreateInstance(type, args)
        // Graph : attached to the prefab
        public FResolvePrefab graph;

        public string colorT = "green";

        //multiple ability
        public static bool activation = true; //static to ensure its set for every new multiple

        // to differenciate multiple entity
        public ProgramConfigName multipleWindowName;

        public static List<PrgResolve> liste = new List<PrgResolve>();

        /// <summary>
        /// Any entry counts, open or closed. Closed windows are reset to "green" when closing
        /// starts, so a closed window only reads "yellow" if its colour was set again afterwards.
        /// </summary>
        public static bool isThereYellowOpened()
        {
            foreach (PrgResolve af in liste)
                if (af.colorT == "yellow")
                    return true;
            return false;
        }

        /// <summary>
        /// Opens the first closed resolve window for the target with the given colour. When all are
        /// in use, or activation is false, the call is dropped.
        /// </summary>
        public static void ExecutionMultiple(OSTarget _osTarget, string color, ProgramConfigName _multipleWindowName = ProgramConfigName.none)
        {
            Debug.Log("CallResolveWindow " + color);

            if (activation == false)
                return;

            for (int i = 0; i < liste.Count; i++)
                if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Closed)
                {
                    if (_multipleWindowName != ProgramConfigName.none)
                        liste[i].multipleWindowName = _multipleWindowName;

                    liste[i].OpenWin(true);
                    // The colour is applied after OpenWin, so OnOpenCall's icon reset runs first
                    // and the chosen icon is not hidden again.
                    liste[i].colorT = color;
                    liste[i].graph.SetColor(color);
                    // The title is refreshed after multipleWindowName is set, since
                    // GetDynamicTitleName reads it.
                    liste[i].UpdateName();
                    return;
                }
        }

       public static void RazALL(){ 
            liste.Clear(); }



        //render virtual draw to not break inheritance
        public override void OnCloseFinished()
        {
            graph.razTimer();
            base.OnCloseFinished();
        }

        //render virtual draw to not break inheritance
        public override void OnCloseStarted(bool direct = false)
        {
            // Resets to the default colour as soon as closing starts, so isThereYellowOpened stops
            // counting this window right away.
            colorT = "green";
        }

        //render virtual draw to not break inheritance
        public override void OnOpenCall()
        {        
          
            graph.icon_yellow.SetActive(false);
            graph.icon_blue.SetActive(false);
            graph.icon_green.SetActive(false);
            graph.icon_purple.SetActive(false);
        }

        //render virtual draw to not break inheritance
        public override void OnOpenFinished()
        {
            graph.startTimer();
            base.OnOpenFinished();
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject as FResolvePrefab;
            graph.ac = this;

            liste.Add(this);
        }

        //render virtual to not break inheritance
        public override string GetDynamicTitleName()
        {
            // Falls back to the generic resolution title when no name was given.
            if (multipleWindowName != ProgramConfigName.none)
                return MSG.GetWindowTitleName(multipleWindowName.ToString());
            else
                return MSG.GetWindowTitleName(ProgramConfigName.resolve.ToString());
        }
    }
}
