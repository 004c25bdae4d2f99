/*
 * Holds mail server connection settings with a completeness check, plus a named byte payload for
 * attaching to a message.
 */
using FluentValidation;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Models
{
    public class ServerEmailModel
    {
        public string host { get; set; }
        public int port { get; set;}
        public string name { get; set; }
        public string user { get; set; }
        public string pass { get; set; }

        public bool IsValid()
        {
            // The single & evaluates all five checks even after one of them fails.
            return host.NotEmpty() & port.NotDefault() & name.NotEmpty() & user.NotEmpty() & pass.NotEmpty();
        }
    }

    public class AttachmentEmailModel
    {
        public string name { get; set; }
        public byte[] content { get; set; }
    }
}
