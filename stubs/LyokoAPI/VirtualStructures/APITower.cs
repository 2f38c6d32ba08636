// Stand-in for the plug-in API's LyokoAPI.VirtualStructures.APITower: a tower's sector, territory and number.
using LyokoAPI.VirtualStructures.Interfaces;

namespace LyokoAPI.VirtualStructures
{
    public class APITower : ITower
    {
        public string Sector { get; }
        public string Territory { get; }
        public int Number { get; }

        public APITower(string sector, string territory, int number)
        {
            Sector = sector;
            Territory = territory;
            Number = number;
        }
    }
}
