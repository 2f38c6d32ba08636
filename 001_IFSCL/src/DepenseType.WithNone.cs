/*
 * DepenseType kinds: none is 0 and the zero default, then 27 named kinds through netcontrol at 27.
 */
namespace IFSCL
{
	public enum DepenseType
	{
		none,
		drain,
		territoireSurface,
		territoireMain,
		fenleren,
		virtualbuilder,
		reboot,
		tour,
		scanners,
		decryptage,
		overvehicule,
		tunnelSector,
		metascan,
		cryptosmasher,
		towerCombination,
		firewall,
		skidbladnir,
		navskid,
		garageSkid,
		skidTeleport,
		jeremification,
		cloneae,
		spectre,
		antiXana_proto,
		marabounta,
		antiXana_Mk2,
		antiXana_Mk13,
		netcontrol
	}
}
