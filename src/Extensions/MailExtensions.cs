using DRADANOR.LibDomain.Models;

namespace DRADANOR.LibDomain.Extensions
{
    public static class MailExtensions
    {
        /// <summary>
        /// The reply type of the bridge send, read by NotificationTypeExtensions.IsFail.
        /// </summary>
        public static bool IsFail(NotificationType type) => type.IsFail();
    }
}
