using System;

namespace Obberel.DI
{
    /// <summary>
    /// A message of a validation or process, kept in a TableAdapter's LogCollection or shown to
    /// the user.
    /// </summary>
    public class Log
    {
        public Log()
        {
            Date = DateTime.Now;
        }

        public Log(string message, Exception exception = null) : this()
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; set; }
        public Exception Exception { get; set; }
        public DateTime Date { get; set; }

        public override string ToString() => Message;
    }
}
