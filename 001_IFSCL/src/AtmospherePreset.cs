/*
 * Atmosphere presets, from none at 0 to canteen at 19; none is the enum's zero default.
 */
namespace IFSCL
{
	public enum AtmospherePreset
	{
		none,
		park,
		dorms,
		schoolyard,
		classroom,
		hermitage,
		factory,
		woods,
		sewers,
		bathroom,
		city,
		damParking,
		damLab,
		damTurbines,
		annex,
		officeAdmin,
		factoryBoiler,
		factoryShore,
		windRoofSchoolyard,
		canteen
	}
}
