/// <summary>
/// Five sides with NONE last at 4, so the zero default is XANA, not NONE.
/// </summary>
public enum Camp
{
	XANA,
	JEREMIE,
	NEUTRE,
	HOPPER,
	NONE
}
