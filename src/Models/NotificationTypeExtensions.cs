/*
 * Gives NotificationType two readable predicates, each passing a single member to In, for testing
 * a notification's outcome.
 */
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Models
{
    public static class NotificationTypeExtensions
    {
        public static bool IsSend(this NotificationType type) => type.In(NotificationType.Send);

        public static bool IsFail(this NotificationType type) => type.In(NotificationType.Fail);
    }
}
