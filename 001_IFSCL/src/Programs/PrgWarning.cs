/*
 * Keeps a static pool of warning windows and shows anomaly text in a free one for a given OS
 * target. Each instance adds itself to liste during Initialisation, and RazALL empties the pool.
 * ContinuerComposite takes one closed window on the matching OS, sets its readme link, opens it
 * and writes the text. Each opening raises the end-game warning count, and a clock time skip
 * closes the window at once.
 */
using IFSCL.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IFSCL.RealWorld;
using UnityEngine.UI;
using IFSCL.Save;
using TMPro;
using I2.Loc;
using IFSCL.VirtualWorld;
using DG.Tweening;

namespace IFSCL.Programs
{
    public class PrgWarning : ProgramsF  
    {
        /// <summary>
        /// Every initialised warning window across all OS targets; it is emptied only by RazALL.
        /// </summary>
        public static List<PrgWarning> liste = new List<PrgWarning>();

        public new FWarningPrefab graph;

        public Vector2 baseSize = Vector2.zero;

        public PrgWarning(params object[] args) : base(args)
        {
        }
        public static void RazALL() => liste.Clear();

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            // The as-cast gives null for any other prefab type; graph.Init is then skipped, but
            // the instance still joins the pool.
            graph = fenetreGameObject as FWarningPrefab;
            baseSize = fenetreGameObject.GetComponent<RectTransform>().sizeDelta;
            liste.Add(this);
            if (graph != null)
            { 
                graph.Init(this);
            }
            base.Initialisation(fenetreGameObject);
        }


        public override void OnOpenCall()
        {
            graph.OnOpenCall();
            EndGameStats.localStats.warningCaused++;
        }
        public override void OnOpenFinished()
        {
            graph.OnOpenFinished(); 
            base.OnOpenFinished();
        }
        public override void OnClockTimeSkip()
        {
            CloseWin(true);
        }
        public override void OnCloseStarted(bool direct = false)
        {
            graph.OnCloseStarted();
        }
        public static void ExecuteComposite(string _text, OSTarget _osTarget, ReadmeCat readmeCat) => ContinuerComposite(_text, _text, _osTarget, readmeCat);

        public static void ContinuerComposite(string _txt, string _aff, OSTarget _osTarget, ReadmeCat readmeCat = default)
        {
            if (RAZ.restarting)
                return;
            Debug.Log("callWarning " + _txt);
            // A PC_J warning goes to the laptop target instead when the laptop exists and has a
            // current position.
            if (_osTarget == OSTarget.PC_J && LaptopDynamic.instance != null && LaptopDynamic.instance.currentPos != null)
                _osTarget = OSTarget.LP;
            // Only closed windows are candidates; if every window for the target is already open,
            // nothing is shown and only a log line is written.
            List<PrgWarning> source = liste.Where((PrgWarning t) => t.osTarget == _osTarget && t.etat == OpenCloseStatus.Closed).ToList();
            // The loop returns after its first item, so at most one window opens; its text is
            // written after OpenWin.
            foreach (PrgWarning prgWarning in source)
            {
                prgWarning.graph.latestReadmeLink = readmeCat;
                prgWarning.OpenWin(false);
                Debug.Log("openWarning " + _txt);
                prgWarning.graph.descriptionTXT.text = _txt;
                return;
            }
            Debug.Log("no display - no available warning window found");
        }
    }

}
