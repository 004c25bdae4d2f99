/*
 * Lists HTTP verbs, written to JSON by name, with predicates grouping them; GetBody counts both as
 * a read and as a body-carrying verb, while Delete is neither. RestParam helpers test for Any or
 * Not.
 */
using DRADANOR.LibDomain.Extensions;
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Consumers
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum RestType
    {
        Post, Get, GetBody, Put, Patch, Delete,
    }

    public static class RestTypeExtensions
    {
        public static bool IsGet(this RestType type) => type.In(RestType.Get, RestType.GetBody);

        public static bool IsPost(this RestType type) => type.In(RestType.Post);

        public static bool IsPut(this RestType type) => type.In(RestType.Put);

        public static bool IsDelete(this RestType type) => type.In(RestType.Delete);

        public static bool IsPatch(this RestType type) => type.In(RestType.Patch);

        /// <summary>
        /// Get and Delete send no body; this set drives whether GetContent builds any content.
        /// </summary>
        public static bool IsBody(this RestType type) => type.In(RestType.GetBody, RestType.Post, RestType.Put, RestType.Patch);

        /// <summary>
        /// Converts a verb name back to RestType through ToValueType.
        /// </summary>
        public static RestType ToRestType(this string value) => value.ToValueType<RestType>();
    }

    public static class RestParamExtensions
    {
        public static bool IsAny(this RestParam param) => param.In(RestParam.Any);

        public static bool IsNot(this RestParam param) => param.In(RestParam.Not);
    }
}
