namespace IFSCL.UI
{
	public partial class SaveBlockerConditions
	{
	}
}
