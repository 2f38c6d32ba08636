/*
 * Tracks whether one character is held up on Earth by a caller voice or by the bus flag, and
 * releases them. SetBloqueurAuto builds a weighted pool of callers and picks one at random.
 * SetBloqueur records the caller, resets liberationProgress and fires the phone and portrait
 * hooks. Debloquer undoes the block: it brings back the real-world guide, teleports the unit, and
 * can send a thank-you SMS and set an objective. OnRAZ forgets the remembered caller and then
 * releases without any message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Database
{
    public class BlockingProfile
    {
        /// <summary>
        /// Identity used by Debloquer to look up the matching LyokoGuerrier.
        /// </summary>
        public CharacterBase character;
        /// <summary>
        /// Keeps the last caller after Debloquer clears blocageSurTerre; in this class only OnRAZ
        /// resets it.
        /// </summary>
        public VoixAppel bloqueurRemember;
        public VoixAppel blocageSurTerre;
        /// <summary>
        /// Reset to 0 each time a caller is set; nothing else in this class changes it.
        /// </summary>
        public float liberationProgress;
        /// <summary>
        /// Counts as a block in Debloquer even when no caller is set, and is cleared there.
        /// </summary>
        public bool blocageBus;

        public BlockingProfile(CharacterBase _nm)
        {
            character = _nm;
        }

        public void SetBloqueurAuto(LyokoGuerrier lg)
        {
            // Units in the Desert world are never blocked, so nothing is picked.
            if (lg.GetWorld() == WorldType.Desert) { return; }
            // The pick below is uniform over the entries, so a voice passed to AddMany more than
            // once is more likely. Herve is added twice, and sissi is added twice in Factory_Real.
            List<VoixAppel> difficultyBlockers = new List<VoixAppel>();
            if (lg.GetWorld() == WorldType.Factory_Real)
            {
                difficultyBlockers.AddMany(VoixAppel.sissi);
                difficultyBlockers.AddMany(VoixAppel.delmas);
                difficultyBlockers.AddMany(VoixAppel.jim);
                difficultyBlockers.AddMany(VoixAppel.hertz);
            }
            difficultyBlockers.AddMany(VoixAppel.herve);
            difficultyBlockers.AddMany(VoixAppel.sissi);
            difficultyBlockers.AddMany(VoixAppel.nicolas);
            difficultyBlockers.AddMany(VoixAppel.milly);
            difficultyBlockers.AddMany(VoixAppel.tamiya);
            difficultyBlockers.AddMany(VoixAppel.herve);
            switch (lg.character)
            {
                case CharacterBase.odd:
                    difficultyBlockers.AddMany(VoixAppel.dellarobbia);
                    break;
                case CharacterBase.ulrich:
                    difficultyBlockers.AddMany(VoixAppel.stern);
                    break;
                case CharacterBase.william:
                    difficultyBlockers.AddMany(VoixAppel.dunbar);
                    break;
                case CharacterBase.yumi:
                    difficultyBlockers.AddMany(VoixAppel.ishiyama);
                    difficultyBlockers.AddMany(VoixAppel.hiroki);
                    difficultyBlockers.AddMany(VoixAppel.johnny);
                    break;
            }
            // Range with int bounds excludes the maximum, so the index runs from 0 to Count-1.
            SetBloqueur(lg, difficultyBlockers[UnityEngine.Random.Range(0, difficultyBlockers.Count)]);
        }

        public bool SetBloqueur(CharacterBase ch, CharacterBase va)
        {
            // The blocker is turned into a VoixAppel through its enum name, so it needs a voice
            // with the same name.
            return SetBloqueur(LyokoGuerrier.GetByCharacter(ch), VoixAppel.GetByName(va.ToString()));
        }

        public bool SetBloqueur(LyokoGuerrier lg, VoixAppel va)
        {
            // Returns false so callers know no block was set for Desert units.
            if (lg.GetWorld() == WorldType.Desert) { return false; }
            liberationProgress = 0;
            blocageSurTerre = va;
            // Copied so the blocker can still be read after Debloquer sets blocageSurTerre back to
            // null.
            bloqueurRemember = blocageSurTerre;
            ProgramsBridge.telephoneOnBloqueurSet?.Invoke(lg);
            ProgramsBridge.portraitPhoneLocOnLwChangeBlockingStatus?.Invoke(lg);
            return true;
        }

        public VoixAppel GetBloqueur()
        {
            return blocageSurTerre;
        }

        public void Debloquer(bool _setNotifAndObjective)
        {
            // Does nothing while the application is quitting.
            if (VarG.isQuittingApplication) { return; }
            // Acts only if the unit is blocked, so a second call is a no-op.
            if (blocageSurTerre != null || blocageBus)
            {
                LyokoGuerrier lg = LyokoGuerrier.GetByCharacter(character);
                // The phone redirect runs only once all programs are loaded and no restart is
                // under way.
                if (ProgramsBridge.allPrgLoaded && !RAZ.isRestarting) { ProgramsBridge.telephoneOnLiberationCompletedOsRedirect?.Invoke(lg); }
                if (!RAZ.isRestarting) { lg.realGuide.gameObject.SetActive(true); }
                // Teleports only if a last objective exists. A non-zero buffered loader location
                // wins over that objective's location.
                if (!RAZ.isRestarting && LyokoGuerrier.GetByCharacter(character).objectifLastReached != null)
                {
                    if (lg.locWaitLoader_BUFFER != 0)
                    {
                        lg.RealTeleport_LocOrBuffer(lg.locWaitLoader_BUFFER);
                    }
                    else
                    {
                        lg.RealTeleport_LocOrBuffer(lg.objectifLastReached.location);
                    }
                }
                blocageSurTerre = null;
                blocageBus = false;
                if (_setNotifAndObjective)
                {

                    // During a mission, Range(0,4) picks one of four SMS (0–3), then the scanner
                    // becomes the objective. Outside a mission, one of two thanks is sent, and the
                    // second replaces [X] with the played unit's translated name.
                    if (MissionManager.started)
                    {
                        switch (UnityEngine.Random.Range(0, 4))
                        {
                            case 0:
                                IFSCL.UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("headingToScanners"));
                                break;
                            case 1:
                                IFSCL.UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("thanksHereSoon"));
                                break;
                            case 2:
                                IFSCL.UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("arriveMinutes"));
                                break;
                            case 3:
                                IFSCL.UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("holdOnComing"));
                                break;
                        }
                        lg.SetObjectif(LocationProperty.Scanner_HEV, false);
                    }
                    else
                    {
                        switch (UnityEngine.Random.Range(0, 2))
                        {
                            case 0:
                                IFSCL.UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("thanksLiberation"));
                                break;
                            case 1:
                                IFSCL.UI.RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("thanksName").Replace("[X]", IFSCL.RealWorld.RealPlayer.instance.playedUnit.nomTraduit));
                                break;
                        }
                    }
                }
                // Fired after the flags are cleared, so listeners see the unit as free.
                ProgramsBridge.portraitPhoneLocOnLwChangeBlockingStatus?.Invoke(lg);
            }
        }

        public void OnRAZ()
        {
            // Cleared first. Debloquer(false) then releases any active block with no SMS or
            // objective.
            bloqueurRemember = null;
            Debloquer(false);
        }
    }
}
