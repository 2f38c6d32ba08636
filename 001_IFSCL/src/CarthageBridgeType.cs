/// <summary>
/// Five bridge kinds, arena at 0 through tower at 4, with no none member.
/// </summary>
public enum CarthageBridgeType
{
	arena,
	keyRoom,
	elevatorGarage,
	elevatorDome,
	tower
}
