using System;
using System.Collections.Generic;
using System.IO;
using DRADANOR.LibDomain.Entities;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Loggers
{
    /// <summary>
    /// Which levels are logged and where to comes from the settings "logger:*" (LoggerType), read
    /// once. Arq appends the xml form to logs/yyyyMMdd.log, Con writes the console form to stdout,
    /// Err writes error entries to stderr instead, Mem keeps the last entries in memory. Never
    /// throws.
    /// </summary>
    public static class Logger
    {
        private const int MemMax = 1000;

        private static readonly object _lock = new object();
        private static readonly List<string> _mem = new List<string>();
        private static readonly LoggerType _type = GetLoggerType();

        private static LoggerType GetLoggerType()
        {
            var type = LoggerType.None;
            try
            {
                foreach (var value in EnumExtensions.GetValues<LoggerType>())
                {
                    if (BooleanUtil.IsTrue(ConfigUtil.GetConfigValueDef(value))) type |= value;
                }
            }
            catch (Exception)
            {
                type = LoggerType.Erro | LoggerType.Info | LoggerType.Con;
            }

            return type;
        }

        private static bool IsOn(LoggerType type) => (_type & type) == type;

        /// <summary>
        /// The entries Mem has kept, oldest first.
        /// </summary>
        public static string[] GetMemory()
        {
            lock (_lock) return _mem.ToArray();
        }

        public static void Alert(string message, Exception ex = null) => Log(LoggerType.Alert, message, ex);

        public static void Debug(string message, Exception ex = null) => Log(LoggerType.Debug, message, ex);

        public static void Erro(string message, Exception ex = null) => Log(LoggerType.Erro, message, ex);

        public static void Info(string message) => Log(LoggerType.Info, message, null);

        public static void LogTipo(LoggerType type, string message) => Log(type, message, null);

        private static void Log(LoggerType type, string message, Exception ex)
        {
            if (!IsOn(type)) return;

            try
            {
                var log = new LogEnt
                {
                    dat = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    tip = type.ToString().ToLower(),
                    met = ex?.TargetSite?.Name,
                    msg = message,
                    det = ex?.GetMessageDetailStr(),
                };

                lock (_lock)
                {
                    if (IsOn(LoggerType.Arq))
                    {
                        var fileName = PathUtil.GetPath(null, "logs", DateTime.Today.ToString("yyyyMMdd") + ".log", true);
                        File.AppendAllText(fileName, log.GetLogArq(ILogEntFormat.xml));
                    }

                    if (type == LoggerType.Erro && IsOn(LoggerType.Err))
                        Console.Error.Write(log.GetLogCon());
                    else if (IsOn(LoggerType.Con))
                        Console.Out.Write(log.GetLogCon());

                    if (IsOn(LoggerType.Mem))
                    {
                        _mem.Add(log.GetLogMem());
                        if (_mem.Count > MemMax) _mem.RemoveAt(0);
                    }
                }
            }
            catch (Exception)
            {
                // a log that cannot be written is lost; the caller goes on
            }
        }
    }
}
