namespace IFSCL
{
	/// <summary>
	/// Values follow declaration order from australia as 0; add countries at the end so stored values
	/// still point to the same country.
	/// </summary>
	public enum OceaniaCountries
	{
		australia,
		fiji,
		kiribati,
		marshallislands,
		micronesia,
		nauru,
		newzealand,
		palau,
		papuanewguinea,
		samoa,
		solomonislands,
		tonga,
		tuvalu,
		vanuatu
	}
}
