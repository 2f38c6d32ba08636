// The unique creature that a Lyoko warrior becomes once XANA has taken them for good: one per warrior
// (linkedLW), named after them; it may call allies once each time it is virtualised.
namespace IFSCL.VirtualWorld
{
    public class XanafiedFonctions : CreatureUnique
    {
        public LyokoGuerrier linkedLW;
        public bool allyCalledOncePerVirt;

        public void SetName(string _nom)
        {
            nom = _nom;
        }

        public override void OnVirt()
        {
            allyCalledOncePerVirt = false;
            base.OnVirt();
        }
    }
}
