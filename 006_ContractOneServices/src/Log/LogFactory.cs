/*
 * Wraps log4net loggers behind the services' ILog interface. Both GetLog overloads fetch a log4net
 * logger, by name or by type, and return a new forwarding wrapper on each call. Every ILog method
 * passes its message, exception or format arguments unchanged to the log4net method of the same
 * level, so the levels and output depend on log4net's configuration.
 */
using System;

namespace ContractOne.Services.Log;
/// <summary>
/// Hands out the services' ILog over log4net, named by the caller (a name or a type).
/// </summary>
public static class LogFactory
{
    public static ILog GetLog(string name) => new Log4NetLog(log4net.LogManager.GetLogger(name));

    /// <summary>
    /// A logger taken by type is named after the type's full name, so its messages are grouped
    /// under that class.
    /// </summary>
    public static ILog GetLog<T>() => new Log4NetLog(log4net.LogManager.GetLogger(typeof(T)));

    private sealed class Log4NetLog : ILog
    {
        private readonly log4net.ILog _log;

        public Log4NetLog(log4net.ILog log) => _log = log;

        public void Debug(string message) => _log.Debug(message);
        public void Info(string message) => _log.Info(message);
        public void Warn(string message) => _log.Warn(message);
        public void Error(string message) => _log.Error(message);
        public void Fatal(string message) => _log.Fatal(message);
        public void Debug(string message, Exception t) => _log.Debug(message, t);
        public void Info(string message, Exception t) => _log.Info(message, t);
        public void Warn(string message, Exception t) => _log.Warn(message, t);
        public void Error(string message, Exception t) => _log.Error(message, t);
        public void Fatal(string message, Exception t) => _log.Fatal(message, t);
        public void DebugFormat(string format, params object[] args) => _log.DebugFormat(format, args);
        public void InfoFormat(string format, params object[] args) => _log.InfoFormat(format, args);
        public void WarnFormat(string format, params object[] args) => _log.WarnFormat(format, args);
        public void ErrorFormat(string format, params object[] args) => _log.ErrorFormat(format, args);
        public void FatalFormat(string format, params object[] args) => _log.FatalFormat(format, args);
    }
}
