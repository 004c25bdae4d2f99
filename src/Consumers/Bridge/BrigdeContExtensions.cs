using DRADANOR.LibDomain.Extensions;
using System;
using System.Text.Json;

namespace DRADANOR.LibDomain.Consumers.Bridge {
    public static class BrigdeContExtensions {
        public static string GetDataType(this ContType type)
            => type switch {
                    ContType.Json => "json",
            _ => type.ToStr().ToLower()
        };
    }
}
