/*
 * Attack alert kinds; none is 0 and the default, alertTowerReplikaActivated is 8.
 */
namespace IFSCL
{
	public enum AtkAlertType
	{
		none,
		alertTowerActivated,
		alertCoreAttacked,
		alertCoreDrained,
		alertSkidAttacked,
		alertSkidDrained,
		alertTrapFront,
		alert_issueOn5thSector,
		alertTowerReplikaActivated
	}
}
