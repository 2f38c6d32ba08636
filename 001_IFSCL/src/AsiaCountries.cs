/*
 * Forty-nine Asia entries in alphabetical order, from afghanistan as 0 to yemen as 48. Adding a
 * name mid-list shifts every later value.
 */
namespace IFSCL
{
	public enum AsiaCountries
	{
		afghanistan,
		armenia,
		azerbaijan,
		bahrain,
		bangladesh,
		bhutan,
		brunei,
		cambodia,
		china,
		cyprus,
		georgia,
		india,
		indonesia,
		iran,
		iraq,
		israel,
		japan,
		jordan,
		kazakhstan,
		kuwait,
		kyrgyzstan,
		laos,
		lebanon,
		malaysia,
		maldives,
		mongolia,
		myanmar,
		nepal,
		northkorea,
		oman,
		pakistan,
		palestine,
		philippines,
		qatar,
		/// <summary>
		/// russia is value 34, the same number it has in EuropeCountries.
		/// </summary>
		russia,
		saudiarabia,
		singapore,
		southkorea,
		srilanka,
		syria,
		taiwan,
		tajikistan,
		thailand,
		timorleste,
		turkey,
		turkmenistan,
		uzbekistan,
		vietnam,
		yemen
	}
}
