// The Scyphozoa's behaviour: it seizes one Lyoko warrior (capturedLw) to steal their memory or
// xanatify them, or drains the skid or the core; a skill lasts as long as its timer runs.
using System.Linq;

namespace IFSCL.VirtualWorld
{
    public class MeduseFonctions : CreatureUnique
    {
        /// <summary>Seconds that one use of a skill lasts.</summary>
        public const float skillDuration = 30f;

        public LyokoGuerrier capturedLw;
        public ScyphozoaSkill skillMode = ScyphozoaSkill.None;
        public MainTimer T_SkillUse = new MainTimer(skillDuration);

        /// <summary>
        /// The drain's name in the energy spending list (EnergieNeeder.GetName): the drain's
        /// translated name, followed by the skid's name while the Scyphozoa drains the skid.
        /// </summary>
        public static string GetPreciseDrainName()
        {
            string drainName = DepensesEnergetiques.drain.GetTranslatedName();
            MeduseFonctions meduse = VarG.meduseFonction;
            if (meduse != null && meduse.IsUsingItsPower() && meduse.skillMode == ScyphozoaSkill.DrainSkid)
            {
                return drainName + " " + VarG.skidbladnir.GetTranslatedName();
            }
            return drainName;
        }

        /// <summary>Whether the Scyphozoa has used its skill since the maze last opened; the maze clears it on opening.</summary>
        public bool usedOncePerMaze;

        public bool IsUsingItsPower()
        {
            return T_SkillUse.IsRunning();
        }

        /// <summary>True while the Scyphozoa uses its core-draining skill.</summary>
        public bool IsDrainingCore()
        {
            return IsUsingItsPower() && skillMode == ScyphozoaSkill.DrainCore;
        }

        /// <summary>True while the Scyphozoa uses its skid-draining skill (Skidbladnir.IsSkidbladnirDrained).</summary>
        public bool IsDrainingSkid()
        {
            return IsUsingItsPower() && skillMode == ScyphozoaSkill.DrainSkid;
        }

        /// <summary>True when the guide is a Lyoko warrior's, whose DNA the Scyphozoa can sense.</summary>
        public bool DNADetection(LyokoGuide guide)
        {
            return GetWarrior(guide) != null;
        }

        /// <summary>True when the Scyphozoa may start a skill on this guide.</summary>
        public bool SkillAccepted(LyokoGuide guide)
        {
            return !IsUsingItsPower() && DNADetection(guide);
        }

        /// <summary>True when this guide is the warrior held right now.</summary>
        public bool EJ_Check(LyokoGuide guide)
        {
            return capturedLw != null && capturedLw.GetGuide() == guide;
        }

        public bool HasUnderControl(LyokoGuerrier lw)
        {
            return lw != null && capturedLw == lw && IsUsingItsPower();
        }

        /// <summary>
        /// The skill the Scyphozoa would use on this guide in battle: stealing the memory when it
        /// may start a skill on it (as TryActionOn does), none otherwise.
        /// </summary>
        public ScyphozoaSkill TryChooseActionOn(LyokoGuide guide)
        {
            return SkillAccepted(guide) ? ScyphozoaSkill.VolAdn : ScyphozoaSkill.None;
        }

        /// <summary>Seizes the warrior of the guide to steal their memory; false when it cannot.</summary>
        public bool TryActionOn(LyokoGuide guide)
        {
            if (!SkillAccepted(guide))
            {
                return false;
            }
            DoActionOn(guide, ScyphozoaSkill.VolAdn);
            return true;
        }

        public void DoActionOn(LyokoGuide guide, ScyphozoaSkill skill)
        {
            capturedLw = GetWarrior(guide);
            skillMode = skill;
            T_SkillUse.Reset();
            T_SkillUse.Start();
        }

        /// <summary>Drains the skid or the core: no warrior is held.</summary>
        public void SetToDrainingMode(ScyphozoaSkill skill)
        {
            capturedLw = null;
            skillMode = skill;
            T_SkillUse.Reset();
            T_SkillUse.Start();
        }

        public void StopPower()
        {
            T_SkillUse.Stop();
            skillMode = ScyphozoaSkill.None;
            capturedLw = null;
        }

        public void RAZ(bool depuisDevirt = false)
        {
            StopPower();
            if (!depuisDevirt)
            {
                RazCompteur();
            }
        }

        public void UpdateTimersFast()
        {
            if (T_SkillUse.IncrementReach())
            {
                StopPower();
            }
        }

        public void UpdateTimersFast5()
        {
            UpdateFunction();
        }

        /// <summary>A held warrior that is no longer virtualised frees the Scyphozoa.</summary>
        public void UpdateFunction()
        {
            if (capturedLw != null && !capturedLw.IsVirt())
            {
                StopPower();
            }
        }

        /// <summary>A return to the past while xanatifying: the held warrior stays Xana's for good
        /// and the Scyphozoa lets go.</summary>
        public void OnLwFenlerenWhileXanafying()
        {
            LyokoGuerrier lw = capturedLw;
            StopPower();
            if (lw != null)
            {
                lw.Xanatifier(true);
            }
        }

        public void OnSkidDemater()
        {
            if (skillMode == ScyphozoaSkill.DrainSkid)
            {
                StopPower();
            }
        }

        private static LyokoGuerrier GetWarrior(LyokoGuide guide)
        {
            return guide == null ? null : LyokoGuerrier.listeLG.FirstOrDefault(lg => lg.GetGuide() == guide);
        }
    }
}
