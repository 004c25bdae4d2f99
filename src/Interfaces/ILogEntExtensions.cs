/*
 * Renders ILogEnt records as text and converts whole logs between text and lists of LogEnt.
 * GetLogArq builds one entry per call, ending in a blank line so that repeated calls can be
 * appended to one file. GetLogCon and GetLogMem build a plain readable block. The GetLogList
 * overloads handle whole documents in both directions: JSON maps straight to a List<LogEnt>, and
 * every other format goes through a LogDocEnt whose Log property holds the list.
 */
namespace DRADANOR.LibDomain.Interfaces
{
    using System.Collections.Generic;

    using DRADANOR.LibDomain.Entities;
    using DRADANOR.LibDomain.Extensions;

    public static class ILogEntExtensions
    {
        /// <summary>
        /// dat and tip are always written; met, msg, arq, det and env appear only when they are not
        /// null, escaped for the format.
        /// </summary>
        public static string GetLogArq(this ILogEnt model, ILogEntFormat format)
        {
            // The atr branch puts every field in attributes of one empty log element, and the
            // default branch, used for xml and any other value, writes each field as a child
            // element. In both, a null part adds nothing to the string. The JSON branch ends each
            // entry with "},", so consecutive entries form a comma-separated run rather than a
            // complete array.
            var txt = format switch
            {
                ILogEntFormat.atr => "<log dat=\"" + model.dat + "\" " +
                        "tip=\"" + model.tip + "\" " +
                        (model.met != null ? "met=\"" + model.met.EncodeXml() + "\" " : null) +
                        (model.msg != null ? "msg=\"" + model.msg.EncodeXml() + "\" " : null) +
                        (model.arq != null ? "arq=\"" + model.arq.EncodeXml() + "\" " : null) +
                        (model.det != null ? "det=\"" + model.det.EncodeXml() + "\" " : null) +
                        (model.env != null ? "env=\"" + model.env.EncodeXml() + "\" " : null) + "/>\r\n\r\n",

                ILogEntFormat.json => "{" +
                        "\"dat\":\"" + model.dat + "\"," +
                        "\"tip\":\"" + model.tip + "\"" +
                        (model.met != null ? ",\"met\":" + model.met.GetJson() : string.Empty) +
                        (model.msg != null ? ",\"msg\":" + model.msg.GetJson() : string.Empty) +
                        (model.arq != null ? ",\"arq\":" + model.arq.GetJson() : string.Empty) +
                        (model.det != null ? ",\"det\":" + model.det.GetJson() : string.Empty) +
                        (model.env != null ? ",\"env\":" + model.env.GetJson() : string.Empty) + "},\r\n\r\n",

                _ => "<log>\r\n" +
                        "<dat>" + model.dat + "</dat>\r\n" +
                        "<tip>" + model.tip + "</tip>\r\n" +
                        (model.met != null ? "<met>" + model.met.EncodeXml() + "</met>\r\n" : null) +
                        (model.msg != null ? "<msg>" + model.msg.EncodeXml() + "</msg>\r\n" : null) +
                        (model.arq != null ? "<arq>" + model.arq.EncodeXml() + "</arq>\r\n" : null) +
                        (model.det != null ? "<det>" + model.det.EncodeXml() + "</det>\r\n" : null) +
                        (model.env != null ? "<env>" + model.env.EncodeXml() + "</env>\r\n" : null) + "</log>\r\n\r\n",
            };

            return txt;
        }

        public static string GetLogCon(this ILogEnt model)
        {
            // Unlike GetLogArq, met, msg, arq and det always get a labelled line, which is left
            // empty when the value is null; only env is dropped. Values are not escaped.
            return "[ " + model.dat + " ]\r\n" +
                "tip: " + model.tip + " / " +
                "met: " + model.met + "\r\n" +
                "msg: " + model.msg + "\r\n" +
                "arq: " + model.arq + "\r\n" +
                "det: " + model.det + "\r\n" +
                (model.env != null ? "env: " + model.env + "\r\n" : string.Empty);
        }

        public static string GetLogMem(this ILogEnt model)
        {
            // Builds the same text as GetLogCon, character for character.
            return "[ " + model.dat + " ]\r\n" +
                "tip: " + model.tip + " / " +
                "met: " + model.met + "\r\n" +
                "msg: " + model.msg + "\r\n" +
                "arq: " + model.arq + "\r\n" +
                "det: " + model.det + "\r\n" +
                (model.env != null ? "env: " + model.env + "\r\n" : string.Empty);
        }

        public static List<LogEnt> GetLogList(this string content, ILogEntFormat format)
        {
            switch (format)
            {
                case ILogEntFormat.json:
                    // Content that fails NotEmpty returns null rather than an empty list, so
                    // callers must handle null.
                    return content.NotEmpty() ? content.GetObjectFromJson<List<LogEnt>>() : null;
                case ILogEntFormat.xml:
                case ILogEntFormat.atr:
                default:
                    // xml, atr and unknown formats all deserialize into LogDocEnt; when the
                    // content is empty, the null model passes through ?. and null is returned.
                    var model = content.NotEmpty() ? content.GetObjectFromXml<LogDocEnt>() : null;
                    return model?.Log;
            }
        }

        public static string GetLogList(this List<LogEnt> logList, ILogEntFormat format)
        {
            switch (format)
            {
                case ILogEntFormat.json:
                    return logList.GetJson();
                case ILogEntFormat.xml:
                case ILogEntFormat.atr:
                default:
                    // Wrapping the list in LogDocEnt gives the serializer a single root whose Log
                    // property carries the entries, which is the shape the string overload reads
                    // back.
                    var doc = new LogDocEnt
                    {
                        Log = logList,
                    };

                    return doc.GetXml();
            }
        }
    }
}
