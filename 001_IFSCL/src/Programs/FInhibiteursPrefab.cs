/*
 * Plays link animators, then object animators, one per call, with clip names built from a prefix
 * plus animType. Launch resets both counters and plays the first link; once links run out,
 * callNextLink passes to callNextObj. Steps do nothing while logicAction.IsOpen(false) is false,
 * and callEndObj calls UnlockEnd on the SC PrgInhibiteurs after an Unlock run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Gère les initialisations de Inhibiteurs.
    /// </summary>
    public class FInhibiteursPrefab : FContentPrefab
    {
        public List<Animator> groupesObj;
        public List<Animator> groupesLink;
        public GameObject ensemble;
        public string animType = "Init";
        public int indexCurrentObj;
        public int indexCurrentLink;
        /// <summary>
        /// Static, so shared by every instance; Launch overwrites it on each run.
        /// </summary>
        public static bool alreadyUnlocked = false;    

        #region Start
        public void Launch(string animAInit, bool SETalreadyUnlocked = false)
        {
            indexCurrentObj = 0;
            indexCurrentLink = 0;
            animType = animAInit;
            alreadyUnlocked = SETalreadyUnlocked;
            callNextLink();
        }
        #endregion



        #region Heavy Stuff
        public void callNextObj()
        {
            if (!logicAction.IsOpen(false))
                return;

            if (indexCurrentObj < groupesObj.Count)
            {
                if (groupesObj[indexCurrentObj] != null)
                    groupesObj[indexCurrentObj].Play("inhibitorObj" + this.animType);
                // Advanced even for a null slot, so a missing animator is skipped instead of
                // stalling the sequence.
                indexCurrentObj++;
            }
        }

        public void callNextLink()
        {
            if (!logicAction.IsOpen(false))
                return;

            if (indexCurrentLink < groupesLink.Count)
            {
                if (groupesLink[indexCurrentLink] != null)
                    groupesLink[indexCurrentLink].Play("inhibitorLink" + this.animType);
                indexCurrentLink++;
            }
            else
                callNextObj();
        }

        public void callEndObj()
        {
            // Calls UnlockEnd only once every object has played.
            if (!alreadyUnlocked && indexCurrentObj >= groupesObj.Count && animType.Equals("Unlock"))
                ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.SC).UnlockEnd();
        }
        #endregion
    }
}
