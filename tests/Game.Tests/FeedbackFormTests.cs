/*
 * Builds a feedback form in code and wires FeedbackOverDiscordScript and the example message
 * handler to it by setting their private fields through reflection. Each test fills the summary
 * and message fields, clicks submit, pumps engine frames until an outcome is seen, then checks the
 * receiver's stored posts and the handler's last notice. xUnit makes a new instance per test, so
 * receivers, objects and flags are never shared; Dispose closes the receiver and clears
 * DISCORD_WEBHOOK_BASE.
 */
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Reflection;
using System.Threading;
using QuaveTix.FeedbackOverDiscord.Examples.SimpleFeedbackForm;
using QuaveTix.FeedbackOverDiscord.Scripts;
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using QuaveTix.WebhooksForDiscord.Receiver;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The feedback form (part 004) with the example's handlers (part 005), posting to the
    // chat-server stand-in on this machine.
    public class FeedbackFormTests : IDisposable
    {
        readonly WebhookReceiver receiver;
        readonly FeedbackOverDiscordScript form;
        readonly FeedbackMessageHandlerScript handler;
        readonly GameObject panel;
        readonly InputField summary, message;
        /// <summary>
        /// Each raise of the validation event appends its error list; a non-empty count also ends
        /// the wait in SubmitAndWait.
        /// </summary>
        readonly List<List<FormValidationError>> validationErrors = new List<List<FormValidationError>>();
        bool succeeded, failed;

        public FeedbackFormTests()
        {
            EngineLoop.Reset();
            receiver = new WebhookReceiver();
            Environment.SetEnvironmentVariable("DISCORD_WEBHOOK_BASE", receiver.BaseAddress);
            Debug.Log("feedback test start");

            var root = new GameObject("Feedback");
            // Kept inactive while components are added and fields set: Unity holds back Awake and
            // OnEnable until an object is active, so the form starts with every reference in
            // place.
            root.SetActive(false);
            panel = new GameObject("Form");
            panel.transform.SetParent(root.transform, false);
            summary = Child<InputField>("Summary");
            message = Child<InputField>("Message");
            var category = Child<Dropdown>("Category");
            var priority = Child<Dropdown>("Priority");
            var submit = Child<Button>("Submit");
            form = root.AddComponent<FeedbackOverDiscordScript>();
            Set(form, "_webhookUrl", "https://discord.com/api/webhooks/123/abc");
            Set(form, "_form", panel.transform);
            Set(form, "_summaryField", summary);
            Set(form, "_messageField", message);
            Set(form, "_categoryDropdown", category);
            Set(form, "_priorityDropdown", priority);
            Set(form, "_showPriority", true);
            Set(form, "_submitButton", submit);

            var messages = new GameObject("Messages");
            handler = messages.AddComponent<FeedbackMessageHandlerScript>();
            Set(handler, "_errorMessagePrefab", MessagePrefab("Error"));
            Set(handler, "_successMessagePrefab", MessagePrefab("Success"));
            // Each event gets the handler's method first and the test's listener second; runtime
            // listeners run in the order added, so the handler has acted before a flag is seen.
            Get<BeforeFeedbackSubmit>("_beforeFeedbackSubmit").AddListener(handler.BeforeFeedbackSubmit);
            Get<OnFormValidationError>("_onFormValidationError").AddListener(handler.OnFormValidationError);
            Get<OnFormValidationError>("_onFormValidationError").AddListener(validationErrors.Add);
            Get<OnSuccessFeedbackSubmit>("_onSuccessFeedbackSubmit").AddListener(handler.OnSuccessFeedbackSubmit);
            Get<OnSuccessFeedbackSubmit>("_onSuccessFeedbackSubmit").AddListener(() => succeeded = true);
            Get<OnFailedFeedbackSubmit>("_onFailedFeedbackSubmit").AddListener(handler.OnFailedFeedbackSubmit);
            Get<OnFailedFeedbackSubmit>("_onFailedFeedbackSubmit").AddListener(() => failed = true);

            root.SetActive(true);
            EngineLoop.Frame();
            submitButton = submit;
        }

        readonly Button submitButton;

        public void Dispose()
        {
            receiver.Dispose();
            Environment.SetEnvironmentVariable("DISCORD_WEBHOOK_BASE", null);
        }

        T Child<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(panel.transform, false);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// The Text sits on the prefab's own object, which is where Notice looks for it on the
        /// handler's last child.
        /// </summary>
        static MessageScript MessagePrefab(string name)
        {
            GameObject prefab = EngineLoop.CreatePrefab(name);
            var script = prefab.AddComponent<MessageScript>();
            Set(script, "_messageText", prefab.AddComponent<Text>());
            return script;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field throws
        /// NullReferenceException here; a private field declared only in a base class is not found
        /// either.
        /// </summary>
        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>
        /// Reads the event object out of the form's private field; a T that does not match its type
        /// throws InvalidCastException.
        /// </summary>
        T Get<T>(string field)
        {
            return (T)typeof(FeedbackOverDiscordScript).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// The outcome may arrive on later frames, so frames are pumped every 2 ms until one is
        /// seen or 15 s pass; a timeout is not reported here but shows as failed asserts.
        /// </summary>
        void SubmitAndWait()
        {
            submitButton.onClick.Invoke();
            var clock = Stopwatch.StartNew();
            while (!succeeded && !failed && validationErrors.Count == 0 && clock.Elapsed < TimeSpan.FromSeconds(15))
            {
                EngineLoop.Frame();
                Thread.Sleep(2);
            }
            // One more frame lets anything queued in the frame that ended the loop run before the
            // asserts.
            EngineLoop.Frame();
        }

        /// <summary>
        /// The newest child is taken as the last notice shown; with no children the index is -1.
        /// </summary>
        string Notice()
        {
            return handler.transform.GetChild(handler.transform.childCount - 1).GetComponent<Text>().text;
        }

        /// <summary>
        /// The dropdowns keep their defaults; the form itself must add at least one non-empty
        /// attachment for this test to pass.
        /// </summary>
        [Fact]
        public void AFeedbackReachesTheReceiverWithItsEmbedsAndAttachments()
        {
            summary.text = "Crash in the lab";
            message.text = "The game stops when I open the scanner.";

            SubmitAndWait();

            Assert.True(succeeded);
            var post = Assert.Single(receiver.Posts);
            Assert.Equal(200, post.Status);
            Assert.Contains("Crash in the lab", post.PayloadJson);
            Assert.Contains("The game stops when I open the scanner.", post.PayloadJson);
            Assert.Contains("\"embeds\"", post.PayloadJson);
            Assert.NotEmpty(post.Attachments);
            Assert.True(post.Attachments[0].Bytes.Length > 0);
            Assert.Equal("Thank you for your Feedback!", Notice());
        }

        [Fact]
        public void AnEmptySummaryRaisesTheValidationErrorAndSendsNothing()
        {
            message.text = "Some text";

            SubmitAndWait();

            // The outer Single requires exactly one raise of the event, the inner one exactly one
            // error, and it must point at the summary field.
            var error = Assert.Single(Assert.Single(validationErrors));
            Assert.Same(summary, error.Field);
            Assert.Empty(receiver.Posts);
            Assert.True(panel.activeSelf);
            Assert.False(succeeded);
        }

        [Fact]
        public void AReceiverThatRefusesThePostRaisesTheFailure()
        {
            // Every post now gets status 500 and a refusal body; the post is still stored, which
            // the Single below relies on.
            receiver.RefuseStatus = 500;
            summary.text = "Refused";
            message.text = "This one is refused.";

            SubmitAndWait();

            Assert.True(failed);
            Assert.False(succeeded);
            Assert.Equal(500, Assert.Single(receiver.Posts).Status);
            Assert.Equal("Feedback not send: Unknown Error!", Notice());
        }
    }
}
