using System;

namespace Glad.Api.Models
{
    /// <summary>
    /// One message in full; ReadPath is the address that marks it read on the server.
    /// </summary>
    [View(Type = "message-detail")]
    public class MessageDetailViewDescriptor : ViewDescriptor
    {
        public MessageDetailViewDescriptor()
        {
        }

        public DateTime Date { get; set; }

        /// <summary>
        /// The message body as HTML.
        /// </summary>
        public string Content { get; set; }

        public string ReadPath { get; set; }
    }
}
