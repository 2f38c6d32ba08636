/*
 * Holovis kinds from none (0) to dalrenor (24); towerFOW at 21 sits apart from tower at 1.
 */
namespace IFSCL
{
	public enum HolovisType
	{
		none,
		tower,
		wayTower,
		replika,
		lyoko,
		sector,
		forest,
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
		dalrenor
	}
}
