using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Models
{
    /// <summary>
    /// The select of an entity type: its [Column] properties (else *) from its table name, one
    /// condition per set property of the value ([Condition] name and ConditionType template), and
    /// the where text as given, joined by "and". GetSelect gives text only, so the values are
    /// written in it as literals, text quoted with its quotes doubled.
    /// </summary>
    public class SelectModel
    {
        public Type Type { get; private set; }
        public object Value { get; private set; }
        public string Where { get; private set; }

        public static SelectModel New() => new();

        public SelectModel WithType(Type type) { Type = type; return this; }
        public SelectModel WithValue(object value) { Value = value; return this; }
        public SelectModel WithWhere(string where) { Where = where; return this; }

        public string GetSelect()
        {
            var columns = Type.GetPropsAll().Select(prop => prop.Name).ToList();
            var conditions = Value?.GetType().GetProperties()
                .Where(prop => prop.CanRead && prop.GetValue(Value).NotDefault())
                .Select(prop => GetCondition(prop.GetConditionType(), prop.GetConditionName(), prop.GetValue(Value)))
                .ToList() ?? new List<string>();
            if (Where.NotEmpty()) conditions.Add(Where);

            var select = $"select {(columns.Any() ? string.Join(", ", columns) : "*")} from {Type.GetTableName()}";
            return conditions.Any() ? $"{select} where {string.Join(" and ", conditions)}" : select;
        }

        /// <summary>
        /// A list (not text) gives {val} all its items and {ini}/{fin} its first and last.
        /// </summary>
        private static string GetCondition(ConditionType type, string name, object value)
        {
            var items = (value is IEnumerable list && !(value is string) ? list.Cast<object>() : new[] { value })
                .Select(GetLiteral).ToArray();
            return type.GetDefaultValue().ToStr()
                .Replace("{cod}", name)
                .Replace("{val}", string.Join(", ", items))
                .Replace("{ini}", items.FirstOrDefault())
                .Replace("{fin}", items.LastOrDefault());
        }

        private static string GetLiteral(object value) => value switch
        {
            null => "null",
            bool flag => flag ? "1" : "0",
            Enum => Convert.ToInt64(value).ToStr(),
            DateTime date => $"'{date:yyyy-MM-dd HH:mm:ss}'",
            sbyte or byte or short or ushort or int or uint or long or ulong or float or double or decimal => value.ToStr(),
            _ => $"'{value.ToStr().Replace("'", "''")}'"
        };
    }
}
