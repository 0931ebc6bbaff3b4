// Part of the stand-in for the unavailable MCore framework: the logger facade.
using System;
using log4net;

namespace MCore.GuiElements.Util
{
    /// <summary>Logger of one class.</summary>
    public interface IGuiLog
    {
        /// <summary>Logs a debug message.</summary>
        void Debug(object message);

        /// <summary>Logs an information message.</summary>
        void Info(object message);

        /// <summary>Logs a warning.</summary>
        void Warn(object message);

        /// <summary>Logs an error.</summary>
        void Error(object message);

        /// <summary>Logs an error with its exception.</summary>
        void Error(object message, Exception exception);
    }

    /// <summary>
    /// Creates <see cref="IGuiLog"/> loggers that write through log4net (configured by the
    /// application). The program shows its own notifications after logging, so the logger
    /// does not notify the user itself.
    /// </summary>
    public static class GuiLog
    {
        /// <summary>The logger of <paramref name="type"/>.</summary>
        public static IGuiLog GetLogger(Type type)
        {
            return new Logger(LogManager.GetLogger(type));
        }

        private sealed class Logger : IGuiLog
        {
            private readonly ILog _log;

            public Logger(ILog log)
            {
                _log = log;
            }

            public void Debug(object message) => _log.Debug(message);

            public void Info(object message) => _log.Info(message);

            public void Warn(object message) => _log.Warn(message);

            public void Error(object message) => _log.Error(message);

            public void Error(object message, Exception exception) => _log.Error(message, exception);
        }
    }
}
