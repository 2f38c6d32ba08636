// The bug report: creates a report (device data, the game's log files, the version), shows its form,
// then submits it with the summary and description that the player typed, or cancels it.
using UnityEngine;
using UnityEngine.UI;
using Unity.Cloud.UserReporting;
using Unity.Cloud.UserReporting.Plugin;
using IFSCL.UI;

/// <summary>
/// A small state machine on one scene object: Idle, then CreatingUserReport, then ShowingForm, then
/// SubmittingForm, and back to Idle through CloseForm. Cancel can only return to Idle while no send
/// is running.
/// </summary>
public class UserReportingScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if two of these objects exist, the last one to wake is the one kept here.
    /// </summary>
    public static UserReportingScript instance;

    public Canvas UserReportForm;
    public InputField SummaryInput;
    public InputField DescriptionInput;
    public UserReportingScriptUtils utils;

    /// <summary>
    /// Raised before the client is asked for a report and cleared only in its callback, so a second
    /// CreateUserReport is ignored until the first report exists.
    /// </summary>
    public bool isCreatingUserReport;

    public UserReport CurrentUserReport { get; private set; }
    /// <summary>
    /// CloseForm is the only step that returns the state to Idle, whether after a send or a cancel.
    /// </summary>
    public UserReportingState State { get; private set; } = UserReportingState.Idle;

    private void Awake()
    {
        instance = this;
        // The canvas stays hidden until a report has been built. Unity's bool test also skips a
        // Canvas that was never assigned or was destroyed.
        if (UserReportForm)
        {
            UserReportForm.enabled = false;
        }
    }

    private void Start()
    {
        // Configures only when no client exists. Start and CreateUserReport both run this check,
        // so the client is never configured twice, even if a report is asked for before Start.
        if (UnityUserReporting.CurrentClient == null)
        {
            UnityUserReporting.Configure();
        }
    }

    public bool IsSubmitting()
    {
        return State == UserReportingState.SubmittingForm;
    }

    /// <summary>Builds a new report with the log files attached, then shows the form.</summary>
    public void CreateUserReport()
    {
        // At most one report is built or sent at a time. A call while the form is showing still
        // passes and builds a fresh report that replaces CurrentUserReport.
        if (isCreatingUserReport || IsSubmitting())
        {
            return;
        }
        if (UnityUserReporting.CurrentClient == null)
        {
            UnityUserReporting.Configure();
        }
        isCreatingUserReport = true;
        State = UserReportingState.CreatingUserReport;
        // Inside the callback, the log files and dimension are added before the report is stored.
        // The inputs are then emptied so a new report never carries the previous text, and
        // antiClick is raised to block clicks behind the form.
        UnityUserReporting.CurrentClient.CreateUserReport(report =>
        {
            UserReportingScriptUtils.AddIFSCL_Attachment(report);
            UserReportingScriptUtils.AddIFSCL_Dimension(report);
            CurrentUserReport = report;
            isCreatingUserReport = false;
            State = UserReportingState.ShowingForm;
            if (SummaryInput)
            {
                SummaryInput.text = "";
            }
            if (DescriptionInput)
            {
                DescriptionInput.text = "";
            }
            if (utils)
            {
                utils.SetTxtAgain();
            }
            if (SystemWorldCanvas.instance && SystemWorldCanvas.instance.antiClick)
            {
                SystemWorldCanvas.instance.antiClick.SetActive(true);
            }
            if (UserReportForm)
            {
                UserReportForm.enabled = true;
            }
        });
    }

    /// <summary>Sends the report once its summary and description are long enough.</summary>
    public void SubmitUserReport()
    {
        // Nothing is sent before the callback has stored a report, and a second click during a
        // send is ignored.
        if (CurrentUserReport == null || IsSubmitting())
        {
            return;
        }
        // A missing input field counts as empty text.
        string summary = SummaryInput ? SummaryInput.text : "";
        string description = DescriptionInput ? DescriptionInput.text : "";
        // Without utils there is no length check. On failure the method returns with the state
        // still ShowingForm, so the form stays open for the player to edit.
        if (utils && !utils.PassPreconditions(description, summary))
        {
            return;
        }
        UserReport report = CurrentUserReport;
        report.Summary = summary;
        // The summary goes into the report's Summary property, while the description is added as a
        // named field.
        report.Fields.Add(new UserReportNamedValue("Description", description));
        if (utils)
        {
            utils.AddIFSCL_UserInput(report);
            utils.AddIFSCL_Summary(report);
            utils.OnStartingSendReport();
        }
        // Set before sending, so IsSubmitting blocks further submits and cancels until the send
        // callback runs.
        State = UserReportingState.SubmittingForm;
        // The callback closes the form whether or not the send worked. A failure is only logged,
        // and the report is dropped.
        UnityUserReporting.CurrentClient.SendUserReport(report, null, (success, sent) =>
        {
            if (!success)
            {
                Debug.LogWarning("The bug report could not be sent.");
            }
            CloseForm();
        });
    }

    public void CancelUserReport()
    {
        // Closing is refused mid-send; the send callback closes the form instead.
        if (IsSubmitting())
        {
            return;
        }
        CloseForm();
    }

    private void CloseForm()
    {
        // Clearing the report makes SubmitUserReport return early until a new report is created.
        CurrentUserReport = null;
        State = UserReportingState.Idle;
        // When utils exists it hides the form its own way. Otherwise the canvas is simply
        // disabled.
        if (utils && UserReportForm)
        {
            utils.OnHideReport(UserReportForm);
        }
        else if (UserReportForm)
        {
            UserReportForm.enabled = false;
        }
    }
}
