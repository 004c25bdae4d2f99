using System;
using System.Linq;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Languages;
using DRADANOR.LibDomain.Notifications;
using DRADANOR.LibDomain.Types;
using FluentValidation.Results;
using Microsoft.Extensions.Configuration;

namespace DRADANOR.LibDomain.Extensions
{
    public static class DomainNotificationsExtensions
    {
        /// <summary>
        /// A plain text that informs and does not stop the request.
        /// </summary>
        public static void AddNotification(this IDomainNotifications notifications, string message) =>
            notifications.AddMessage(INotificationType.Notify, null, MessageType.GeneralMessage, message);

        /// <summary>
        /// "Request failed / {messages}", with the method that caught it as detail.
        /// </summary>
        public static void AddNotification(this IDomainNotifications notifications, Exception ex, string method) =>
            notifications.AddMessage(INotificationType.Interrupt, method, MessageType.ExceptionDetail, ex.GetMessageDetailStr());

        public static void AddValidation(this IDomainNotifications notifications, string message) =>
            notifications.AddKey(message, null);

        /// <summary>
        /// One validation per error of the result.
        /// </summary>
        public static void AddValidation(this IDomainNotifications notifications, ValidationResult result, string method) =>
            result?.Errors.ForEachEnum(error => notifications.AddKey(error.ErrorMessage, method));

        /// <summary>
        /// A validation; a message starting with "#" is a key: its code and, until translated, its
        /// text.
        /// </summary>
        private static void AddKey(this IDomainNotifications notifications, string message, string detail)
        {
            if (message?.StartsWith("#") != true)
            {
                notifications.AddMessage(INotificationType.Interrupt, detail, MessageType.GeneralMessage, message);
                return;
            }
            var key = message.Substring(1);
            notifications.Notifications.Add(new Notification { Code = key, Message = key, Detail = detail, Type = INotificationType.Interrupt, Arguments = new string[0] });
        }

        private static void AddMessage(this IDomainNotifications notifications, INotificationType type, string detail, MessageType code, params string[] arguments) =>
            notifications.Notifications.Add(new Notification
            {
                Code = code.ToString(),
                Message = string.Format(code.GetDescription(), arguments),
                Detail = detail,
                Type = type,
                Arguments = arguments
            });

        /// <summary>
        /// The body of a failed request: code "400", message "Fail" and every notification, its
        /// text translated to the first language of the Accept-Language value when a culture text
        /// exists for its code (arguments filled in).
        /// </summary>
        public static INotificationMain AllNotificationMessages(this IDomainNotifications notifications, IConfiguration configuration, string language)
        {
            var culture = language.GetLanguage();
            var details = notifications.Notifications.Select(item => (INotification)new Notification
            {
                Code = item.Code,
                Message = configuration.GetCulture(culture, item.Code, item.Arguments) ?? item.Message,
                Detail = item.Detail,
                Type = item.Type,
                Arguments = item.Arguments
            }).ToArray();
            var mainType = INotificationMainType.Fail;
            return new NotificationMain { Code = ((int)mainType).ToStr(), Message = mainType.GetDescription(), Details = details };
        }
    }
}
