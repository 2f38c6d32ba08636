/*
 * Shows the outcome of a feedback submission as message objects instantiated from prefabs under
 * this object's transform. Success messages remove themselves after ten seconds, while error
 * messages (one for a failed submit, or one per validation error) are kept in a list so
 * BeforeFeedbackSubmit can destroy them before the next attempt.
 */
using System.Collections.Generic;
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using UnityEngine;

namespace QuaveTix.FeedbackOverDiscord.Examples.SimpleFeedbackForm
{
    public class FeedbackMessageHandlerScript : MonoBehaviour
    {
        [SerializeField]
        private MessageScript _errorMessagePrefab;
        [SerializeField]
        private MessageScript _successMessagePrefab;

        /// <summary>
        /// Tracks error messages only; success messages are not added because their timed Destroy
        /// removes them.
        /// </summary>
        private List<GameObject> _messages = new List<GameObject>();

        public void OnSuccessFeedbackSubmit()
        {
            MessageScript message = Instantiate(_successMessagePrefab, transform);
            message.SetMessage("Thank you for your Feedback!");
            Destroy(message.gameObject, 10f);
        }

        public void OnFailedFeedbackSubmit()
        {
            MessageScript message = Instantiate(_errorMessagePrefab, transform);
            message.SetMessage("Feedback not send: Unknown Error!");
            _messages.Add(message.gameObject);
        }

        public void OnFormValidationError(List<FormValidationError> formErrors)
        {
            // One message is shown per validation error, so an empty list shows nothing.
            foreach (var formError in formErrors)
            {
                MessageScript message = Instantiate(_errorMessagePrefab, transform);
                message.SetMessage(formError.Message);
                _messages.Add(message.gameObject);
            }
        }

        public void BeforeFeedbackSubmit()
        {
            foreach (var message in this._messages)
            {
                Destroy(message);
            }
        }
    }
}
