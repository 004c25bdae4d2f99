/*
 * Detects the bridge's fixed "no records" reply by testing, through IsContainsLwr, whether the
 * text contains any marker. A null string, or a model with null ResponseText, does not count as
 * not found.
 */
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;
using System.Linq;

namespace DRADANOR.LibDomain.Consumers.Bridge {
    public static class BridgeOtherExtensions {
        private static string[] _notFound = {
            "{\"dsErro\":\"Nenhum registro encontrado!\"}",
        };

        public static bool IsNotFound(this string value)
            => _notFound.Any(a => value?.IsContainsLwr(a) == true);

        public static bool IsNotFound(this IConsumerResp model)
            => model.ResponseText?.IsNotFound() == true;
    }
}
