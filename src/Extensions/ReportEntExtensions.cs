/*
 * Renders a sequence of IReportEnt items as an HTML table, with one header row of titles and then
 * one row per item. The columns are the properties marked ReportEntAttribute, or every public
 * property titled by its own name when none is marked. Header and rows share GetReportAttrs, so
 * their columns line up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRADANOR.LibDomain.Extensions;
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    public class ReportEntAttribute : System.Attribute
    {
        public string Title { get; private set; }
        /// <summary>
        /// Filled through WithProp once reflection finds the attribute; WithProp changes this
        /// instance and returns it.
        /// </summary>
        public PropertyInfo Prop { get; private set; }
        public ReportEntAttribute(string title)
        {
            Title = title;
        }

        public ReportEntAttribute WithProp(PropertyInfo prop)
        {
            Prop = prop;
            return this;
        }
    }

    public static class ReportEntExtensions
    {
        public static string GetReport<TReportEnt>(this IEnumerable<TReportEnt> list) where TReportEnt : IReportEnt
        {
            var header = GetTitle<TReportEnt>();
            // Values are HTML-encoded: "a<b" is written as a&lt;b.
            var details = list.Select(x => x.GetDetail()).ToArray();
            // An empty list still gives a table with the header and an empty body.
            return "<table>\n<thead>\n" + header + "\n</thead>\n<tbody>\n" + string.Join("\n", details) + "\n</tbody>\n</table>";
        }

        private static string GetDetail<TReportEnt>(this TReportEnt reportEnt) where TReportEnt : IReportEnt
        {
            var list = new List<string>();

            var reportAttrs = GetReportAttrs<TReportEnt>();
            foreach (var reportAttr in reportAttrs)
            {
                // A null property value renders as an empty cell.
                var value = reportAttr.Prop.GetValue(reportEnt) ?? string.Empty;
                list.Add(String.Format("<td>{0}</td>", value.ToString().EncodeXml()));
            }

            return "<tr>" + string.Join("", list) + "</tr>";
        }

        private static string GetTitle<TReportEnt>() where TReportEnt : IReportEnt
        {
            var list = new List<string>();
            
            var reportAttrs = GetReportAttrs<TReportEnt>();
            foreach (var reportAttr in reportAttrs)
                list.Add("<th>" + reportAttr.Title + "</th>");

            return "<tr>" + string.Join("", list) + "</tr>";
        }

        static ReportEntAttribute[] GetReportAttrs<TReportEnt>() where TReportEnt : IReportEnt
        {
            var list = new List<ReportEntAttribute>();

            var properties = typeof(TReportEnt).GetProperties();
            foreach (var property in properties)
            {
                var attr = property.GetCustomAttribute<ReportEntAttribute>()?
                                .WithProp(property);

                if (attr != null) list.Add(attr);
            }

            // As soon as one property is marked, unmarked properties are left out; this fallback
            // applies only when none is marked.
            if (!list.Any())
            {
                foreach (var property in properties)
                {
                    var attr = new ReportEntAttribute(property.Name)
                                .WithProp(property);

                    list.Add(attr);
                }
            }

            return list.ToArray();
        }
    }
}
