/*
 * Monitor screen that returns its weather calculation selection, null or not, ignoring canBeNull.
 */
namespace IFSCL.Programs.Monitor
{
	public class MonitorWeatherCalculation : MonitorScreen
	{
    	public RealWeatherCalculation selectedItem;

    	public override RealMapItem GetSelectedItem(bool canBeNull = false)
		{
    		return selectedItem;
		}
	}
}
