/*
 * Activity kinds for the agenda; none is 0, the zero default.
 */
namespace IFSCL
{
	public enum AgendaActivityType
	{
		none,
		classroom,
		schoolTrip,
		sportClass,
		scienceClass,
		detention,
		concert,
		civicClass,
		frenchClass,
		geographyClass,
		englishClass,
		mathClass
	}
}
