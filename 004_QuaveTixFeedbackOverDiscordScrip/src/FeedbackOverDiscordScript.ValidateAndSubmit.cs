/*
 * Collects a feedback form's values plus game, system and quality details and sends them as
 * Discord webhook embeds with a screenshot and a copy of the game log attached. OnEnable runs the
 * setup in order: it checks the webhook URL, calls PrepareCategoriesAndProperties, checks that the
 * form's widgets are assigned, then fills the dropdowns and wires the submit button.
 * ValidateFormFields can switch off _showCategory and _showPriority, and PrepareFormFields and
 * GetPriorityValue read those flags afterwards. Every input can be either a legacy UI widget or a
 * TextMeshPro one, and each getter reads the TMP text first and falls back to the legacy text.
 * SubmitFeedbackOnEndOfFrame is a coroutine that waits for the frame to finish rendering, captures
 * it, builds the embeds and waits until the send completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using QuaveTix.WebhooksForDiscord.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
    public partial class FeedbackOverDiscordScript : MonoBehaviour
    {
        /// <summary>
        /// Builds one red embed of hardware and OS details and appends it to the webhook. Values
        /// the platform leaves empty or reports as zero are skipped instead of being sent blank.
        /// </summary>
        private void AddSystemInformation(DiscordWebhook discordWebhook)
        {
            var embed = DiscordWebhookEmbed.Create().WithTitle(":desktop: System Information");
            // The device model is added only on handheld devices, and only when it is not an empty
            // string.
            if (SystemInfo.deviceType == DeviceType.Handheld && SystemInfo.deviceModel != "")
            {
                embed.AddField("Device Name", SystemInfo.deviceModel, true);
            }

            embed.AddField("Device Type", SystemInfo.deviceType.ToString(), true);

            embed.AddField("Support Vibration", SystemInfo.supportsVibration.ToString(), true);
            embed.AddField("Support Raytracing", SystemInfo.supportsRayTracing.ToString(), true);

            if (!string.IsNullOrEmpty(SystemInfo.deviceUniqueIdentifier))
            {
                embed.AddField("Unique Identifier", $"{SystemInfo.deviceUniqueIdentifier}", true);
            }

            // Spacer fields split the inline fields into three visual groups: device, then OS,
            // memory and CPU, then graphics.
            embed.AddFieldSpacer();
            embed.AddField("Operating System Family", SystemInfo.operatingSystemFamily.ToString(), true);
            if (!string.IsNullOrEmpty(SystemInfo.operatingSystem))
            {
                embed.AddField("Operating System", $"{SystemInfo.operatingSystem}", true);
            }

            // Memory sizes are in megabytes and are omitted unless positive, so a reported size of
            // 0 produces no field.
            if (SystemInfo.systemMemorySize > 0)
            {
                embed.AddField("System Memory", $"{SystemInfo.systemMemorySize} MB", true);
            }

            if (!string.IsNullOrEmpty(SystemInfo.processorType))
            {
                embed.AddField("Processor", $"{SystemInfo.processorType}", true);
            }

            embed.AddFieldSpacer();

            if (SystemInfo.graphicsDeviceName != "")
            {
                embed.AddField("Graphic Card", SystemInfo.graphicsDeviceName, true);
            }

            embed.AddField("Graphic API", SystemInfo.graphicsDeviceType.ToString(), true);
            if (SystemInfo.graphicsMemorySize > 0)
            {
                embed.AddField("Graphic Memory", $"{SystemInfo.graphicsMemorySize} MB", true);
            }

            if (SystemInfo.graphicsDeviceVendor != "")
            {
                embed.AddField("Graphic Vendor", $"{SystemInfo.graphicsDeviceVendor}", true);
            }

            embed.WithColor(Color.red);

            discordWebhook.AddEmbed(embed.Build());
        }

        /// <summary>
        /// Returns the TMP text when it is non-empty, otherwise the legacy field's text. The result
        /// is null when both inputs are null.
        /// </summary>
        private string GetAdditionalFieldValue(AdditionalFeedbackField additionalFeedbackField)
        {
            if (!string.IsNullOrEmpty(additionalFeedbackField.FieldTMP?.text))
            {
                return additionalFeedbackField.FieldTMP?.text;
            }

            return additionalFeedbackField.Field?.text;
        }

        /// <summary>
        /// Prepare form fields
        /// </summary>
        private void PrepareFormFields()
        {
            // The legacy and TMP dropdown variants are handled separately, and any that are
            // assigned are shown or hidden by the same flag. ClearOptions runs before AddOptions
            // so that enabling the component again does not duplicate the options.
            _categoryDropdown?.gameObject.SetActive(_showCategory);
            if (_showCategory && _categoryDropdown != null)
            {
                _categoryDropdown.ClearOptions();
                _categoryDropdown.AddOptions(_catgeories);
            }

            _priorityDropdown?.gameObject.SetActive(_showPriority);
            if (_showPriority && _priorityDropdown != null)
            {
                _priorityDropdown.ClearOptions();
                _priorityDropdown.AddOptions(_priorities);
            }

            _categoryDropdownTMP?.gameObject.SetActive(_showCategory);
            if (_showCategory && _categoryDropdownTMP != null)
            {
                _categoryDropdownTMP.ClearOptions();
                _categoryDropdownTMP.AddOptions(_catgeories);
            }

            _priorityDropdownTMP?.gameObject.SetActive(_showPriority);
            if (_showPriority && _priorityDropdownTMP != null)
            {
                _priorityDropdownTMP.ClearOptions();
                _priorityDropdownTMP.AddOptions(_priorities);
            }

            // Existing listeners are removed first so that repeated OnEnable calls leave exactly
            // one SubmitFeedback listener.
            _submitButton?.onClick.RemoveAllListeners();
            _submitButton?.onClick.AddListener(SubmitFeedback);
        }

        /// <summary>
        /// Check, validate and log the form fields after the refactoring.
        /// </summary>
        /// <returns>True, if everything is valid.</returns>
        private bool ValidateFormFields()
        {
            // A missing category or priority dropdown is a soft failure: its flag is turned off
            // and only a warning is logged. A missing summary field, message field or submit
            // button makes the result false.
            var result = true;

            if (_showCategory && _categoryDropdown == null && _categoryDropdownTMP == null)
            {
                _showCategory = false;
                Debug.LogWarning("[Feedback Over Discord] Please drag a Category DropDown into the FeedbackOverDiscordScript.", this);
            }

            if (_showPriority && _priorityDropdown == null && _priorityDropdownTMP == null)
            {
                _showPriority = false;
                Debug.LogWarning("[Feedback Over Discord] Please drag a Priority DropDown into the FeedbackOverDiscordScript.", this);
            }

            if (_summaryField == null && _summaryFieldTMP == null)
            {
                result = false;
                Debug.LogError("[Feedback Over Discord] Please drag a Summary Field into the FeedbackOverDiscordScript!", this);
            }

            if (_messageField == null && _messageFieldTMP == null)
            {
                result = false;
                Debug.LogError("[Feedback Over Discord] Please drag a Message Field into the FeedbackOverDiscordScript!", this);
            }

            if (_submitButton == null)
            {
                result = false;
                Debug.LogError("[Feedback Over Discord] Please drag a Submit Button into the FeedbackOverDiscordScript!", this);
            }

            foreach (AdditionalFeedbackField additionalFeedbackField in _additionalFeedbackFields)
            {
                // Titles are trimmed and stored back, and a blank title becomes DEFAULT_TITLE, so
                // later error messages and the "Additional Fields" text always have a label.
                additionalFeedbackField.Title = additionalFeedbackField.Title.Trim();
                if (string.IsNullOrEmpty(additionalFeedbackField.Title))
                {
                    additionalFeedbackField.Title = AdditionalFeedbackField.DEFAULT_TITLE;
                }

                // An additional field with neither input assigned is marked disabled with a
                // warning but does not fail validation.
                if (additionalFeedbackField.Field == null && additionalFeedbackField.FieldTMP == null)
                {
                    additionalFeedbackField.Enabled = false;
                    Debug.LogWarning("[Feedback Over Discord] Please drag a Input Field into your additional Feedback Field \"" + additionalFeedbackField.Title + "\" in the FeedbackOverDiscordScript.", this);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs once per type before first use and sets shared defaults: the embed length limit and
        /// the default category and priority lists, which all instances share.
        /// </summary>
        static FeedbackOverDiscordScript()
        {
            EMBED_MAX_LENGTH = 5500;
            DEFAULT_CATEGORIES = new List<string>
            {
                "Feedback",
                "Bugs",
                "Other"
            };
            DEFAULT_PRIORITIES = new List<string>
            {
                "Low Priority",
                "Normal Priority",
                "High Priority"
            };
        }

        /// <summary>
        /// Runs each time the component is enabled. Each check that fails deactivates the
        /// GameObject and stops there, so the component stays inert until it is enabled again and
        /// the checks run again.
        /// </summary>
        private void OnEnable()
        {
            if (!ValidateWebhookUrl())
            {
                Debug.LogError("[Feedback Over Discord] Your Discord Webhook url is invalid. Please add a valid Webhook url. Feedback over Discord is now disabled!");
                gameObject.SetActive(false);
                return;
            }

            // Must run before ValidateFormFields, because that method may clear _showCategory or
            // _showPriority, and PrepareFormFields then uses the final flags.
            PrepareCategoriesAndProperties();
            if (!ValidateFormFields())
            {
                Debug.LogError("[Feedback Over Discord] Form validation failed, Feedback over Discord is now disabled!");
                gameObject.SetActive(false);
                return;
            }

            PrepareFormFields();
        }

        /// <summary>
        /// Prefers non-empty TMP summary text and otherwise returns the legacy field's text, which
        /// may be null.
        /// </summary>
        private string GetSummeryValue()
        {
            if (!string.IsNullOrEmpty(_summaryFieldTMP?.text))
            {
                return _summaryFieldTMP?.text;
            }

            return _summaryField?.text;
        }

        /// <summary>
        /// Copies the console log to a randomly named file in the temporary cache and attaches it
        /// under a UTC timestamp name. For example, a copy made at 14:05:09 on some day is named
        /// with its digits in yyyyMMddHHmmss order. Any exception is logged and swallowed, so the
        /// feedback is still sent without the log.
        /// </summary>
        private void AddGameLog(DiscordWebhook discordWebhook)
        {
            try
            {
                string path = Application.temporaryCachePath + "/GameLog-" + Path.GetRandomFileName() + ".log";
                File.Copy(Application.consoleLogPath, path);

                discordWebhook.AddAttachment(
                    path,
                    "GameLog-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + ".log");
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// Returns null when priority is hidden. Otherwise it returns the selected option's text
        /// from the TMP dropdown, falling back to the legacy dropdown.
        /// </summary>
        private string GetPriorityValue()
        {
            if (!_showPriority)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(_priorityDropdownTMP?.options[_priorityDropdownTMP.value]?.text))
            {
                return _priorityDropdownTMP?.options[_priorityDropdownTMP.value]?.text;
            }

            return _priorityDropdown?.options[_priorityDropdown.value]?.text;
        }

        /// <summary>
        /// Load all values from form and validate them
        /// </summary>
        /// <returns>List with validation errors. If list is empty than everything is fine.</returns>
        private List<FormValidationError> ValidateFormValues()
        {
            // A field counts as empty only when both its legacy and TMP inputs are null or empty.
            // Each error keeps both input references so the caller can read their contents.
            List<FormValidationError> errors = new List<FormValidationError>();
            if (string.IsNullOrEmpty(_summaryField?.text))
            {
                if (string.IsNullOrEmpty(_summaryFieldTMP?.text))
                {
                    errors.Add(new FormValidationError()
                               {
                                   Message = "Please fill in the field \"Summery\"",
                                   Field = _summaryField,
                                   FieldTMP = _summaryFieldTMP
                               });
                }
            }

            if (string.IsNullOrEmpty(_messageField?.text))
            {
                if (string.IsNullOrEmpty(_messageFieldTMP?.text))
                {
                    errors.Add(new FormValidationError()
                               {
                                   Message = "Please fill in the field \"Message\"",
                                   Field = _messageField,
                                   FieldTMP = _messageFieldTMP
                               });
                }
            }

            // Only additional fields marked Required are checked; optional ones never produce
            // errors.
            foreach (AdditionalFeedbackField additionalFeedbackField in _additionalFeedbackFields)
            {
                if (additionalFeedbackField.Required)
                {
                    if (string.IsNullOrEmpty(additionalFeedbackField.Field?.text))
                    {
                        if (string.IsNullOrEmpty(additionalFeedbackField.FieldTMP?.text))
                        {
                            errors.Add(new FormValidationError()
                                       {
                                           Message = "Please fill in the field \"" + additionalFeedbackField.Title + "\"",
                                           Field = additionalFeedbackField.Field,
                                           FieldTMP = additionalFeedbackField.FieldTMP
                                       });
                        }
                    }
                }
            }

            return errors;
        }

        private IEnumerator SubmitFeedbackOnEndOfFrame()
        {
            // ReadPixels must run after rendering has finished, which is why the coroutine waits
            // for the end of the frame before capturing.
            yield return new WaitForEndOfFrame();

            // Copies the whole screen from the active render target into a texture, uploads it
            // with Apply, and encodes it as PNG. The texture is then destroyed at once so that
            // each submit does not leave a screen-sized texture behind.
            var image = new Texture2D(Screen.width, Screen.height);
            image.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            image.Apply();

            byte[] byteArray = image.EncodeToPNG();

            DestroyImmediate(image, true);

            // A GUID file name keeps screenshots from repeated submits from overwriting each other
            // in the cache folder.
            string fileName = Guid.NewGuid().ToString();
            string path = Application.temporaryCachePath + $"/QuaveTix-{fileName}.png";

            File.WriteAllBytes(path, byteArray);

            {
                var discordWebhook = new DiscordWebhook();
                discordWebhook.WebhookUrl = _webhookUrl;
                discordWebhook.AvatarName = AvatarName;
                discordWebhook.AvatarUrl = AvatarUrl;
                // The summary fills the {0} slot of MessagePattern, and a null summary formats as
                // empty text.
                discordWebhook.MessageContent = string.Format(MessagePattern, GetSummeryValue());

                // Copy game log to temporary cache folder because we are not allowed to open consoleLogPath twice.
                AddGameLog(discordWebhook);

                // FormValidation
                {
                    List<FormValidationError> errors = ValidateFormValues();
                    // Fewer than three errors get one field per error. Three or more errors get a
                    // single generic description instead. For example, an empty summary and an
                    // empty message give two errors, which land in the first branch.
                    if (errors.Count < 3)
                    {
                        var embed_0 = DiscordWebhookEmbed.Create()
                                                        .WithTitle("Form Validation")
                                                        .WithColor(Color.red)
                                                        .WithDescription("No other information provided.");

                        foreach (FormValidationError error in errors)
                        {
                            // Reads the legacy text first and falls back to the TMP text, using
                            // empty text when both are null.
                            string content = error.Field?.text ?? string.Empty;
                            if (string.IsNullOrEmpty(content))
                            {
                                content = error.FieldTMP?.text ?? string.Empty;
                            }

                            // Field content is cut to at most 1000 characters, so a 1500-character
                            // entry sends only its first 1000.
                            embed_0.AddField(error.Message, "Content: " + content.Substring(0, Math.Min(content.Length, 1000)), false);
                        }

                        discordWebhook.AddEmbed(embed_0.Build());
                    }
                    else
                    {
                        var embed_0 = DiscordWebhookEmbed.Create()
                                                        .WithTitle("Form Validation")
                                                        .WithColor(Color.red)
                                                        .WithDescription("Summary and description are missing.");

                        discordWebhook.AddEmbed(embed_0.Build());
                    }
                }

                // FeedbackOptions
                {
                    {
                        // Category and priority appear only when non-empty. A hidden priority
                        // returns null and is therefore left out.
                        var embed_0 = DiscordWebhookEmbed.Create().WithTitle("Feedback Options");

                        string category = GetCategoryValue();
                        string priority = GetPriorityValue();
                        if (!string.IsNullOrEmpty(category))
                        {
                            embed_0.AddField("Category", category, false);
                        }

                        if (!string.IsNullOrEmpty(priority))
                        {
                            embed_0.AddField("Priority", priority, false);
                        }

                        embed_0.WithColor(Color.blue);

                        discordWebhook.AddEmbed(embed_0.Build());
                    }

                    {
                        // Builds one line per additional field as "title: value". Fields with an
                        // empty title or value are skipped, and the embed is added only when at
                        // least one line exists; for example, title "Level" and value "3" yield
                        // "Level: 3".
                        string adittionalFields = string.Empty;
                        foreach (AdditionalFeedbackField additionalFeedbackField in _additionalFeedbackFields)
                        {
                            string title = additionalFeedbackField.Title;
                            string value = GetAdditionalFieldValue(additionalFeedbackField);

                            if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(value))
                            {
                                adittionalFields += $"{title}: {value}\n";
                            }
                        }

                        if (!string.IsNullOrEmpty(adittionalFields))
                        {
                            var embed_0 = DiscordWebhookEmbed.Create().WithTitle("Additional Fields");
                            embed_0.WithDescription(adittionalFields);

                            embed_0.WithColor(Color.green);
                            discordWebhook.AddEmbed(embed_0.Build());
                        }
                    }
                }

                // SystemInformation
                {
                    var embed_0 = DiscordWebhookEmbed.Create().WithTitle(":video_game: Game Information");
                    embed_0.AddField("Resolution", $"{Screen.width}x{Screen.height}", true);
                    // The value is the constant 1320 divided by Time.smoothDeltaTime, formatted
                    // with no decimal places.
                    embed_0.AddField(
                        "My Additional Field",
                        (1320f / Time.smoothDeltaTime).ToString("0"),
                        true
                    );
                    embed_0.AddFieldSpacer();
                    embed_0.AddField("Game Version", Application.version, true);
                    embed_0.AddField("Unity Version", Application.unityVersion, true);

                    embed_0.WithColor(Color.magenta);
                    discordWebhook.AddEmbed(embed_0.Build());
                }

                AddSystemInformation(discordWebhook);

                // QualityLevel
                {
                    var embed_0 = DiscordWebhookEmbed.Create().WithTitle("Quality Level");
                    // Looks up the display name of the current quality level by its index in
                    // QualitySettings.names.
                    embed_0.AddField("Quality Level", QualitySettings.names[QualitySettings.GetQualityLevel()], true);

                    embed_0.WithColor(Color.white);
                    discordWebhook.AddEmbed(embed_0.Build());
                }

                discordWebhook.AddAttachment(path, $"Screenshot-{fileName}.jpg");

                // The coroutine polls the returned object's IsCompleted once per frame and resumes
                // only after the send has finished.
                var asyncSend = discordWebhook.Send();
                yield return new WaitUntil(() => asyncSend.IsCompleted);
            }

            // Yields one more frame before the coroutine ends.
            yield return 0;
        }

        /// <summary>
        /// Trims the URL and stores the trimmed value back in the field. It rejects an empty value
        /// and any value that does not begin with the Discord webhook API prefix, so surrounding
        /// whitespace alone never causes a rejection.
        /// </summary>
        private bool ValidateWebhookUrl()
        {
            _webhookUrl = _webhookUrl.Trim();
            if (string.IsNullOrEmpty(_webhookUrl))
            {
                return false;
            }

            if (!_webhookUrl.StartsWith("https://discord.com/api/webhooks"))
            {
                return false;
            }

            return true;
        }
    }
}
