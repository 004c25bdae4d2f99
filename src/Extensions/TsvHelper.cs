/*
 * Converts lists of T to tab-separated text and back, matching columns to T's public properties by
 * name. Serialize writes a header of every property name, then one row per object, using ToString
 * and writing null as an empty field. Deserialize reads the first non-blank line as the header and
 * builds one object per remaining line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    public class TsvHelper<T> where T : new()
    {
        public static string Serialize(List<T> objects)
        {
            var properties = typeof(T).GetProperties();
            var headers = string.Join("\t", properties.Select(p => p.Name));
            var lines = new List<string> { headers };

            foreach (var obj in objects)
            {
                var values = string.Join("\t", properties.Select(p => p.GetValue(obj)?.ToString() ?? string.Empty));
                lines.Add(values);
            }

            return string.Join("\n", lines);
        }

        public static List<T> Deserialize(string tsv)
        {
            // Blank lines are dropped, so an empty input leaves no lines and lines[0] throws
            // IndexOutOfRangeException.
            var lines = tsv.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            var properties = typeof(T).GetProperties();
            var header = lines[0].Split('\t');
            var objects = new List<T>();

            foreach (var line in lines.Skip(1))
            {
                var values = line.Split('\t');
                var obj = new T();

                // Only columns present in both the header and the row are read. Example: with
                // header A, B, C and a row holding 1 and 2, only A and B are set, and C keeps its
                // constructor default.
                for (int i = 0; i < header.Length && i < values.Length; i++)
                {
                    // The == comparison is ordinal and case-sensitive, so a header name whose
                    // casing differs from the property name is skipped.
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
    }
}
