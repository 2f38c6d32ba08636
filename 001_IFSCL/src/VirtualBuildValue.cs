/// <summary>
/// Nine virtual build value kinds, bipolarCrd at 0 to skidbladnirCommand at 8.
/// </summary>
public enum VirtualBuildValue
{
	bipolarCrd,
	buildCode,
	energy,
	wayTowerAccess,
	wayTowerRoad,
	seaLevel,
	structure,
	seaVehicle,
	skidbladnirCommand
}
