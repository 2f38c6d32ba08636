/*
 * Wraps a UI Text component so a handler can set the text shown on an instantiated message prefab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuaveTix.FeedbackOverDiscord.Examples.SimpleFeedbackForm
{
    public class MessageScript : MonoBehaviour
    {
        [SerializeField]
        private Text _messageText;

        public void SetMessage(string message)
        {
            this._messageText.text = message;
        }
    }
}
