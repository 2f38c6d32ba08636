/*
 * Forty-five Europe entries in alphabetical order, albania 0 to vaticancity 44; inserting one
 * mid-list renumbers all after it.
 */
namespace IFSCL
{
	public enum EuropeCountries
	{
		albania,
		andorra,
		austria,
		belarus,
		belgium,
		bosnia,
		bulgaria,
		croatia,
		czechrepublic,
		denmark,
		estonia,
		finland,
		france,
		germany,
		greece,
		hungary,
		iceland,
		ireland,
		italy,
		kosovo,
		latvia,
		liechtenstein,
		lithuania,
		luxembourg,
		macedonia,
		malta,
		moldova,
		monaco,
		montenegro,
		netherlands,
		norway,
		poland,
		portugal,
		romania,
		/// <summary>
		/// russia is value 34, matching AsiaCountries.russia.
		/// </summary>
		russia,
		sanmarino,
		serbia,
		slovakia,
		slovenia,
		spain,
		sweden,
		switzerland,
		ukraine,
		unitedkingdom,
		vaticancity
	}
}
