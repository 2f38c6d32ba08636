/*
 * Holds one serializable research lead: a lead type plus the character, location, items or web
 * page it refers to, and a sub-subject name that is returned only for web-search leads.
 */
using System;
using IFSCL.Programs;
using IFSCL.Programs.Web;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL
{
    public partial class ResearchSubject : ScriptableObject, ISequenceFile
    {
    }

    [Serializable]
    public class ResearchLead
    {
        public ResearchLeadType leadType;

        public CharacterBase talkTo;

        public LocationProperty searchIn;
        public InventoryItem lookAt;
        public InventoryItem studyBook;
        public WebPageType webPageResult;

        public string underSubjectName = "subjectName";

        /// <summary>
        /// Returns an empty string when the name is empty or the lead is not a webSearch lead. Only
        /// otherwise is the name looked up through MSG.GetWord; the default "subjectName" on a
        /// webSearch lead reaches that lookup.
        /// </summary>
        public string GetUnderSubjectName_Translated() =>
            underSubjectName == "" || leadType != ResearchLeadType.webSearch
                ? ""
                : MSG.GetWord(underSubjectName);
    }
}
