/*
 * Configures log4net once, in the static constructor, and exposes static debug and info writers.
 * Every line carries the date, process id, thread and level, and goes both to a colored console
 * and to a size-rolled file. The first use of any member triggers the setup, so configuration is
 * done before any message is written.
 */
using System;
using System.Diagnostics;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using log4net.Core;


namespace GARDENIA.Tools
{
    /// <summary>
    /// 日志帮助类
    /// </summary>
    public class LogHelper
    {
        //Log 4 Net
        private const string process_id = "pid";
        private const string LOG_NAME = "GARDENIA_Log";
        private const string LOG_PATTERN = "%date [p: %property{pid}] [t: %thread] %-5level - %message%newline";
        private static readonly ILog log;

        /// <summary>
        /// Runs once, before the first use of LogHelper. The pid is put in GlobalContext before
        /// anything is logged so %property{pid} in the pattern resolves for every later event.
        /// </summary>
        static LogHelper()
        {
            //Bind ProcessId to LogContext
            using (Process proc = Process.GetCurrentProcess())
                log4net.GlobalContext.Properties[process_id] = proc.Id;

            //Config log4net
            Hierarchy hierarchy = (Hierarchy)log4net.LogManager.GetRepository();
            hierarchy.Name = LOG_NAME;
            PatternLayout patternLayout = new PatternLayout();
            patternLayout.ConversionPattern = LOG_PATTERN;
            // ActivateOptions has to come after the properties are set; this single layout object
            // is shared by both appenders.
            patternLayout.ActivateOptions();

            log4net.Appender.ManagedColoredConsoleAppender consoleAppender = new log4net.Appender.ManagedColoredConsoleAppender();
            consoleAppender.Layout = patternLayout;
            consoleAppender.ActivateOptions();
            hierarchy.Root.AddAppender(consoleAppender);

            log4net.Appender.RollingFileAppender fileAppender = new RollingFileAppender();
            fileAppender.AppendToFile = true;
            fileAppender.File = @"Logs\\GARDENIA.log"; //log的基准路径
            fileAppender.Layout = patternLayout;
            // The active file keeps the same name; when it reaches 16MB it is rolled into numbered
            // backups, with at most 8 kept.
            fileAppender.StaticLogFileName = true;
            fileAppender.MaxSizeRollBackups = 8; //按照文件大小分割Log
            fileAppender.MaximumFileSize = "16MB";
            fileAppender.RollingStyle = RollingFileAppender.RollingMode.Size;
            fileAppender.ActivateOptions();
            hierarchy.Root.AddAppender(fileAppender);

            // Debug level lets both Debug and Info messages through; Configured marks the
            // repository as set up in code.
            hierarchy.Root.Level = Level.Debug;
            hierarchy.Configured = true;

            log = LogManager.GetLogger(LOG_NAME);
        }




        /// <summary>
        /// 强制写入文件
        /// </summary>
        public static void FlushBuffers()
        {
            try
            {
                // Waits up to 128 ms for buffered appenders; any error is ignored so flushing does
                // not throw to the caller.
                log4net.LogManager.Flush(128);
            }
            catch (Exception)
            {
            }
        }

        public static void WriteDebug(String message)
        {
            if (log != null) log.Debug(message);
        }

        public static void WriteDebug(String format, params object[] arg)
        {
            if (log != null) log.DebugFormat(format, arg);
        }

        public static void WriteDebug(String message, Exception ex)
        {
            if (log != null) log.Debug(message, ex);
        }

        public static void WriteInfo(String message)
        {
            if (log != null) log.Info(message);
        }

        public static void WriteInfo(String format, params object[] arg)
        {
            if (log != null) log.InfoFormat(format, arg);
        }

        public static void WriteInfo(String message, Exception ex)
        {
            if (log != null) log.Info(message, ex);
        }
    }
}
