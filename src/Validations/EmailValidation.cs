/*
 * Checks an email address after AjusteEmail adjusts it, accepting it if either pattern matches.
 * IsEmailValid throws EmailException with the original input instead of returning false.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Validations
{
    public class EmailException : Exception
    {
        public string Value { get; }
        public EmailException(string value)
            : base($@"Email ""{value}"" invalid")
        {
            Value = value;
        }
    }
    public static class EmailValidation
    {
        /// <summary>
        /// Every address the first pattern accepts also matches the looser second one, which allows
        /// runs of dots, underscores and dashes.
        /// </summary>
        static string[] _patterns =
        {
            @"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9])*)@([A-Za-z0-9])(([\.\-]?[a-zA-Z0-9])*)\.([A-Za-z]{2,})$",
            @"^[a-zA-Z0-9._-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$",
        };
        public static bool IsEmailValid(this string email)
        {
            if (!email.IsEmail()) throw new EmailException(email);
            return true;
        }
        public static bool IsEmail(this string email)
        {
            email = email?.AjusteEmail();
            return email != null 
                ? email.IsValidRegex(_patterns)
                : false;
        }
    }
}
