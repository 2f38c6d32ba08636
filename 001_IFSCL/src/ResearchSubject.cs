/*
 * Holds research subjects as ScriptableObject assets and tracks which ones belong to the current
 * game. The static liste holds every known subject and backs lookups by ID, by asset name and at
 * random, while currentGameListe holds those added during play. AddToGame appends a subject once,
 * can show a suggestion notifier, and tells the web program on each of three OS targets.
 * Raz_FromRestart clears completion flags and the game list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;
using IFSCL.Programs;
using IFSCL.Programs.Web;
using IFSCL.UI;

namespace IFSCL
{
    [Serializable, CreateAssetMenu(fileName = "Research Subject", menuName = "Evdevo/Research Subject")]
    public partial class ResearchSubject : ScriptableObject, ISequenceFile
    {
        [SerializeField]
        public static ResearchSubject[] liste;
        public bool completed;
        public ResearchSubjectID subjectID;

        static AsyncOperationHandle<IList<ResearchSubject>> handle;

        #region getters and setters

        public WebPageType GetLeadWebPage(bool canBeNone = false)
        {
            // The loop returns on its first match, so only the first web-search lead counts and
            // later ones are ignored.
            foreach(var item in leads.Where(rl => rl.leadType == ResearchLeadType.webSearch))
            {
                return item.webPageResult;
            }
            // With canBeNone set, a subject without a web-search lead yields none silently instead
            // of logging an error.
            if(!canBeNone)
            Debug.LogError("coun't find lead web page for " + nomTraduit);
            return WebPageType.none;
        }

        [SerializeField]
        public static List<ResearchSubject> currentGameListe = new List<ResearchSubject>();


        public int GetEnum()
        {
            return (int)this.subjectID;
        }


        public ResearchLead GetLeadWeb(bool canBeNone = false)
        {
            // Same first-match rule as GetLeadWebPage, but yields null when no web-search lead
            // exists.
            foreach(var lead in leads.Where(rl => rl.leadType == ResearchLeadType.webSearch))
            {
                return lead;
            }
            if(!canBeNone)
            Debug.LogError("coun't find web lead for " + nomTraduit);
            return null;
        }


        public static void AddNew(ResearchSubject obj, bool _withFeedback)
        {
            obj.AddToGame(_withFeedback);
        }


        public string GetIdentifiant()
        {
            return this.name;
        }

#endregion
        [HideInInspector]
        public string nomTraduit = "untranslated";
        public List<ResearchLead> leads = new List<ResearchLead>();


        public static ResearchSubject GetByEnum(ResearchSubjectID _subjectID)
        {
            return liste.FirstOrDefault(rs => rs.subjectID == _subjectID);
        }


        public static ResearchSubject GetByName(string s)
        {
            return liste.FirstOrDefault(rs => rs.name == s);
        }


        public void AddToGame(bool _withFeedback)
        {
            // The Contains check keeps each subject in currentGameListe at most once, so repeat
            // calls only warn.
            if(IsAddedToCurrentGame()) 
			{
                Debug.LogWarning(this.name + " cannot be added. Already in currentGame");
                return;
            }

			Debug.Log("Add Research Subject " + this.name);
            currentGameListe.Add(this);
            // The notifier needs both a live canvas instance and a caller asking for feedback.
            if(RealWorldCanvas.instance && _withFeedback)
            RealWorldCanvas.instance.DisplayWebSuggestionNotifier(this);

            // All three web programs are told of the new subject, whichever OS the player is
            // using.
            ProgramsF.GetAByOS<PrgWeb>(OSTarget.PC_J).OnResearchSubjectAdded();
            ProgramsF.GetAByOS<PrgWeb>(OSTarget.LP).OnResearchSubjectAdded();
            ProgramsF.GetAByOS<PrgWeb>(OSTarget.SC).OnResearchSubjectAdded();
        }


        public static void Raz_FromRestart() {
            foreach (var item in ResearchSubject.liste)
            {
                item.completed = false;
            }
            currentGameListe.Clear();
        }


        public static ResearchSubject GetRandom()
        {
            // The int overload of Range excludes its maximum, so with five subjects the index
            // falls in 0 to 4.
            return ResearchSubject.liste[UnityEngine.Random.Range(0, ResearchSubject.liste.Length)];
        }


        public string GetNom()
        {
            return nomTraduit;
        }

        /// <summary>Picture of the subject in the sequence lists.</summary>
        public Sprite icon;

        public bool IsAddedToCurrentGame()
        {
            return currentGameListe.Contains(this);
        }

        public Sprite GetItemSprite()
        {
            return icon;
        }

        /// <summary>A subject is described by its translated name.</summary>
        public string GetDescr()
        {
            return nomTraduit;
        }

        /// <summary>A subject counts as read once it is completed.</summary>
        public bool IsReadOnce()
        {
            return completed;
        }
    }
}
