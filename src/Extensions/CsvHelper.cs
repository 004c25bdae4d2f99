using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    public class CsvHelper<T> where T : new()
    {
        public static string Serialize(List<T> objects)
        {
            var properties = typeof(T).GetProperties();
            var headers = string.Join(",", properties.Select(p => p.Name));
            var lines = new List<string> { headers };

            foreach (var obj in objects)
            {
                // Null is an empty field; a value holding a comma, quote or line break is quoted,
                // with its quotes doubled.
                var values = string.Join(",", properties.Select(p => GetField(p.GetValue(obj)?.ToString() ?? string.Empty)));
                lines.Add(values);
            }

            return string.Join("\n", lines);
        }

        public static List<T> Deserialize(string csv)
        {
            // Empty lines, including a trailing newline, are dropped; the first remaining line
            // must be the header.
            var lines = GetRows(csv);
            var properties = typeof(T).GetProperties();
            var header = lines[0];
            var objects = new List<T>();

            foreach (var values in lines.Skip(1))
            {
                var obj = new T();

                for (int i = 0; i < header.Length && i < values.Length; i++)
                {
                    // Header names match property names exactly and case-sensitively; unknown
                    // columns are skipped.
                    var property = properties.FirstOrDefault(p => p.Name == header[i]);
                    if (property != null)
                    {
                        // The type's converter uses the current culture ("" gives null for T?) and
                        // throws when the text does not convert to the property type.
                        var value = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromString(values[i]);
                        property.SetValue(obj, value);
                    }
                }
                objects.Add(obj);
            }

            return objects;
        }

        private static string GetField(string value) =>
            value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";

        /// <summary>
        /// Splits the text into rows of fields at commas and line breaks (\n or \r\n) outside
        /// double quotes; within quotes a doubled quote is one quote character.
        /// </summary>
        private static List<string[]> GetRows(string csv)
        {
            var rows = new List<string[]>();
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            for (int i = 0; i <= csv.Length; i++)
            {
                var c = i < csv.Length ? csv[i] : '\n';
                if (quoted && c == '"' && i + 1 < csv.Length && csv[i + 1] == '"') field.Append(csv[++i]);
                else if (c == '"') quoted = !quoted;
                else if (i < csv.Length && (quoted || (c != ',' && c != '\r' && c != '\n'))) field.Append(c);
                else
                {
                    fields.Add(field.ToString());
                    field.Clear();
                    if (c == ',') continue;
                    if (fields.Count > 1 || fields[0].Length > 0) rows.Add(fields.ToArray());
                    fields.Clear();
                }
            }
            return rows;
        }
    }
}
