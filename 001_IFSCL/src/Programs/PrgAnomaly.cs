/*
 * Shows error reports in a pool of anomaly windows kept per OS target. The static entry points
 * build report text from MSG lookups, and most of them pass it to ContinuerComposite. That method,
 * or the same inline search in the other two, picks the first closed window registered for the
 * target, opens it, writes the text into its description and echoes the text in red through
 * MSG.AffMultiple_OnCurrent. Windows join the static list in Initialisation and leave it only
 * through RazALL. If no closed window matches, the report is only logged, and the lifecycle
 * overrides hand window events on to the prefab.
 */
using IFSCL.UI;
using System.Collections.Generic;
using UnityEngine;


namespace IFSCL.Programs
{
    public class PrgAnomaly : ProgramsF
    {
        /// <summary>
        /// Set in Initialisation by an `as` cast, so it is null when the window content is not an
        /// FAnomalyPrefab.
        /// </summary>
        public FAnomalyPrefab graph;
        public bool isAnimatingSizes;
        public PrgAnomaly(params object[] args) : base(args)
        {

        }

        /// <summary>
        /// Content size as read from its RectTransform at Initialisation.
        /// </summary>
        public Vector2 baseSize = Vector2.zero;

        /// <summary>
        /// graph and baseSize are filled before graph.Init(this) runs, so the prefab is linked back
        /// to a fully set program; the base initialisation comes last.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            graph = fenetreGameObject as FAnomalyPrefab;
            baseSize = fenetreGameObject.GetComponent<RectTransform>().sizeDelta;
            // Registering here is what makes the window reachable by the static Execute methods.
            liste.Add(this);
            graph.Init(this);
            base.Initialisation(fenetreGameObject);
        }

        /// <summary>
        /// Pool of initialised anomaly windows, scanned in insertion order, so earlier windows are
        /// chosen first when several are free.
        /// </summary>
        public static List<PrgAnomaly> liste = new List<PrgAnomaly>();


        /// <summary>
        /// After this, windows initialised earlier can no longer be picked by the static methods
        /// until they register again.
        /// </summary>
        public static void RazALL()
        {
            liste.Clear();
        }

        #region ExecuteComposite(AnomalyString _anomaly, int _osTarget)

        /// <summary>
        /// The enum's name is the anomaly key, and the same translated text goes to both the window
        /// and the red message.
        /// </summary>
        public static void ExecuteComposite(AnomalyString _anomaly, OSTarget _osTarget)
        {
            ContinuerComposite(MSG.GetAnomaly(_anomaly.ToString()), MSG.GetAnomaly(_anomaly.ToString()), _osTarget);
        }
        #endregion

        #region ExecuteComposite(string _query, int _osTarget)

        /// <summary>
        /// Known keys are built from several lookups joined by the VarG separators, and any other
        /// key falls back to MSG.GetWord(key). For example "territoireIndispoVirt" becomes
        /// GetWord("territoire") + " " + GetWord("indispo").
        /// </summary>
        public static void ExecuteComposite(string rapportAutoTranslate, OSTarget _osTarget)
        {
            string translatedReport;

                switch (rapportAutoTranslate) {
                    // An empty key gives an empty report, but a free window is still opened with
                    // blank text.
                    case "":
                        translatedReport = "";
                    break;
                    case "calculRouteNeedSkid":
                        translatedReport = MSG.GetSentence("calculRouteImpo") + VarG.twoPoints + MSG.GetSentence("skidInSeaIsNecessary");
                    break;
                    case "calculRouteNeedHub":
                        translatedReport = MSG.GetSentence("calculRouteImpo") + VarG.twoPoints + MSG.GetSentence("hubProximityIsNecessary");
                    break;
                    case "erreurSectorVirt":
                    translatedReport = MSG.GetWord("virt") + " " + MSG.GetWord("erreurCoord") + VarG.twoPoints + MSG.GetWord("territoire") + " " + MSG.GetWord("indispo");
                    break;
                    case "unknownFrontiere":
                    translatedReport = MSG.GetWord("lyokog") + " " + MSG.GetWord("infront");
                    break;
                    case "adnFrontiere":
                    translatedReport = MSG.GetAnomaly("ImpoAdn") + VarG.twoPoints + MSG.GetWord("lyokog") + " " + MSG.GetWord("infront");
                    break;
                    case "scannerFrontiere":
                    translatedReport = MSG.GetWord("scanner") + " " + VarG.twoPointsIndispo + MSG.GetWord("lyokog") + " " + MSG.GetWord("infront");
                    break;
                    case "materCodeFrontiere":
                    translatedReport = MSG.GetWord("materCode") + " " + VarG.twoPointsIndispo + MSG.GetWord("lyokog") + " " + MSG.GetWord("infront");
                    break;
                    case "earthCodeFrontiere":
                    translatedReport = MSG.GetWord("earthCode") + " " + VarG.twoPointsIndispo + MSG.GetWord("lyokog") + " " + MSG.GetWord("infront");
                    break;
                    case "visuelAelitaImpo":
                    translatedReport = MSG.GetWindowTitleName("visuelAelita") + VarG.twoPoints + VarG.twoPointsIndispo + MSG.GetWord("visuelAelitaImpo");
                    break;
                    case "perteLGfusion":
                    translatedReport = MSG.GetWord("lgPerdu") + VarG.twoPoints + MSG.GetWord("dnaFusionComplete");
                    break;
                    case "territoireIndispoVirt":
                    translatedReport = MSG.GetWord("territoire") + " " + MSG.GetWord("indispo");
                    break;
                    default:
                    translatedReport = MSG.GetWord(rapportAutoTranslate);
                    break;
                }

            ContinuerComposite(translatedReport, translatedReport, _osTarget);
        }
        #endregion

        #region ExecuteComposite(string translatedReport, string translatedReport2, int _osTarget)
        /// <summary>
        /// Shows two lines, joined by a newline in the window and by a space in the red message, or
        /// only the first when the second is empty. Unlike ContinuerComposite it has no
        /// RAZ.restarting check.
        /// </summary>
        public static void ExecuteComposite(string translatedReport, string translatedReport2, OSTarget _osTarget)
        {
            Debug.Log("anomalieCALLED " + translatedReport + translatedReport2);
            PrgAnomaly p = null;
            for (int i = 0; i < liste.Count; i++)
            {
                // A window qualifies only if it matches the target and is Closed, so an already
                // open window keeps its current message.
                if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Closed)
                {
                    p = liste[i];
                    p.OpenWin(false, false);
                    Debug.Log("ouvertureAnomalie " + translatedReport);
                    break;
                }
            }

            if (p == null)
            {
                Debug.Log("non affichage - aucune fenêtre d'anomalie libre trouvée");
                return;
            }

            if (translatedReport2 != "")
            {
                p.graph.descriptionTXT.text = translatedReport + "\n" + translatedReport2;
                MSG.AffMultiple_OnCurrent(translatedReport + " " + translatedReport2, MSGcolor.red);
            }
            else
            {
                p.graph.descriptionTXT.text = translatedReport;
                MSG.AffMultiple_OnCurrent(translatedReport, MSGcolor.red);
            }
        }
        #endregion

        #region ExecutionSentence(string sentenceToTranslate, bool withIndispo, int _osTarget)
        /// <summary>
        /// Translates through MSG.GetSentence, and when withIndispo is set it puts
        /// VarG.twoPointsIndispo in front of the sentence.
        /// </summary>
        public static void ExecutionSentence(string sentenceToTranslate, bool withIndispo, OSTarget _osTarget)
        {
            Debug.Log("anomalieCALLED " + sentenceToTranslate);
            PrgAnomaly p = null;
            for (int i = 0; i < liste.Count; i++)
            {
                if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Closed)
                {
                    p = liste[i];
                    p.OpenWin(false, false);
                    Debug.Log("ouvertureAnomalie " + sentenceToTranslate);
                    break;
                }
            }

            if (p == null)
            {
                Debug.Log("non affichage - aucune fenêtre d'anomalie libre trouvée");
                return;
            }

            string rapport;
            if (withIndispo) rapport = VarG.twoPointsIndispo + MSG.GetSentence(sentenceToTranslate);
            else rapport = MSG.GetSentence(sentenceToTranslate);

            p.graph.descriptionTXT.text = rapport;
            MSG.AffMultiple_OnCurrent(rapport, MSGcolor.red);
        }
        #endregion

        #region CONTINUER
        #region FutureContinuerComposite(string query, int _osTarget) 
        /// <summary>
        /// _txt goes into the window and _aff into the red message, so callers can lay out each one
        /// differently. Nothing happens while RAZ.restarting is set, and the return inside the loop
        /// means one call opens at most one window.
        /// </summary>
        public static void ContinuerComposite(string _txt, string _aff, OSTarget _osTarget)
        {
            if (RAZ.restarting) return;
            Debug.Log("anomalieCALLED " + _txt);

            for (int i = 0; i < liste.Count; i++)
            {
                if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Closed)
                {
                    PrgAnomaly p = liste[i];
                    p.OpenWin(false, false);
                    Debug.Log("ouvertureAnomalie " + _txt);
                    p.graph.descriptionTXT.text = _txt;
                    MSG.AffMultiple_OnCurrent(_aff, MSGcolor.red);
                    return;
                }
            }
            Debug.Log("non affichage - aucune fenêtre d'anomalie libre trouvée");
        }
        #endregion
        #endregion



        #region ExecuteQuery(string _query, ProgramsF actionF, int _osTarget)
        /// <summary>
        /// A non-empty anomaly text becomes the second line, and the name of actionF's window
        /// becomes the first. If the lookup is empty, both parts stay empty, yet a window still
        /// opens showing only the newline.
        /// </summary>
        public static void ExecuteQuery(string _query, ProgramsF actionF, OSTarget _osTarget)
        {
            string quickTranslatedReport = MSG.GetAnomaly(_query);
            string rapport = "";
            if(quickTranslatedReport != "")
            {
                rapport = quickTranslatedReport;
                quickTranslatedReport = actionF.GetFenetre_TranslatedName();
            }

            ContinuerComposite(quickTranslatedReport + "\n" + rapport, quickTranslatedReport + " " + rapport, _osTarget);

        }
        #endregion

        #region ExecuteQueryFast(string _query, ProgramsF actionF, int _osTarget)
        /// <summary>
        /// The non-empty test looks at the filled "query_X" template, not at the inner lookup, so
        /// an empty anomaly for _query still shows the template with "[X]" removed.
        /// </summary>
        public static void ExecuteQueryFast(string _query, ProgramsF actionF, OSTarget _osTarget)
        {
            string quickTranslatedReport = MSG.GetAnomaly("query_X").Replace("[X]", MSG.GetAnomaly(_query));
            string rapport = "";
            if (quickTranslatedReport != "")
            {
                rapport = quickTranslatedReport;
                quickTranslatedReport = actionF.GetFenetre_TranslatedName();
            }

            ContinuerComposite(quickTranslatedReport + "\n" + rapport, quickTranslatedReport + " " + rapport, _osTarget);
        }
        #endregion

        /// <summary>
        /// When alreadyTranslated is true, wordToTranslate is used as given. A non-default timeSpan
        /// replaces the report with the "timeleft" word and hours:minutes:seconds, so a 1 h 2 min 3
        /// s span reads "&lt;timeleft&gt; 01:02:03". The time line appears only when the word is
        /// non-empty.
        /// </summary>
        public static void ExecuteDetailled(OSTarget _osTarget, string wordToTranslate, ProgramsF actionF, bool alreadyTranslated = false, System.TimeSpan timeSpan = default(System.TimeSpan))
        {
            string translated = wordToTranslate;
            if (!alreadyTranslated) translated = MSG.GetWord(wordToTranslate);

            string rapport = "";
            if (translated != "")
            {
                rapport = translated;
                translated = actionF.GetFenetre_TranslatedName();
                if (timeSpan != default(System.TimeSpan))
                {
                    Debug.Log("timeSpan.Hours " + timeSpan.Hours.ToString());
                    rapport = string.Format("{0} {1:00}:{2:00}:{3:00}", MSG.GetWord("timeleft"), timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                }
            }

            ContinuerComposite(translated + "\n" + rapport, translated + " " + rapport, _osTarget);
        }








        /// <summary>
        /// The prefab's timer starts only once the opening has finished.
        /// </summary>
        public override void OnOpenFinished()
        {
            graph.StartTimer();
            base.OnOpenFinished();
        }

        /// <summary>
        /// Every window opening adds one to the player's anomalyCaused statistic.
        /// </summary>
        public override void OnOpenCall()
        {
            graph.OnOpenCall();
            EndGameStats.localStats.anomalyCaused++;
        }

        /// <summary>
        /// Closing is handed to the prefab, and the direct flag is not used here.
        /// </summary>
        public override void OnCloseStarted(bool direct = false)
        {
            graph.OnCloseStarted();
        }

        public override void OnCloseFinished()
        {
            base.OnCloseFinished();
        }

        /// <summary>
        /// A clock time skip closes the window at once with CloseWin(true), which frees it for the
        /// next report.
        /// </summary>
        public override void OnClockTimeSkip()
        {
            CloseWin(true);
        }
	}
}
