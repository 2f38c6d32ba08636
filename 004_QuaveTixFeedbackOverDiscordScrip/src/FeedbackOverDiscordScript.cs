/*
 * Collects player feedback from a Unity form and hands it to a coroutine that posts it through a
 * Discord webhook. SubmitFeedback fires the before-submit event, runs ValidateFormValues, and
 * either reports the errors or hides the form and starts SubmitBugFeedback. The value helpers read
 * the Text Mesh Pro control first and fall back to the legacy UI control. AddGameInformation and
 * AddScreenshot append an embed and a JPG attachment to a DiscordWebhook.
 * PrepareCategoriesAndProperties normalises the category and priority lists.
 */
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using QuaveTix.WebhooksForDiscord.Scripts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
    public partial class FeedbackOverDiscordScript : MonoBehaviour
    {


        #region Required fields
        [Header("Discord Channel Settings")]
        [Tooltip("Webhook url to your discord channel.")]
        [SerializeField]
        private string _webhookUrl = "YOUR WEBHOOK URL";



        [Tooltip("(Recommended) If your webhook url point to a discord forum channel then check this option.")]
        [SerializeField]
        private bool _isForumChannel = false;

        [Tooltip("(Not recommended) A new feedback message will not trigger a notification in Discord.")]
        [SerializeField]
        private bool _suppressNotificationsInDiscord = false;
        #endregion

        #region Optional fields
        [Header("Feedback Settings")]
        [Tooltip("(Recommended) Give the player the option to select a category")]
        [SerializeField]
        private bool _showCategory = true;

        [Tooltip("List of categories the player can select")]
        [SerializeField]
        private List<string> _catgeories = DEFAULT_CATEGORIES;

        [Space(5)]
        [Tooltip("Give the player the option to select a Priority")]
        [SerializeField]
        private bool _showPriority = false;

        [Tooltip("List of categories the player can select")]
        [SerializeField]
        private List<string> _priorities = DEFAULT_PRIORITIES;

        [Space(10)]
        [Tooltip("(Recommended) Take a screenshot before send Feedback.")]
        [SerializeField]
        private bool _takeScreenshot = true;

        [Tooltip("(Recommended) Attach unity error log file.")]
        [SerializeField]
        private bool _attachUnityErrorLog = true;

        [Tooltip("(Recommended) Collect Information about Resolution quality level and more.")]
        [SerializeField]
        private bool _collectGameInformation = true;

        [Tooltip("Collect Information about Operating System, CPU, GPU and more.")]
        [SerializeField]
        private bool _collectSystemInformation = false;

        [Tooltip("Add your additional Feedback Fields here")]
        [Space(10)]
        [SerializeField]
        private List<AdditionalFeedbackField> _additionalFeedbackFields = new List<AdditionalFeedbackField>();
        #endregion

        #region Event Fields


        [Tooltip("This event is fired when the required fields are empty!")]
        [Header("Events")]
        [SerializeField]
        private BeforeFeedbackSubmit _beforeFeedbackSubmit = new BeforeFeedbackSubmit();

        [Tooltip("This event is fired when the required fields are empty!")]
        [SerializeField]
        private OnFormValidationError _onFormValidationError = new OnFormValidationError();

        [Tooltip("This event is fired after a feedback submit has been successfully sent!")]
        [SerializeField]
        private OnSuccessFeedbackSubmit _onSuccessFeedbackSubmit = new OnSuccessFeedbackSubmit();

        [Tooltip("This event is triggered after a feedback could not be sent!")]
        [SerializeField]
        private OnFailedFeedbackSubmit _onFailedFeedbackSubmit = new OnFailedFeedbackSubmit();
        #endregion



        #region Unity Editor UI fields
        [Tooltip("Drag your Form GameObject here")]
        [Header("Form")]
        [SerializeField]
        private Transform? _form = null;

        [Space(10)]
        [Tooltip("Drag your Category Dropdown here")]
        [SerializeField]
        private Dropdown? _categoryDropdown = null;

        [Tooltip("Drag your Text Mesh Pro Category Dropdown here")]
        [SerializeField]
        private TMP_Dropdown? _categoryDropdownTMP = null;

        [Space(10)]
        [Tooltip("Drag your Priority Dropdown here")]
        [SerializeField]
        private Dropdown? _priorityDropdown = null;

        [Tooltip("Drag your Text Mesh Pro Priority Dropdown here")]
        [SerializeField]
        private TMP_Dropdown? _priorityDropdownTMP = null;

        [Space(10)]
        [Tooltip("Drag your Summary Field here")]
        [SerializeField]
        private InputField? _summaryField = null;

        [Tooltip("Drag your Text Mesh Pro Summary Field here")]
        [SerializeField]
        private TMP_InputField? _summaryFieldTMP = null;

        [Space(10)]
        [Tooltip("Drag your Message Field here")]
        [SerializeField]
        private InputField? _messageField = null;

        [Tooltip("Drag your Text Mesh Pro Message Field here")]
        [SerializeField]
        private TMP_InputField? _messageFieldTMP = null;

        [Space(10)]
        [Tooltip("Drag your Submit here")]
        [SerializeField]
        private Button _submitButton = null;
        #endregion

        private static readonly int EMBED_MAX_LENGTH = 1900;
        private static readonly List<string> DEFAULT_CATEGORIES = new List<string>()
        {
            "Performance Issues",
            "Bugs",
            "Suggestions"
        };

        private static readonly List<string> DEFAULT_PRIORITIES = new List<string>()
        {
            "Low Priority",
            "Normal Priority",
            "High Priority"
        };

        /// <summary>
        /// The before-submit event fires on every call, even when validation then fails and nothing
        /// is sent.
        /// </summary>
        public void SubmitFeedback()
        {
            //Invoke event before feedback submit
            _beforeFeedbackSubmit?.Invoke();

            //Validate Fields
            List<FormValidationError> formValidationErrors = ValidateFormValues();
            if (formValidationErrors.Count > 0)
            {
                // Returning here leaves the form visible and starts no coroutine, so the player
                // can correct the fields and submit again.
                _onFormValidationError?.Invoke(formValidationErrors);
                return;
            }

            if (_form != null)
            {
                // The form is hidden before sending begins; with no form assigned the send still
                // proceeds.
                _form.gameObject.SetActive(false);
            }

            // StartCoroutine needs this component's GameObject to be active, or the coroutine will
            // not start.
            StartCoroutine(SubmitBugFeedback());
        }

        /// <summary>
        /// Returns null when categories are hidden; otherwise prefers non-empty TMP dropdown text,
        /// then the legacy dropdown, and gives null when neither dropdown is assigned.
        /// </summary>
        private string GetCategoryValue()
        {
            if (!_showCategory)
            {
                return null;
            }

            // The null-conditional only guards an unassigned dropdown; an options list with no
            // entry at index value throws ArgumentOutOfRangeException.
            if (!string.IsNullOrEmpty(_categoryDropdownTMP?.options[_categoryDropdownTMP.value]?.text))
            {
                return _categoryDropdownTMP?.options[_categoryDropdownTMP.value]?.text;
            }

            return _categoryDropdown?.options[_categoryDropdown.value]?.text;
        }

        /// <summary>
        /// A non-empty TMP message wins; empty TMP text falls through to the legacy field, and null
        /// results when neither field is assigned.
        /// </summary>
        private string GetMessageValue()
        {
            if (!string.IsNullOrEmpty(_messageFieldTMP?.text))
            {
                return _messageFieldTMP?.text;
            }

            return _messageField?.text;
        }

        #region UI Integration

        private void AddGameInformation(DiscordWebhook discordWebhook)
        {
            // Spacer fields separate the inline fields into pairs, so Discord shows two values per
            // row.
            discordWebhook.AddEmbed(DiscordWebhookEmbed.Create()
                .WithTitle(":video_game: Game Information", null)
                .AddField("Game Version", Application.version, true)
                .AddField("Unity Version", Application.unityVersion, true)
                .AddFieldSpacer()
                .AddField("Resolution", $"{Screen.width}x{Screen.height}", true)
                .AddField("FPS", (1f / Time.smoothDeltaTime).ToString("0.00"), true)
                .AddFieldSpacer()
                .AddField("Platform", Application.platform.ToString(), true)
                .AddField("System Language", Application.systemLanguage.ToString(), true)
                .AddFieldSpacer()
                .AddField("Quality Level", QualitySettings.names[QualitySettings.GetQualityLevel()], true)
                .WithColor(Color.yellow)
                .Build());
        }

        /// <summary>
        /// Returns the attachment filename so the caller can refer to the image, or null when
        /// encoding yields no bytes or capture throws.
        /// </summary>
        private string? AddScreenshot(DiscordWebhook discordWebhook)
        {
            try
            {

                var texture = ScreenCapture.CaptureScreenshotAsTexture();
                byte[] byteArray = texture.EncodeToJPG();
                // The texture is destroyed once the JPG bytes exist, because only the byte array
                // is attached.
                Destroy(texture);

                if (byteArray.Length == 0)
                {
                    return null;
                }

                // The UTC timestamp gives second precision, so two screenshots taken within the
                // same second get the same name.
                string filename = "GameScreenshot-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + ".jpg";
                discordWebhook.AddAttachment(filename, byteArray);
                return filename;
            }
            catch (Exception exception)
            {
                // Exceptions are logged and swallowed, so feedback can still be sent without a
                // screenshot.
                Debug.LogException(exception);
            }

            return null;
        }
        #endregion
        /// <summary>
        /// The empty check runs before trimming, so a list such as ["  ", ""] has Count 2, is not
        /// replaced by the defaults, and ends up empty after filtering.
        /// </summary>
        private void PrepareCategoriesAndProperties()
        {
            if (_catgeories.Count == 0)
            {
                _catgeories = DEFAULT_CATEGORIES;
            }

            if (_priorities.Count == 0)
            {
                _priorities = DEFAULT_PRIORITIES;
            }
            // ToList assigns a new list to the field, so trimming never alters the shared
            // DEFAULT_CATEGORIES instance, though a null entry would make Trim throw.
            _catgeories = _catgeories.Select(category => category.Trim()).Where(category => !string.IsNullOrEmpty(category)).ToList();
            _priorities = _priorities.Select(priority => priority.Trim()).Where(priority => !string.IsNullOrEmpty(priority)).ToList();
        }
    }
}
