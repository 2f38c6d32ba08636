/*
 * A program window with no behaviour of its own; initialisation only calls the ProgramsF base.
 */
using System;

namespace IFSCL.Programs
{
    [Serializable]
    public class PrgSystemInfo : ProgramsF
    {
        public PrgSystemInfo(params object[] args) : base(args) { }
        #region InitialisationMethods
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
        }
        #endregion
    }
}
