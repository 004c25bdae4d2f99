/*
 * Runs external programs and shell command lines, and gathers the lines they write to standard
 * output and standard error into one string. GetCommandLines joins several commands, and
 * GetCommandLine picks cmd.exe or bash from SystemInfoExtensions.GetSystemType. The Windows and
 * Linux helpers build the shell arguments and hand them to GetExecute. GetExecute starts the
 * process with both streams redirected and adds each non-blank line to a list shared with the
 * stream handlers. It puts "starting" before these lines and "finish" after them, sends the joined
 * text to Logger.Debug and returns it. GetProcess separately reports whether a process with a
 * given name is running.
 */
using DRADANOR.LibDomain.Informations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using DRADANOR.LibDomain.Loggers;

namespace DRADANOR.LibDomain.Utils
{
    public static class ProcessUtil
    /******************************************************************/
    {
        #region ================= ProcessUtil-1 ( GetExecute )
        /// <summary>
        /// timeProgram is in milliseconds. When it is above zero, the method waits at most that
        /// long and isWaitForExit is ignored; otherwise it waits only when isWaitForExit is true.
        /// For a program printing "a" then "b", with a full wait and the default separator, the
        /// result is "starting / a / b / finish".
        /// </summary>
        public static string GetExecute(string pathProgram, string argsProgram = null, string sepaProgram = " / ", bool isWaitForExit = true, int timeProgram = 0, string workProgram = null)
        /******************************************************/
        {
            var loggers = new List<string>();
            // UseShellExecute must be false for the streams to be redirected. An empty
            // WorkingDirectory makes the child start in the current directory.
            using (var process = new Process() { StartInfo = new ProcessStartInfo() { FileName = pathProgram, Arguments = argsProgram, CreateNoWindow = true, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = workProgram ?? "" } })
            {
                // These handlers run on other threads, which is why SetLogger locks the list. A
                // null Data marks the end of a stream and is dropped.
                process.OutputDataReceived += (sender, data) => SetLogger(loggers, data.Data);
                process.ErrorDataReceived += (sender, data) => SetLogger(loggers, data.Data);
                SetLogger(loggers, "starting");
                process.Start();
                // Reading both streams asynchronously keeps the child from blocking on a full
                // pipe. This is only allowed after Start.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                if (timeProgram > 0) process.WaitForExit(timeProgram);
                else if (isWaitForExit) process.WaitForExit();
                SetLogger(loggers, "finish");
            }
            string retProgram;
            // Handlers may still be adding lines, so the join takes the same lock.
            lock (loggers) retProgram = String.Join(sepaProgram, loggers);
            Logger.Debug(retProgram);
            return retProgram;
        }
        #endregion
        #region ================= ProcessUtil-2 ( Private )
        /// <summary>
        /// Drops null and whitespace-only lines, adds the others under a lock and echoes each one
        /// to the console.
        /// </summary>
        private static void SetLogger(this List<string> loggers, string logger)
        /******************************************************/
        {
            if (String.IsNullOrWhiteSpace(logger)) return;
            lock (loggers) loggers.Add(logger);
            Console.WriteLine(logger);
        }
        #endregion
        #region ================= ProcessUtil-3 ( GetProcess )
        /// <summary>
        /// True when at least one running process has this name.
        /// </summary>
        public static bool GetProcess(this string nameProcess)
        /******************************************************/
        {
            var processesByName = Process.GetProcessesByName(nameProcess);
            return processesByName?.Length > 0;
        }
        #endregion
        #region ================= ProcessUtil-4 ( GetCommandLine )
        public static string GetCommandLines(this string[] commandLines, string commandType = "c", int commandTime = 0, string commandSepa = " / ", string commandWork = null)
        /******************************************************/
        {
            // Chains the commands with && so later ones run only if earlier ones succeed; the
            // Linux branch quotes the chain once. For {"a","b"} this gives "a && b".
            // An empty array yields an empty string.
            var commands = String.Join(" && ", commandLines);
            return commands.GetCommandLine(commandType, commandTime, commandSepa, commandWork);
        }
        /// <summary>
        /// Returns null and runs nothing on any system type other than Windows or Linux.
        /// </summary>
        public static string GetCommandLine(this string commandLine, string commandType = "c", int commandTime = 0, string commandSepa = " / ", string commandWork = null)
        /******************************************************/
        {
            switch (SystemInfoExtensions.GetSystemType())
            {
                case SystemType.Windows:
                    return commandLine.GetCommandLineWindows(commandType, commandTime, commandSepa, commandWork);
                case SystemType.Linux:
                    return commandLine.GetCommandLineLinux(commandType, commandTime, commandSepa, commandWork);
                default:
                    return null;
            }
        }
        private static string GetCommandLineWindows(this string commandLine, string commandType = "c", int commandTime = 0, string commandSepa = " / ", string commandWork = null)
        /******************************************************/
        {
            // With the defaults, "dir" becomes cmd.exe "/c dir".
            return GetExecute("cmd.exe", "/" + commandType + " " + commandLine, commandSepa, true, commandTime, commandWork);
        }

        
        private static string GetCommandLineLinux(this string commandLine, string commandType = "c", int commandTime = 0, string commandSepa = " / ", string commandWork = null)
        /******************************************************/
        {
            // The command is wrapped in double quotes after "-c", with its own quotes and the
            // backslashes before them escaped, so bash gets it whole as one argument.
            var argument = Regex.Replace(Regex.Replace(commandLine, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1");
            // For say "hi" the arguments become -c "say \"hi\"". A trailing a\ becomes a\\, so the
            // last backslash cannot escape the closing quote.
            return GetExecute("/bin/bash", "-" + commandType + " \"" + argument + "\"", commandSepa, true, commandTime, commandWork);
        }
        #endregion
    }
}
