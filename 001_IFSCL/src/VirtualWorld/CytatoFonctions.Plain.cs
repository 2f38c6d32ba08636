// The Cytato's behaviour, written plain from its callers (VarG, RAZ, LyokoGuide): the only other
// copy of this class (CytatoFonctions.cs) is an obfuscated build's and stays out of the build.
namespace IFSCL.VirtualWorld
{
    public class CytatoFonctions : CreatureUnique
    {
        public CytatoFonctions()
        {
            nom = "cytato";
        }

        /// <summary>With depuisDevirt true the full reset (devirtualisation) runs first; the minimal
        /// reset, which starts the reuse cooldown, always runs last.</summary>
        public void RAZ(bool depuisDevirt = false)
        {
            if (depuisDevirt)
            {
                RazClassique();
            }
            RazMinimum();
        }
    }
}
