/*
 * Tracks whether one character is held on Earth, either by a caller voice or by the bus, and
 * releases them. SetBloqueurAuto builds a weighted pool of voices from the character's world and
 * identity, then hands one random pick to SetBloqueur. SetBloqueur stores the pick as both the
 * active and remembered blocker and notifies the phone program and the portrait. Debloquer undoes
 * an active block: it restores the guide, moves the character, clears both block states and can
 * send a random SMS. OnRAZ clears the remembered blocker and then releases without any message.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs;                    // C'EST REQUIS
using IFSCL.RealWorld;

namespace IFSCL
{
   public class BlockingProfile
   {
      public CharacterBase character;
      /// <summary>
      /// Keeps the last voice set by SetBloqueur after Debloquer clears blocageSurTerre; only OnRAZ
      /// resets it.
      /// </summary>
      public VoixAppel bloqueurRemember;
      public VoixAppel blocageSurTerre;
      public float liberationProgress;
      public bool blocageBus;

      public void Debloquer(bool _setNotifAndObjective)
      {
         // With neither a voice nor the bus block active, nothing happens, so a second call does
         // nothing.
         if (blocageSurTerre != null || blocageBus)
         {
            LyokoGuerrier byCharacter = LyokoGuerrier.GetByCharacter(character);
            // The phone redirect runs only once all programs are loaded and no reset is in
            // progress.
            if (ProgramsF.allPrgLoaded && !RAZ.restarting)
            {
               PrgTelephone.OnLiberationCompleted_OsRedirect(byCharacter);
            }

            if (!RAZ.restarting)
            {
               byCharacter.realGuide.gameObject.SetActive(true);
            }

            if (!RAZ.restarting && LyokoGuerrier.GetByCharacter(character).objectifLastReached != null)
            {
               // A buffer of 0 means nothing is buffered, so the character goes back to the last
               // reached objective's location; any other value takes precedence.
               if (byCharacter.locWaitLoader_BUFFER == 0)
               {
                  byCharacter.RealTeleport_LocOrBuffer(byCharacter.objectifLastReached.location);
               }
               else
               {
                  byCharacter.RealTeleport_LocOrBuffer(byCharacter.locWaitLoader_BUFFER);
               }
            }

            // Both block states are cleared even during a reset, after any teleport and before the
            // SMS.
            blocageSurTerre = null;
            blocageBus = false;
            if (_setNotifAndObjective)
            {
               if (MissionManager.started)
               {
                  // The integer Random.Range excludes its upper bound, so 0 to 3 gives four
                  // equally likely messages.
                  switch (UnityEngine.Random.Range(0, 4))
                  {
                     case 0:
                        UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("headingToScanners"));
                        break;
                     case 1:
                        UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("thanksHereSoon"));
                        break;
                     case 2:
                        UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("arriveMinutes"));
                        break;
                     case 3:
                        UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("holdOnComing"));
                        break;
                  }

                  // During a mission the freed character's objective becomes the scanners.
                  byCharacter.SetObjectif(LocationProperty.scanners, false);
               }
               else
               {
                  switch (UnityEngine.Random.Range(0, 2))
                  {
                     case 0:
                        UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("thanksLiberation"));
                        break;
                     case 1:
                        // The [X] placeholder is replaced with the translated name of the played
                        // unit.
                        UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("thanksName").Replace("[X]", RealPlayerParametersV2.instance.playedUnit.nomTraduit));
                        break;
                  }
               }
            }

            PortraitPhoneLoc.OnLgBlockingStatusChanged(byCharacter);
         }
      }

      public BlockingProfile(CharacterBase _nm)
      {
         this.character = _nm;
      }

      public void SetBloqueurAuto(LyokoGuerrier lg)
      {
         // In the virtual world no blocker is picked; SetBloqueur would refuse it too.
         if (lg.GetWorld(false) != WorldType.virtualWorld)
         {
            List<VoixAppel> list = new List<VoixAppel>();
            if (lg.GetWorld(false) == WorldType.kadic)
            {
               list.AddMany(VoixAppel.sissidelmas);
               list.AddMany(VoixAppel.delmas);
               list.AddMany(VoixAppel.jimmorales);
               list.AddMany(VoixAppel.hertz);
            }

            // Entries added more than once (herve, and sissidelmas at kadic) are more likely to
            // be drawn, since the pick below is uniform over the list.
            list.AddMany(VoixAppel.herve);
            list.AddMany(VoixAppel.sissidelmas);
            list.AddMany(VoixAppel.nicolas);
            list.AddMany(VoixAppel.milly);
            list.AddMany(VoixAppel.tamiya);
            list.AddMany(VoixAppel.herve);
            switch (lg.character)
            {
               case CharacterBase.odd:
                  list.AddMany(VoixAppel.dellarobbia);
                  break;
               case CharacterBase.ulrich:
                  list.AddMany(VoixAppel.stern);
                  break;
               case CharacterBase.william:
                  list.AddMany(VoixAppel.dunbar);
                  break;
               case CharacterBase.yumi:
                  list.AddMany(VoixAppel.ishiyama);
                  list.AddMany(VoixAppel.hiroki);
                  list.AddMany(VoixAppel.johnny);
                  break;
            }

            // Six entries are always added, so the list is never empty, and the exclusive upper
            // bound keeps the index below list.Count.
            SetBloqueur(lg, list[UnityEngine.Random.Range(0, list.Count)]);
         }
      }

      public void OnRAZ()
      {
         this.bloqueurRemember = null;
         // The remembered blocker is cleared first; passing false releases the character without
         // an SMS or a new objective.
         this.Debloquer(_setNotifAndObjective: false);
      }

      public VoixAppel GetBloqueur()
      {
         return this.blocageSurTerre;
      }

      /// <summary>
      /// Returns false and changes nothing in the virtual world; otherwise it returns true.
      /// </summary>
      public bool SetBloqueur(LyokoGuerrier lg, VoixAppel va)
      {
         if (lg.GetWorld(false) == WorldType.virtualWorld)
         {
            return false;
         }

         // Progress is reset so that liberation from a new blocker starts at zero.
         this.liberationProgress = 0f;
         this.blocageSurTerre = va;
         this.bloqueurRemember = this.blocageSurTerre;
         PrgTelephone.OnBloqueurSet(lg);
         PortraitPhoneLoc.OnLgBlockingStatusChanged(lg);
         return true;
      }
   }
}
