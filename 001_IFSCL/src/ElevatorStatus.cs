/*
 * Elevator states; isMoving is 0, so an unset status reads as moving.
 */
namespace IFSCL
{
	public enum ElevatorStatus
	{
		isMoving,
		isAtPrimaryPosition,
		isAtSecondaryPosition
	}
}
