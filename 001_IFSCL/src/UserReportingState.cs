/// <summary>
/// User reporting states; Idle is 0, so an unset state reads as Idle.
/// </summary>
public enum UserReportingState
{
	Idle,
	CreatingUserReport,
	ShowingForm,
	SubmittingForm
}
