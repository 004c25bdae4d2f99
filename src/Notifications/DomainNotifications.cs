/*
 * Plain holders for request messages: a container whose list starts empty and, being getter-only,
 * is never swapped out; one message with code, text, detail and type; and a main message that
 * groups messages as an array.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using DRADANOR.LibDomain.Interfaces;

namespace DRADANOR.LibDomain.Notifications
{
    /// <summary>
    /// The messages collected while a request runs (DomainNotificationsExtensions adds them).
    /// </summary>
    public class DomainNotifications : IDomainNotifications
    {
        public IList<INotification> Notifications { get; } = new List<INotification>();
    }

    public class Notification : INotification
    {
        public string Code { get; set; }
        public string Message { get; set; }
        public string Detail { get; set; }
        public INotificationType Type { get; set; }

        /// <summary>
        /// System.Text.Json skips Arguments, so they are neither written to nor read from the JSON.
        /// </summary>
        [JsonIgnore]
        public string[] Arguments { get; set; }
    }

    public class NotificationMain : INotificationMain
    {
        public string Code { get; set; }
        public string Message { get; set; }
        public INotification[] Details { get; set; }
    }
}
