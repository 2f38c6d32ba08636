namespace IFSCL.Programs
{
    /// <summary>
    /// Plain PrgEmergentCode, written from its callers (ProgramsFLister creates it on the
    /// supercomputer, Fenetre places and refuses to minimise it like the Xana code window); the only
    /// other copy, PrgEmergentCode.cs, is from an obfuscated build and stays out of the build.
    /// The emergent-code window: its animation plays on opening, with the code sound once open.
    /// </summary>
    public class PrgEmergentCode : ProgramsF
    {
        public FEmergentCodePrefab graph;

        public PrgEmergentCode(params object[] args)
            : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
        }

        public override void OnOpenStarted()
        {
            graph.anm.Play("emergentCodeAnm");
        }

        public override void OnOpenFinished()
        {
            PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
            base.OnOpenFinished();
        }

        /// <summary>
        /// An open Fenleren window comes to the front with this one.
        /// </summary>
        public override void OnOpenCall()
        {
            PrgFenleren fenleren = ProgramsF.GetA_SC<PrgFenleren>();
            if (fenleren.IsOpen(false))
            {
                fenleren.PushFront(false);
            }
        }
    }
}
