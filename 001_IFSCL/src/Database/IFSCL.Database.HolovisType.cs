/*
 * Holovis kinds numbered from none = 0; the blank line changes nothing, so aelita follows towerFOW
 * as 23 and clone is 26.
 */
namespace IFSCL.Database
{
    public enum HolovisType
    {
        none,
        tower,
        wayTower,
        replika,
        lyoko,
        sector,
        foret,
        mountain,
        desert,
        ice,
        carthage,
        kankrelat,
        block,
        hornet,
        manta,
        krabe,
        scyphozoa,
        tarentula,
        creeper,
        reseau,
        monster,
        kolossus,
        towerFOW,

        aelita,
        dalrenor,
        gardien,
        clone
    }
}
