/*
 * Describes an email notification request and its result. Root holds the message fields, optional
 * attachments and server settings. Resp pairs a NotificationType with a message. Neither class has
 * any behaviour beyond its factory.
 */
using System;

namespace DRADANOR.LibDomain.Models
{
    public class NotificationEmailModel
    {
        public NotificationEmailModel()
        {
        }

        public class Root
        {
            public string subject { get; set; }
            public string content { get; set; }
            public string mailFrom { get; set; }
            public string mailsTo { get; set; }//托付给哪个邮箱
            public string mailsCc { get; set; }
            public string mailsCco { get; set; }
            public AttachmentEmailModel[] attachments { get; set; }
            public ServerEmailModel server { get; set; }

            /// <summary>
            /// Each argument is copied to the property of the same name, so any argument left out
            /// stays null on the new Root.
            /// </summary>
            public static Root New(
                string subject = null,
                string content = null,
                string mailFrom = null,
                string mailsTo = null,
                string mailsCc = null,
                string mailsCco = null,
                AttachmentEmailModel[] attachments = null,
                ServerEmailModel server = null) => new Root { subject = subject, content = content, mailFrom = mailFrom, mailsTo = mailsTo, mailsCc = mailsCc, mailsCco = mailsCco, attachments = attachments, server = server };
        }
        public class Resp
        {
            public NotificationType Type { get; set; }
            public string Message { get; set; }

            /// <summary>
            /// Called with no arguments, this gives a Resp with Type Send and a null Message.
            /// </summary>
            public static Resp New(NotificationType type = NotificationType.Send, string message = null)
                => new Resp { Type = type, Message = message };
        }
    }
}
