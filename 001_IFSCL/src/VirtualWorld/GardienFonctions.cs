// The Guardian's behaviour: it tracks the first Lyoko warrior that enters its area and holds them
// (capturedLw) until they leave the virtual world or it is reset.
using System.Linq;

namespace IFSCL.VirtualWorld
{
    public class GardienFonctions : CreatureUnique
    {
        public LyokoGuerrier capturedLw;
        public LyokoGuide trackedGuide;

        public bool isTrackingAnyone()
        {
            return trackedGuide != null || capturedLw != null;
        }

        public bool IsCapturing()
        {
            return capturedLw != null;
        }

        public bool isControlling()
        {
            return IsCapturing();
        }

        public bool IsUsingItsPower()
        {
            return IsCapturing();
        }

        /// <summary>A held warrior can be cloned while the Guardian holds them.</summary>
        public bool IsAllowedToClone()
        {
            return IsCapturing();
        }

        public void EnterAreaOf(LyokoGuide guide)
        {
            if (!IsCapturing() && GetWarrior(guide) != null)
            {
                trackedGuide = guide;
            }
        }

        /// <summary>Takes hold of the warrior of the guide when nobody is held yet.</summary>
        public void TrySetLGcontrol(LyokoGuide guide)
        {
            if (IsCapturing())
            {
                return;
            }
            LyokoGuerrier lw = GetWarrior(guide);
            if (lw != null)
            {
                capturedLw = lw;
                trackedGuide = guide;
            }
        }

        public void TryActionOn(LyokoGuide guide)
        {
            TrySetLGcontrol(guide);
        }

        public void IA_InteractionLw(LyokoGuide guide)
        {
            EnterAreaOf(guide);
            TrySetLGcontrol(guide);
        }

        /// <summary>The guide leaves the virtual world: the Guardian lets go of it.</summary>
        public void DematerLG(LyokoGuide guide)
        {
            if (trackedGuide == guide || (capturedLw != null && capturedLw.GetGuide() == guide))
            {
                Release();
            }
        }

        public void OnEntityChipChanged()
        {
            UpdateFunction();
        }

        public void RAZ(bool depuisDevirt = false)
        {
            Release();
            if (!depuisDevirt)
            {
                RazCompteur();
            }
        }

        public void UpdateTimersFast()
        {
            UpdateFunction();
        }

        public void UpdateTimersFast5()
        {
            UpdateFunction();
        }

        /// <summary>A held warrior that is no longer virtualised is let go.</summary>
        public void UpdateFunction()
        {
            if (capturedLw != null && !capturedLw.IsVirt())
            {
                Release();
            }
        }

        private void Release()
        {
            capturedLw = null;
            trackedGuide = null;
        }

        private static LyokoGuerrier GetWarrior(LyokoGuide guide)
        {
            return guide == null ? null : LyokoGuerrier.listeLG.FirstOrDefault(lg => lg.GetGuide() == guide);
        }
    }
}
