namespace IFSCL
{
	/// <summary>
	/// Values follow declaration order from lowearthorbit as 0; add countries at the end so stored values
	/// still point to the same country.
	/// </summary>
	public enum SpaceCountries
	{
		lowearthorbit,
		geostationaryorbit,
		moon,
		mars
	}
}
