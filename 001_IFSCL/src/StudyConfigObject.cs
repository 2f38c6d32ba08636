/*
 * Serializable study record holding a name, a status and a hidden progress value that defaults to
 * 50.
 */
using UnityEngine;

namespace IFSCL
{
    [System.Serializable]
    public class StudyConfigObject
    {
        [HideInInspector][SerializeField]
        public int progressValue = 50;
        [SerializeField]
        public StudyConfigName nom;
        [SerializeField]
        public StudyStatus studyStatus;

        /// <summary>
        /// Assigns only the name; other fields keep their values.
        /// </summary>
        public void Setup(StudyConfigName _nom)
        {
            nom = _nom;
        }
    }
}
