/*
 * Action filter that stops an MVC action when model binding left validation errors and answers
 * with a 400 JSON body instead. It flattens every error message in ModelState and passes messages
 * starting with '#' to AddValidation and all others to AddNotification on the injected
 * notification store. The response body is AllNotificationMessages, built from the configuration
 * and the request's Accept-Language header.
 */
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Linq;

namespace DRADANOR.LibDomain.Configurations
{
    public class ValidateModelStateAttribute : ActionFilterAttribute
    {
        private readonly IDomainNotifications _notifications;
        private readonly IHttpContextAccessor _accessor;
        private readonly Microsoft.Extensions.Configuration.IConfiguration _configuration;

        public ValidateModelStateAttribute(
             IDomainNotifications notifications
            ,IHttpContextAccessor accessor
            , Microsoft.Extensions.Configuration.IConfiguration configuration
        )
        {
            _notifications = notifications;
            _configuration = configuration;
            _accessor = accessor;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // A valid model state leaves context.Result unset, so the action runs normally.
            if (context.ModelState.IsValid) return;

            // The header value is empty when the client sends no Accept-Language.
            var headerLanguage = _accessor.HttpContext.Request.Headers["Accept-Language"];


            var erros = context.ModelState.Values.Where(v => v.Errors.Count > 0)
                .SelectMany(v => v.Errors)
                .Select(v => v.ErrorMessage)
                .ToList();

            foreach (var err in erros)
            {
                if (err.StartsWith("#"))
                    _notifications.AddValidation(err);
                else
                    _notifications.AddNotification(err);
            }

            // Assigning Result in OnActionExecuting short-circuits the pipeline, so the action
            // method does not run.
            context.Result = new JsonResult(_notifications.AllNotificationMessages(_configuration, headerLanguage))
            {
                StatusCode = StatusCodes.Status400BadRequest
            };
        }
    }

}
