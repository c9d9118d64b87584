/*
 * Each Prism Log call becomes a log4net call on a logger in a repository named after the full log
 * file path. The constructor creates the folder, finds or builds that repository, and then
 * restores the threshold from the category file. SetLoggingCategory changes the threshold at once
 * and rewrites the file, so the next run starts with the same setting.
 */
using System;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository;
using Microsoft.Practices.Prism.Logging;

namespace Garlavia.Melmedor.Infrastructure
{
    /// <summary>
    /// The application logger: writes Prism log entries through log4net to a rolling file, set up
    /// in code. The category threshold (Exception: exceptions only; Debug: everything) is kept in
    /// a small file beside the log, so it holds across runs.
    /// </summary>
    public class Log4NetLogger : ILoggerFacade, IApplicationLogger
    {
        private readonly ILoggerRepository _repository;
        private readonly ILog _log;
        private Category _category;

        public Log4NetLogger(string logFolder, string logFileName)
        {
            LogFilePath = logFolder;
            LogFileName = logFileName;
            ConfigurationFile = Path.Combine(logFolder, Path.GetFileNameWithoutExtension(logFileName) + ".category");

            Directory.CreateDirectory(logFolder);

            var logFile = Path.Combine(logFolder, logFileName);
            // Looking the repository up by the log path means a second logger for the same file
            // reuses the one already set up.
            _repository = LogManager.GetAllRepositories().FirstOrDefault(r => r.Name == logFile) ?? LogManager.CreateRepository(logFile);
            // Only a repository that is still unconfigured gets the appender, so a reused one does
            // not get a second appender on the same file.
            if (!_repository.Configured)
            {
                var layout = new PatternLayout("%date [%thread] %-5level %message%newline");
                layout.ActivateOptions();
                // MinimalLock opens the file only while it writes each entry. At 5MB the file
                // rolls over, and at most five old files are kept.
                var appender = new RollingFileAppender
                {
                    File = logFile,
                    AppendToFile = true,
                    RollingStyle = RollingFileAppender.RollingMode.Size,
                    MaximumFileSize = "5MB",
                    MaxSizeRollBackups = 5,
                    StaticLogFileName = true,
                    LockingModel = new FileAppender.MinimalLock(),
                    Layout = layout
                };
                appender.ActivateOptions();
                BasicConfigurator.Configure(_repository, appender);
            }
            _log = LogManager.GetLogger(_repository.Name, "FSDataDesktop");

            Category category;
            // A missing file, or text that is not a Category, falls back to Exception, so by
            // default only errors are written.
            if (!File.Exists(ConfigurationFile) || !Enum.TryParse(File.ReadAllText(ConfigurationFile).Trim(), out category))
            {
                category = Category.Exception;
            }
            ApplyCategory(category);
        }

        public string ConfigurationFile { get; private set; }

        public string LogFilePath { get; private set; }

        public string LogFileName { get; private set; }

        public void Log(string message, Category category, Priority priority)
        {
            var text = string.Format("{0} ({1})", message, priority);
            // Category.Debug, and any value not listed, falls to the default branch and is logged
            // at Debug level.
            switch (category)
            {
                case Category.Exception:
                    _log.Error(text);
                    break;
                case Category.Warn:
                    _log.Warn(text);
                    break;
                case Category.Info:
                    _log.Info(text);
                    break;
                default:
                    _log.Debug(text);
                    break;
            }
        }

        public void SetLoggingCategory(Category category)
        {
            ApplyCategory(category);
            // The threshold is applied before the file is written, so this run uses the new
            // category even if the write fails.
            File.WriteAllText(ConfigurationFile, category.ToString());
        }

        public Category GetLoggingCategory()
        {
            return _category;
        }

        private void ApplyCategory(Category category)
        {
            _category = category;
            // Every category other than Exception lets all levels through, so choosing Warn or
            // Info still writes Debug entries.
            _repository.Threshold = category == Category.Exception ? Level.Error : Level.All;
        }
    }
}
