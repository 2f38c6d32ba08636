// The Kolossus's behaviour, written plain from its callers (VarG, RAZ, LyokoGuide): the only other
// copy of this class (KolosseFonctions.cs) is an obfuscated build's and stays out of the build.
namespace IFSCL.VirtualWorld
{
    public class KolosseFonctions : CreatureUnique
    {
        public KolosseFonctions()
        {
            nom = "kolosse";
        }

        /// <summary>With depuisDevirt true the full reset (devirtualisation) runs first; the minimal
        /// reset, which starts the reuse cooldown, always runs last.</summary>
        public void RAZ(bool depuisDevirt = false)
        {
            if (depuisDevirt)
            {
                RazClassique();
            }
            ResetLastStep();
        }

        /// <summary>The last step of RAZ on its own: the minimal reset.</summary>
        public void ResetLastStep()
        {
            RazMinimum();
        }
    }
}
