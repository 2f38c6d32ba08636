// Stand-in internals (not library API): one post that WebhookReceiver took, as it came (JSON payload, attachments)
// and the status it was answered with.
using System.Collections.Generic;

namespace QuaveTix.WebhooksForDiscord.Receiver
{
    public class ReceivedPost
    {
        public string Method;

        /// <summary>The path and query, e.g. /api/webhooks/1/token?wait=true.</summary>
        public string PathAndQuery;

        /// <summary>The message JSON: the "payload_json" part, or the whole body of a JSON post.</summary>
        public string PayloadJson;

        public List<ReceivedAttachment> Attachments = new List<ReceivedAttachment>();

        public int Status;
    }
}
