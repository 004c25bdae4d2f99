/*
 * Describes which properties of a model feed a log entry and how their values are rendered. Each
 * property's LoggerConfAttribute holds a title, a part such as Code, Detail, Option or Message,
 * and a hash mode. GetLoggerConfs scans a type's public properties, keeps those whose part passes
 * a filter, and binds each attribute to its PropertyInfo through WithProp. GetLoggerValue then
 * reads that property from a model instance and turns dates, doubles and ints into strings,
 * mapping null and zero or default values to null.
 */
using DRADANOR.LibDomain.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class LoggerConfAttribute : Attribute
    {
        public string Title { get; protected set; }
        public LoggerPart Part { get; protected set; }
        public LoggerHash Hash { get; protected set; }
        public PropertyInfo Prop { get; protected set; }

        /// <summary>
        /// None is not stored here: an omitted part becomes Option and an omitted hash becomes
        /// IdValue.
        /// </summary>
        public LoggerConfAttribute(string title, LoggerPart part = LoggerPart.None, LoggerHash hash = LoggerHash.None)
        {
            Title = title;
            Part = part == LoggerPart.None ? LoggerPart.Option : part;
            Hash = hash == LoggerHash.None ? LoggerHash.IdValue : hash;
        }

        /// <summary>
        /// Records the property the attribute was found on, which GetLoggerValue reads later. It
        /// returns the same instance so it can be chained.
        /// </summary>
        public LoggerConfAttribute WithProp(PropertyInfo value)
        {
            Prop = value;
            return this;
        }
    }

    public static class LoggerPartAttributeExtensisons
    {
        public static bool IsCode(this LoggerPart part) => part.Equals(LoggerPart.Code);
        public static bool IsDetail(this LoggerPart part) => part.Equals(LoggerPart.Detail);
        public static bool IsOption(this LoggerPart part) => part.Equals(LoggerPart.Option);
        public static bool IsMessage(this LoggerPart part) => part.Equals(LoggerPart.Message);

        public static bool IsIdValue(this LoggerHash hash) => hash.Equals(LoggerHash.IdValue);
        public static bool IsValue(this LoggerHash hash) => hash.Equals(LoggerHash.Value);

        /// <summary>
        /// Default filter that accepts any part except None. Attributes built by the constructor
        /// above have no None part, so all of them pass it.
        /// </summary>
        public static bool IsFilterAll(this LoggerPart part) => part != LoggerPart.None;
        public static bool IsFilterCode(this LoggerPart part) => part.IsCode();
        public static bool IsFilterDetail(this LoggerPart part) => part.IsDetail();
        public static bool IsFilterOption(this LoggerPart part) => part.IsOption();
        public static bool IsFilterMessage(this LoggerPart part) => part.IsMessage();

        /// <summary>
        /// True when the model's type has at least one property whose part passes the filter. The
        /// ?? turns the null that GetLoggerConfs returns for no match into false.
        /// </summary>
        public static bool IsLoggerConfs(this object model, Func<LoggerPart, bool> filter = null)
            => model.GetType().GetLoggerConfs(filter)?.Any() ?? false;

        public static LoggerConfAttribute[] GetLoggerConfs(this System.Type type, Func<LoggerPart, bool> filter = null)
        {
            var result = new List<LoggerConfAttribute>();
            if (filter == null) filter = IsFilterAll;
            type.GetProperties().ForEachArray(prop =>
            {
                var attr = prop.GetCustomAttribute<LoggerConfAttribute>();
                if (attr == null) return;
                if (!filter(attr.Part)) return;
                // WithProp changes the attribute instance so that it remembers prop, which
                // GetLoggerValue needs.
                attr.WithProp(prop);
                result.Add(attr);
            });
            // Returns null rather than an empty array when nothing matches, so callers must
            // null-check the result.
            return result.Any() ? result.ToArray() : null;
        }

        public static LoggerConfAttribute[] GetLoggerConfsCode(this System.Type type)
            => type.GetLoggerConfs(IsFilterCode);

        public static LoggerConfAttribute[] GetLoggerConfsDetail(this System.Type type)
            => type.GetLoggerConfs(IsFilterDetail);

        public static LoggerConfAttribute[] GetLoggerConfsOption(this System.Type type)
            => type.GetLoggerConfs(IsFilterOption);

        public static LoggerConfAttribute[] GetLoggerConfsMessage(this System.Type type)
            => type.GetLoggerConfs(IsFilterMessage);

        /// <summary>
        /// Needs Prop to have been set through WithProp, as GetLoggerConfs does, before it can read
        /// the value from model.
        /// </summary>
        public static object GetLoggerValue(this LoggerConfAttribute loggerPart, object model)
        {
            var propValue = loggerPart.Prop.GetValue(model);
            if (propValue == null) return null;

            else if (propValue is DateTime? | propValue is DateTime)
            {
                return propValue.GetLoggerValueDate();
            }
            else if (propValue is double? | propValue is double)
            {
                return propValue.GetLoggerValueReal();
            }
            else if (propValue is int? | propValue is int)
            {
                return propValue.GetLoggerValueInt();
            }
            else return propValue;
        }

        private static object GetLoggerValueDate(this object propValue)
        {
            var date = new DateTime();
            var isDate = false;
            if (propValue is DateTime?)
            {
                var nullableDate = propValue as DateTime?;
                if (!nullableDate.HasValue) return null;
                else propValue = nullableDate.Value;
            }
            if (propValue is DateTime)
            {
                date = (DateTime)propValue;
                isDate = true;
            }
            if (isDate)
            {
                // default(DateTime) is treated as absent. Other dates use yyyy-MM-dd HH:mm:ss, and
                // a value at exactly midnight loses its time part, leaving only the date.
                if (date == default) return null;
                else propValue = date.ToString("yyyy-MM-dd HH:mm:ss").Replace(" 00:00:00", "");
            }
            return propValue;
        }

        private static object GetLoggerValueReal(this object propValue)
        {
            var dReal = new double();
            var isReal = false;
            if (propValue is double?)
            {
                var nullableReal = propValue as double?;
                if (!nullableReal.HasValue) return null;
                else propValue = nullableReal.Value;
            }
            if (propValue is double)
            {
                dReal = (double)propValue;
                isReal = true;
            }
            if (isReal)
            {
                // Zero counts as absent and gives null. Other values are formatted with the
                // invariant culture, so 1234.5 becomes "1234.5" whatever the server locale is.
                if (dReal == 0) return null;
                else propValue = dReal.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return propValue;
        }

        private static object GetLoggerValueInt(this object propValue)
        {
            var dInt = new int();
            var isInt = false;
            if (propValue is int?)
            {
                var nullableInt = propValue as int?;
                if (!nullableInt.HasValue) return null;
                else propValue = nullableInt.Value;
            }
            if (propValue is int)
            {
                dInt = (int)propValue;
                isInt = true;
            }
            if (isInt)
            {
                // Zero counts as absent and gives null; any other value becomes its decimal text,
                // e.g. 42 becomes "42".
                if (dInt == 0) return null;
                else propValue = dInt.ToString();
            }
            return propValue;
        }
    }
}
