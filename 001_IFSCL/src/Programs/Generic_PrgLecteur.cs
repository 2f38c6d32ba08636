/*
 * Base for programs that play loaded content through a reader: each instance adds itself to a
 * shared static list when constructed, and the list is emptied only on restart.
 * UpdateTimersFast_ALL walks that list and lets each program reopen its playing program.
 * Subclasses supply the reader, the playing program and the selected content type by overriding
 * virtual methods whose base versions return null or NONE.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.RealWorld.Inventory;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public abstract class Generic_PrgLecteur : ProgramsF
    {
        //Liste
        public static List<Generic_PrgLecteur> prgLecteursLIST = new List<Generic_PrgLecteur>();

        public Generic_PrgLecteur(params object[] args) : base(args)
        {
            prgLecteursLIST.Add(this);
        }

        #region Fonctions génériques

        public static void RazAll_FromRestart()
        {
            prgLecteursLIST.Clear();
        }
        public static void UpdateTimersFast_ALL()
        {
            foreach (Generic_PrgLecteur prgLecteur in prgLecteursLIST)
            {
                prgLecteur.UpdateTimersFast();
            }
        }
        public override void UpdateTimersFast()
        {
            // Reopens the playing program only when one exists, its window is closed and the
            // reader's unusable overlay is not shown; while that overlay is active the program
            // stays closed.
            if (GetPlayingProgram() != null && !GetPlayingProgram().IsOpen() && !GetLecteur_HasOvOn())
            {
                GetLecteur().CallOpen();
            }
        }

        #endregion

        #region Override

        //Renvoys le lecteur du programme
        public virtual Lecteur GetLecteur()
        {
            return null;
        }

        public bool GetLecteur_HasOvOn()
        {
            // True only when an override object is assigned and its own GameObject is active;
            // activeSelf ignores whether its parents are active.
            return GetLecteur().overrideUnusable != null && GetLecteur().overrideUnusable.gameObject.activeSelf;
        }

        public virtual void OnRemoveItem(bool tryCloseWindow = false)
        {

        }
        public virtual void SwitchProgram(CdContentType _programCodeType, bool _loadingDelay, bool ignorePROCEDURE)
        {

        }
        public virtual CdContentType GetSelectedType()
        {
            return CdContentType.NONE;
        }
        public virtual ProgramsF GetPlayingProgram()
        {
            return null;
        }

        #endregion
    }
}
