using System;
using System.Collections.Generic;

namespace Glad.Api.Models
{
    /// <summary>
    /// The stay's messages, newest first as the server orders them.
    /// </summary>
    [View(Type = "message-list")]
    public class MessagesListViewDescriptor : ViewDescriptor
    {
        public MessagesListViewDescriptor()
        {
            // Starts empty rather than null.
            Messages = new List<MessageItem>();
        }

        public List<MessageItem> Messages { get; set; }
    }

    /// <summary>
    /// One row of the message list; Path leads to the message-detail view of the message.
    /// </summary>
    public class MessageItem
    {
        public MessageItem()
        {
        }

        public string Title { get; set; }

        public string Preview { get; set; }

        public DateTime Date { get; set; }

        public bool IsRead { get; set; }

        public string Path { get; set; }
    }
}
