/*
 * Logging contract with five severity levels, Debug through Fatal. Each level is offered as a
 * plain message, a message with an exception, and a format string with arguments, giving fifteen
 * members.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ContractOne.Services.Log;
public interface ILog
{
  void Debug(string message);

  void Info(string message);

  void Warn(string message);

  void Error(string message);

  void Fatal(string message);

  void Debug(string message, Exception t);

  void Info(string message, Exception t);

  void Warn(string message, Exception t);

  void Error(string message, Exception t);

  void Fatal(string message, Exception t);

  void DebugFormat(string format, params object[] args);

  void InfoFormat(string format, params object[] args);

  void WarnFormat(string format, params object[] args);

  void ErrorFormat(string format, params object[] args);

  void FatalFormat(string format, params object[] args);
}
