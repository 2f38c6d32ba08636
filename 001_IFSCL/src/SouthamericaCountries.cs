namespace IFSCL
{
	/// <summary>
	/// Values follow declaration order from argentina as 0; add countries at the end so stored values
	/// still point to the same country.
	/// </summary>
	public enum SouthamericaCountries
	{
		argentina,
		bolivia,
		brazil,
		chile,
		colombia,
		ecuador,
		guyana,
		paraguay,
		peru,
		suriname,
		uruguay,
		venezuela
	}
}
