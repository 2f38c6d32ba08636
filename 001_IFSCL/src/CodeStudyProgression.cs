/*
 * Tracks a completion percentage and a status for one named study, and registers every instance in
 * a shared static list. Each Do method sets both fields together: none goes with 0, completed with
 * 100, and started with a value from the caller that defaults to 50.
 */
using LyokoAPI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL
{
    public class CodeStudyProgression
    {
        private StudyStatus status;
        public int completion;
        public readonly StudyConfigName nom;
        public static readonly List<CodeStudyProgression> liste = new List<CodeStudyProgression>();

        /// <summary>
        /// Contains compares by reference here, so a new instance is always added; nothing in this
        /// class removes entries.
        /// </summary>
        public CodeStudyProgression(StudyConfigName _nom)
        {
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }
            nom = _nom;
        }

        public void DoStudy(int _specificValue = 50)
        {
            this.completion = _specificValue;
            this.status = StudyStatus.started;
        }

        public StudyStatus GetStatus()
        {
            return status;
        }

        public void DoEmpty()
        {
            this.completion = 0;
            this.status = StudyStatus.none;
        }

        /// <summary>
        /// progressValueIfStarted is used only for started: (started, 30) gives completion 30,
        /// while (completed, 30) gives 100. Any status outside the three cases leaves the state
        /// unchanged.
        /// </summary>
        public void DoStudyConfig(StudyStatus _status, int progressValueIfStarted = 50)
        {
            switch (_status)
            {
                case StudyStatus.none:
                    this.DoEmpty();
                    break;
                case StudyStatus.started:
                    DoStudy(progressValueIfStarted);
                    break;
                case StudyStatus.completed:
                    DoComplete();
                    break;
            }
        }

        public void DoComplete()
        {
            this.completion = 100;
            this.status = StudyStatus.completed;
        }
    }
}
