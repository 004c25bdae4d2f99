/*
 * Holds the shapes of an e-mail message posted to the bridge and of the bridge's reply, nested in
 * one class. Root gathers the server, sender, recipient arrays, subject, body and attachments.
 * Serv and Mail can fill themselves from configuration through SetDefault, and each call reads the
 * settings again.
 */
using DRADANOR.LibDomain.Models;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// The e-mail posted to the bridge (api/bridge/v1/send) and its reply.
    /// </summary>
    public class EmailModel
    {
        public class Root
        {
            public Serv Serv { get; set; }
            public Mail From { get; set; }
            /// <summary>
            /// The recipient arrays are plain arrays and may be left null.
            /// </summary>
            public Mail[] TO { get; set; }
            public Mail[] CC { get; set; }
            public Mail[] CCO { get; set; }
            public string Subject { get; set; }
            public Body Body { get; set; }
            public Attc[] Attcs { get; set; }
        }

        public class Resp
        {
            /// <summary>
            /// The reply's outcome is a NotificationType together with its message text.
            /// </summary>
            public NotificationType Type { get; set; }
            public string Message { get; set; }
        }

        public class Serv
        {
            public string Host { get; set; }
            public int Port { get; set; }
            public string Name { get; set; }
            public string User { get; set; }
            public string Pass { get; set; }

            /// <summary>
            /// The default server of the settings email:host, email:port, email:name, email:user,
            /// email:pass.
            /// </summary>
            public void SetDefault()
            {
                Host = "email:host".GetConfigValue();
                // The port setting is read as text and turned into a number with ToInt.
                Port = "email:port".GetConfigValue().ToInt();
                Name = "email:name".GetConfigValue();
                User = "email:user".GetConfigValue();
                Pass = "email:pass".GetConfigValue();
            }
        }

        public class Mail
        {
            public string Addr { get; set; }
            public string Name { get; set; }

            /// <summary>
            /// The default sender of the setting email:from ("addr=name" or "x@y").
            /// </summary>
            public void SetDefault()
            {
                var from = "email:from".GetConfigValue();
                // An empty or missing email:from setting is not parsed, so Addr and Name are left
                // null.
                var mail = from.NotEmpty() ? EmailFileExtensions.GetEmail(from) : null;
                // The null-conditional also leaves both fields null if GetEmail returns no
                // address.
                Addr = mail?.Addr;
                Name = mail?.Name;
            }
        }

        public class Body
        {
            public string ContentType { get; set; }
            public string Content { get; set; }
            public bool IsHtml { get; set; }
        }

        public class Attc
        {
            public string ContentName { get; set; }
            /// <summary>
            /// The attachment travels as raw bytes, with ContentName as its label.
            /// </summary>
            public byte[] Content { get; set; }
        }
    }
}
