using DRADANOR.LibDomain.Consumers.Bridge;

namespace DRADANOR.LibDomain.Extensions
{
    public static class EmailFileExtensions
    {
        /// <summary>
        /// One address, "addr=name" or "x@y" (name x), as BridgeExtensions.GetMail reads it.
        /// </summary>
        public static EmailModel.Mail GetEmail(string value) => value.GetMail();
    }
}
