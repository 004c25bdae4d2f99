/*
 * Wraps System.Text.Json. GetJson serializes, optionally indented, and every deserializing variant
 * funnels into GetObjectFromJson. That method matches names case-insensitively, can add
 * StringJsonConverter or first pass the text through AjustJson, and falls back to a new instance
 * of the target type instead of failing.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
    public static class JsonExtensions
    {
        public static string GetJson(this object obj, bool idented = false)
        {
            // Null options leave the serializer's defaults in place.
            System.Text.Json.JsonSerializerOptions options = null;
            if (idented)
            {
                options = new System.Text.Json.JsonSerializerOptions
                {
                    WriteIndented = true,
                };
            }

            return System.Text.Json.JsonSerializer.Serialize(obj, options);
        }

        public static object GetObjectFromJson(this string json, Type returnType, bool convertJson = false, bool ajustJson = false)
        {
            var options = new System.Text.Json.JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
            };

            if (convertJson)
            {
                options.Converters.Add(new StringJsonConverter());
            }

            if (ajustJson)
            {
                // The adjusted text is what IsJson checks and what the log records on failure.
                json = json.AjustJson();
            }

            try
            {
                // A JSON null deserializes to null and is returned as such. Only text that fails
                // IsJson, or a thrown error, reaches the fallback.
                if (json.IsJson())
                    return System.Text.Json.JsonSerializer.Deserialize(json, returnType, options);
            }
            catch (Exception e)
            {
                var strLog = $"error deserialize json / {e} / {e.Message}" +
                    $" / type {returnType.FullName} / json {json}";
                Loggers.Logger.Debug(strLog, ex: e);
            }

            // The fallback needs a public parameterless constructor on returnType, and a value
            // type such as int gives its default, 0.
            return Activator.CreateInstance(returnType);
        }

        public static object GetObjectFromJsonConvert(this string json, Type returnType)
        {
            return GetObjectFromJson(json, returnType, true, false);
        }

        public static object GetObjectFromJsonAjust(this string json, Type returnType)
        {
            return GetObjectFromJson(json, returnType, false, true);
        }

        public static TObject GetObjectFromJson<TObject>(this string json, bool convertJson = false, bool ajustJson = false)
        {
            var obj = GetObjectFromJson(json, typeof(TObject), convertJson, ajustJson);
            // For a value type the cast unboxes; otherwise it is a reference conversion.
            return (TObject)obj;
        }

        public static TObject GetObjectFromJsonConvert<TObject>(this string json)
        {
            var obj = GetObjectFromJson(json, typeof(TObject), true, false);
            return (TObject)obj;
        }

        public static TObject GetObjectFromJsonAjust<TObject>(this string json)
        {
            var obj = GetObjectFromJson(json, typeof(TObject), false, true);
            return (TObject)obj;
        }
    }
}
