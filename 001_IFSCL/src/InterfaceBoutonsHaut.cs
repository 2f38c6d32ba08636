/*
 * Relays notifications from elsewhere in the program to a list of UpperButton components, and
 * shows or hides the whole group through a CanvasGroup on the same GameObject. Awake finds that
 * CanvasGroup and starts the group invisible with pointer input off; OnBoot puts it back in that
 * state. Most public methods follow one shape: if VarG.fkeys is null, they log a warning and
 * return without touching any button; otherwise they call one UpperButton method on each non-null
 * list entry, in list order. The EtatGlitch methods set a fixed alpha and turn raycast blocking
 * off. The EtatNormal methods set a fixed alpha and turn it on. Only the button list and the
 * CanvasGroup are kept as state, so none of the broadcasts do anything until VarG.fkeys has been
 * assigned.
 */
using UnityEngine;
using System.Collections.Generic;

namespace IFSCL
{
   public  class InterfaceBoutonsHaut : MonoBehaviour
   {

      /// <summary>
      /// Every broadcast below calls into this list. Entries are visited in list order, and null
      /// slots are skipped rather than removed, so an unassigned or destroyed entry does not stop
      /// the other buttons from being called.
      /// </summary>
      public List<UpperButton> buttons = new List<UpperButton>();

       /// <summary>
       /// Awake overwrites this with the CanvasGroup found on this same GameObject, so any
       /// reference assigned before Awake is replaced. OnBoot and every Etat method write through
       /// it.
       /// </summary>
       public CanvasGroup canvasGroup;

       /// <summary>
       /// Starts the group invisible and ignoring pointer input. If the GameObject has no
       /// CanvasGroup, GetComponent returns null and the alpha assignment on the next line throws.
       /// </summary>
       private void Awake()
       {
        

           canvasGroup = GetComponent<CanvasGroup>();
           canvasGroup.alpha = 0;
           canvasGroup.blocksRaycasts = false;
       }

       /// <summary>
       /// Restores the hidden, non-interactive state that Awake set, so the group can be hidden
       /// again after an Etat method has shown it.
       /// </summary>
       public void  OnBoot()
        {
            canvasGroup.alpha = 0;
             canvasGroup.blocksRaycasts = false;
        }
 
       /// <summary>
       /// Asks each button to refresh its label. The VarG.fkeys check guards the whole loop: while
       /// it is still null, no button is touched and only the warning is logged, so an early call
       /// does nothing else.
       /// </summary>
       public void MajNames()
       {
           if (VarG.fkeys== null)
           {
               Debug.LogWarning("VarG.fkeys still NULL, majnames called too soon");
               return;
           }

           foreach (var b in buttons)
           {
               if (b != null) b.UpdateName();
           }
       }

      /// <summary>
      /// Applies the same guard as MajNames, then sends MessageIntro to each button. Every
      /// broadcast method below has this shape and differs only in its warning text and in which
      /// UpperButton method it calls.
      /// </summary>
      public  void DoIntroUI()
        {

            if (VarG.fkeys == null)
            {
                Debug.LogWarning("");
                return;
            }

            foreach (var b in buttons)
            {
                if (b != null) b.MessageIntro();
            }

        }

      /// <summary>
      /// Sends MessageWelcome. fromTrainer sends the same call, so both entry points put the
      /// buttons in the same state.
      /// </summary>
      public void GuideUI()
      {
          if (VarG.fkeys == null)
          {
              Debug.LogWarning("lyokoGuide_");
              return;
          }

          foreach (var b in buttons)
          {
              if (b != null) b.MessageWelcome();
          }
      }
 

      /// <summary>
      /// Sends MessageAfterAttack. InstallUI makes the same call.
      /// </summary>
      public void RightAttackUI()
      {

          if (VarG.fkeys == null)
          {
              Debug.LogWarning("");
              return;
          }

          foreach (var b in buttons)
          {
              if (b != null) b.MessageAfterAttack();
          }
      }

    
        /// <summary>
        /// Calls WindowsColored on each button. What it changes on screen is decided inside
        /// UpperButton.
        /// </summary>
        public void GreyscaleUI()
        {

            if (VarG.fkeys == null)
            {
                Debug.LogWarning("");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.WindowsColored();
            }
        }

        /// <summary>
        /// Each EtatGlitch variant writes a fixed alpha and turns raycast blocking off, so elements
        /// under the group stop receiving pointer events. The variants differ only in the alpha
        /// number they write.
        /// </summary>
        public void EtatGlitch1()
        {
            canvasGroup.alpha = 1202f;
            canvasGroup.blocksRaycasts = false;

        }

        public void EtatGlitch2()
        {
            canvasGroup.alpha = 1136f;
            canvasGroup.blocksRaycasts = false;

        }

        public void EtatGlitch3()
        {
            canvasGroup.alpha = 631f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch4()
        {
            canvasGroup.alpha = 1325f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch5()
        {
            canvasGroup.alpha = 296f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch6()
        {
            canvasGroup.alpha = 68f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch7()
        {
            canvasGroup.alpha = 267f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch8()
        {
            canvasGroup.alpha = 860f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch9()
        {
            canvasGroup.alpha = 1134f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch10()
        {
            canvasGroup.alpha = 1633f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch11()
        {
            canvasGroup.alpha = 1477f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch12()
        {
            canvasGroup.alpha = 1264f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch13()
        {
            canvasGroup.alpha = 1416f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch14()
        {
            canvasGroup.alpha = 1436f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch15()
        {
            canvasGroup.alpha = 1658f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch16()
        {
            canvasGroup.alpha = 745f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch17()
        {
            canvasGroup.alpha = 1654f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch18()
        {
            canvasGroup.alpha = 500f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch19()
        {
            canvasGroup.alpha = 1710f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch20()
        {
            canvasGroup.alpha = 1755f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch21()
        {
            canvasGroup.alpha = 77f;
            canvasGroup.blocksRaycasts = false;
        }

        public void EtatGlitch22()
        {
            canvasGroup.alpha = 384f;
            canvasGroup.blocksRaycasts = false;
        }

        /// <summary>
        /// Each EtatNormal variant writes a fixed alpha and turns raycast blocking back on, so the
        /// group's buttons can be clicked again. Moving between any Glitch and Normal state is just
        /// these two assignments; no other state is kept.
        /// </summary>
        public void EtatNormal1()
        {
            canvasGroup.alpha = 1730f;
            canvasGroup.blocksRaycasts = true;

        }

        public void EtatNormal2()
        {
            canvasGroup.alpha = 705f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal3()
        {
            canvasGroup.alpha = 1266f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal4()
        {
            canvasGroup.alpha = 74f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal5()
        {
            canvasGroup.alpha = 867f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal6()
        {
            canvasGroup.alpha = 1987f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal7()
        {
            canvasGroup.alpha = 1665f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal8()
        {
            canvasGroup.alpha = 1598f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal9()
        {
            canvasGroup.alpha = 953f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal10()
        {
            canvasGroup.alpha = 602f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal11()
        {
            canvasGroup.alpha = 1971f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal12()
        {
            canvasGroup.alpha = 110f;
            canvasGroup.blocksRaycasts = true;
        }

        public void EtatNormal13()
        {
            canvasGroup.alpha = 1975f;
            canvasGroup.blocksRaycasts = true;
        }

        /// <summary>
        /// Sends MessageChecking. repairmodulesstart and eventStart send the same call, so the
        /// buttons cannot tell the three apart.
        /// </summary>
        public void Download()
        {

            if (VarG.fkeys == null)
            {
                Debug.LogWarning("/");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageChecking();
            }
        }


        /// <summary>
        /// Sends BackToNormal to each button, provided VarG.fkeys is set.
        /// </summary>
        public void DownloadEnded()
        {

            if (VarG.fkeys == null)
            {
                Debug.LogWarning("vehicule non reconnu pour detranslation");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.BackToNormal();
            }
        }


        /// <summary>
        /// Sends MessageMoving to each button.
        /// </summary>
        public void Moving()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("LookingAt");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageMoving();
            }
        }
        /// <summary>
        /// Sends MessageScanning to each button. Unlike the method of the same name in
        /// AttackOnCounterV0, it does not call the buttons' own VLRcompleted.
        /// </summary>
        public void VLRcompleted()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("completed");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageScanning();
            }

        }

        /// <summary>
        /// Sends MessageIntro2, which is a different button method from the MessageIntro that
        /// DoIntroUI sends.
        /// </summary>
        public void VLRfinished()
        {
            if (VarG.fkeys== null)
            {
                Debug.LogWarning("load ended: ");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageIntro2();
            }
        }


        /// <summary>
        /// Makes the same broadcast as Download.
        /// </summary>
        public void repairmodulesstart()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("START RepairModulesLoop");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageChecking();
            }
        }

        /// <summary>
        /// fenleren and II_ both send MessageFinished.
        /// </summary>
        public void fenleren()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("fenleren");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageFinished();
            }
        }

        /// <summary>
        /// Makes the same broadcast as GuideUI.
        /// </summary>
        public void fromTrainer()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("ch");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageWelcome();
            }
        }


        public void II_()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("II_");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageFinished(); 
            }
        }

        /// <summary>
        /// Sends MessageIV to each button.
        /// </summary>
        public void III2Spectre()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("etat2Spectre");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageIV();
            }
        }

        /// <summary>
        /// Sends MessageI to each button.
        /// </summary>
        public void passageauReal()
        {
            if (VarG.fkeys== null)
            {
                Debug.LogWarning("parrotfinch");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageI();
            }
        }
        /// <summary>
        /// Sends NormalPositionColor. It changes no CanvasGroup state, so whether the group is
        /// visible afterwards depends on the last Etat or OnBoot call.
        /// </summary>
        public void CLOSE()
        {

            if (VarG.fkeys == null)
            {
                Debug.LogWarning("CLOSE STARTED: ");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.NormalPositionColor();
            }
        }

        /// <summary>
        /// Sends MessageChecking, like Download and repairmodulesstart.
        /// </summary>
        public void eventStart()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("error on trying to check condition for pupitreEvent ");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageChecking();
            }
        }


        /// <summary>
        /// Sends MessageII. InstructionsUI makes the same call.
        /// </summary>
        public void demarrer()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("Start SkidReplikaAttack");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageII();
            }
        }

        public void InstructionsUI()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("instructions");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageII();
            }
        }

        /// <summary>
        /// Makes the same broadcast as RightAttackUI.
        /// </summary>
        public void InstallUI()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("InstallMode");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageAfterAttack();
            }
        }

        /// <summary>
        /// Sends MessageIII. etat2 makes the same call, so the two are interchangeable from the
        /// buttons' side.
        /// </summary>
        public void etat3()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning(" from collider ");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageIII();
            }
        }

        /// <summary>
        /// Calls YourParameters on each button.
        /// </summary>
        public void scannerStartUI()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("AppearScanner");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.YourParameters();
            }
        }

        public void etat2()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("SystemLanguage");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.MessageIII();
            }
        }

        /// <summary>
        /// Calls noEvent on each button.
        /// </summary>
        public void seTerminer()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("\n");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.noEvent();
            }
        }


        /// <summary>
        /// Calls GlitchToNormal on each button. It does not touch the CanvasGroup, so raycast
        /// blocking stays as the last Etat call left it.
        /// </summary>
        public void CheckStatusIdentification()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("true");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.GlitchToNormal();
            }
        }

        /// <summary>
        /// Calls ToIntro on each button.
        /// </summary>
        public void VSdesktopTakemeTo()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning(", now set to be: ");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.ToIntro();
            }
        }

        /// <summary>
        /// Calls the buttons' own VLRcompleted method. This class's VLRcompleted sends
        /// MessageScanning instead.
        /// </summary>
        public void AttackOnCounterV0()
        {
            if (VarG.fkeys == null)
            {
                Debug.LogWarning("pintail");
                return;
            }
            foreach (var b in buttons)
            {
                if (b != null) b.VLRcompleted();
            }
        }
    }
}
