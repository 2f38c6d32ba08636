namespace IFSCL
{
	/// <summary>
	/// Values follow declaration order from antiguaandbarbuda as 0; add countries at the end so stored values
	/// still point to the same country.
	/// </summary>
	public enum NorthamericaCountries
	{
		antiguaandbarbuda,
		bahamas,
		barbados,
		belize,
		canada,
		costarica,
		cuba,
		dominica,
		dominicanrepublic,
		elsalvador,
		grenada,
		guatemala,
		haiti,
		honduras,
		jamaica,
		mexico,
		nicaragua,
		panama,
		saintkittsandnevis,
		saintlucia,
		saintvincent,
		trinidadandtobago,
		unitedstates
	}
}
