// Stand-in internals (not library API): one attachment of a post that WebhookReceiver took (form part name, file
// name, bytes).
namespace QuaveTix.WebhooksForDiscord.Receiver
{
    public class ReceivedAttachment
    {
        /// <summary>The form part's name, e.g. files[0].</summary>
        public string FieldName;

        public string FileName;

        public byte[] Bytes;
    }
}
