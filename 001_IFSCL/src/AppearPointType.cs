/// <summary>
/// Two appear point kinds: manta is 0 and the default, vehicle is 1.
/// </summary>
public enum AppearPointType
{
	manta,
	vehicle
}
