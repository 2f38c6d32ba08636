/*
 * Supports an in-game bug report form built on Unity Cloud user reporting: it fills the form's
 * labels with localized text, checks the typed summary and description before sending, and adds
 * details to the outgoing UserReport. Those details are a username field, a summary prefixed with
 * build, restart, save and chapter tags, a version dimension and the player log files as
 * attachments. The static helpers change the report they are given and return that same report.
 * Validation failures show a warning that fades out through a coroutine and a DOTween fade, and
 * hiding the form hands input, focus and cursor control back to the game.
 */
using IFSCL.RealWorld;
using System;
using System.Collections;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using IFSCL;
using Unity.Cloud.UserReporting;
using DG.Tweening;
using IFSCL.UI;

public class UserReportingScriptUtils : MonoBehaviour
{
    public Text summaryInputPlaceholder;
    public Text descriptionInputPlaceholder;
    public Text usernameInputPlaceholder;
    public TextMeshProUGUI cancelText;
    public TextMeshProUGUI submitText;
    public Text titleText;
    public TextMeshProUGUI warningText;
    public Text usernameTXT;
    public TextMeshProUGUI warningSubmitText;
    /// <summary>
    /// May be left unassigned; the username field and the username part of the summary prefix are
    /// then skipped.
    /// </summary>
    public InputField UsernameInput;
    public TextMeshProUGUI SubmittingText;

    public void OnClick_OpenChangelog()
    {
        SystemWorldCanvas.instance.quickLoadingScreen.Launch();
        MenuBase.OpenDPUrl("https://changelog.example/");
    }

    public void AddIFSCL_UserInput(UserReport currentUserReport)
    {
        if (UsernameInput != null)
        {
            UserReportNamedValue value = default(UserReportNamedValue);
            value.Name = "Username";
            value.Value = UsernameInput.text;
            currentUserReport.Fields.Add(value);
        }
    }
    public void OnStartingSendReport()
    {
        SubmittingText.text = IFSCL.MSG.GetSentence("submittingBugReport");
    }
    public static UserReport AddIFSCL_Attachment(UserReport br)
    {
        //playerLog and Player-prev.log

        bool logWasEnabled = Debug.unityLogger.logEnabled;
        // Logging is switched off while the log files are read and set back to its earlier value
        // at the end, not forced on.
        Debug.unityLogger.logEnabled = false;
        string playerLogPath = Path.Combine(Application.persistentDataPath, "Player.log");
        if (File.Exists(playerLogPath))
        {
            // A read failure is caught, so that log is left out and the report still goes through
            // with whatever else it holds.
            try
            {
                byte[] bytes = File.ReadAllBytes(playerLogPath);
                br.Attachments.Add(new UserReportAttachment("Player.log", "Player.log", "text/plain", bytes));
            }
            catch (Exception ex)
            {
                Debug.LogWarning("error getting playerLog bytes " + ex);
            }
        }
        else
        {
            Debug.LogWarning("Player.log file does not exists");
        }


        // Handled the same way as Player.log, so either file can be attached without the other.
        string prevLogPath = Path.Combine(Application.persistentDataPath, "Player-prev.log");
        if (File.Exists(prevLogPath))
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(prevLogPath);
                br.Attachments.Add(new UserReportAttachment("Player-prev.log", "Player-prev.log", "text/plain", bytes));
            }
            catch (Exception ex)
            {
                Debug.LogWarning("error getting Player-prev.log bytes " + ex);
            }
        }
        else
        {
            Debug.LogWarning("playerPlayer-prev.logLog file does not exists");
        }


        Debug.unityLogger.logEnabled = logWasEnabled;
        return br;
    }
    public void AddIFSCL_Summary(UserReport currentUserReport)
    {
        // Each later step puts its tag in front of the summary, so the tags end up in reverse
        // order. Example: user "abc", build 42, restarted, loaded from a save, chapter 3, summary
        // "crash" gives "Ch03 - (S)(R)[abc - p42] crash".
        string buildTag = "p" + VarG.buildNumber;
        if (UsernameInput != null)
        {
            currentUserReport.Summary = "[" + UsernameInput.text + " - " + buildTag + "] " + currentUserReport.Summary;
        
        }
        else
        {
            currentUserReport.Summary = "[" + buildTag + "] " + currentUserReport.Summary;
        }
        if (VarG.hasRestartedGameOnce)
        {
            currentUserReport.Summary = "(R)" + currentUserReport.Summary;
        }
        // A value of -1 means the game was not loaded from a save.
        if (VarG.currentGameLoadedFromAnySave != -1)
        {
            currentUserReport.Summary = "(S)" + currentUserReport.Summary;
        }
        if (ChapterManager.currentChapter != null)
        {
            currentUserReport.Summary = "Ch" + string.Format("{0:00}", ChapterManager.currentChapter.id) + " - " + currentUserReport.Summary;
        }
    }
    public IEnumerator HideWarningAfterDelay()
    {
        // Restores full opacity and stops any fade still running from an earlier warning, so a
        // repeated failure shows the warning again.
        warningSubmitText.GetComponent<CanvasGroup>().alpha = 1f;
        warningSubmitText.GetComponent<CanvasGroup>().DOKill();
        warningSubmitText.gameObject.SetActive(value: true);
        // Realtime waiting and an update independent of time scale let the fade run even while
        // game time is paused.
        yield return new WaitForSecondsRealtime(2f);
        warningSubmitText.GetComponent<CanvasGroup>().DOFade(0f, 1f).SetUpdate(isIndependentUpdate: true);
    }
    public static UserReport AddIFSCL_Dimension(UserReport br)
    {
        // Example: version "1.2" becomes "1.2.linux".
        string version = Application.version + ".";
        version += "linux";
        br.Dimensions.Add(new UserReportNamedValue("Application.Version", version));
        return br;
    }
    public void SetTxtAgain()
    {
        summaryInputPlaceholder.text = IFSCL.MSG.GetWord("summary");
        descriptionInputPlaceholder.text = IFSCL.MSG.GetWord("description");
        usernameInputPlaceholder.text = IFSCL.MSG.GetWord("usernameReport");
        // The cancel, submit and title labels are shown in upper case.
        cancelText.text = IFSCL.MSG.GetWord("annulerV").ToUpper();
        submitText.text = IFSCL.MSG.GetWord("submit").ToUpper();
        titleText.text = IFSCL.MSG.GetWord("bugReport").ToUpper();
    }
    public void OnHideReport(Canvas userReportForm)
    {
        IFSCL.UI.SystemWorldCanvas.instance.antiClick.SetActive(false);
        IFSCL.ProgramsF.KillAllKeyboardFocus();
        IFSCL.UI.RadialMenuV2.DoEnableInputs(true);
        userReportForm.enabled = false;
        
        IFSCL.RealWorld.RealPlayerParametersV2.OnHideReport();
        IFSCL.CursorManager.Check();
    }
    public bool PassPreconditions(string sescriptionInput, string summaryInput)
    {
        // The description needs at least 6 characters and the summary at least 5. The description
        // is checked first, so only one warning shows at a time.
        if (sescriptionInput.Length <= 5)
        {

            warningSubmitText.text = IFSCL.MSG.GetPopupSentence("userReportDescriptionWarning");
            StartCoroutine(HideWarningAfterDelay());
            return false;
        }

        if (summaryInput.Length <= 4)
        {
            warningSubmitText.text = IFSCL.MSG.GetPopupSentence("userReportSummaryWarning");
            StartCoroutine(HideWarningAfterDelay());
            return false;
        }

        return true;
        
    }
}
