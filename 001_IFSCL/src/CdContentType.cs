/*
 * CD content kinds; NONE is 0, READY_TO_WRITE is 1, and the other contents run from reboot at 2 to
 * brokenData at 18.
 */
namespace IFSCL
{
	public enum CdContentType
	{
		NONE,
		READY_TO_WRITE,
		reboot,
		enhancedRttp,
		enhancedRttpMk2,
		supersonar,
		supersonarMk2,
		remoteSc,
		materAelita,
		monoscan,
		materTaldalor,
		materWilliam,
		superscan,
		marabounta,
		antiXana,
		antiXanaMk2,
		securityBoot,
		antiXanaMk13,
		brokenData
	}
}
