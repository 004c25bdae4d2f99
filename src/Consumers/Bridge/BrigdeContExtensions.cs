/*
 * Maps a ContType to the bridge dataType string: Json and Obj give "json", Str gives "text", Dic
 * gives "form", and any other value gives its lowercased ToStr().
 */
using DRADANOR.LibDomain.Extensions;
using System;
using System.Text.Json;

namespace DRADANOR.LibDomain.Consumers.Bridge {
    public static class BrigdeContExtensions {
        public static string GetDataType(this ContType type)
            => type switch {
                    ContType.Json or ContType.Obj => "json", ContType.Str => "text", ContType.Dic => "form",
            _ => type.ToStr().ToLower()
        };
    }
}
