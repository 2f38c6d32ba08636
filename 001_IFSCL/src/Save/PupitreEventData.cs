/*
 * Builds a snapshot of the UUID of each OnPupitreEvent in liste whose own GameObject is inactive.
 */
using System.Linq;

namespace IFSCL.Save
{
    public class PupitreEventData
    {
        public string[] inactive;


        public PupitreEventData()
        {
            inactive = OnPupitreEvent.liste.Where(x => !x.gameObject.activeSelf).Select(x => x.UUID).ToArray();
        }
    }
}
