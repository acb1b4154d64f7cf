using System;

namespace BraviRo
{
    /// <summary>
    /// Static logging entry points. Every entry is built as a LogModel and handed to LogAction;
    /// errors go to ErrorAction as well. The application installs both hooks.
    /// </summary>
    public static class LogUtils
    {
        public static Action<LogModel> LogAction;
        public static Action<LogModel> ErrorAction;

        public static void Log(string message, string source, LogModelTypes logType)
        {
            Write(new LogModel { Message = message, Category = source, LogType = logType });
        }

        public static void Trace(string message)
        {
            Log(message, "Trace", LogModelTypes.Default);
        }

        public static void Warning(string message)
        {
            Log(message, "Warning", LogModelTypes.Default);
        }

        public static void Error(string message)
        {
            Error(message, null);
        }

        public static void Error(string message, Exception ex)
        {
            var log = new LogModel { Message = message, Category = "Error", Exception = ex };
            Write(log);
            if (ErrorAction != null)
                ErrorAction(log);
        }

        /// <summary>
        /// Logs the error and shows it to the user through UserNotification.
        /// </summary>
        public static void ErrorWithUserNotification(string message, Exception ex)
        {
            Write(new LogModel { Message = message, Category = "Error", Exception = ex });
            UserNotification.ShowError(new UserNotificationArgs { MessageText = message + " " + ex.Message });
        }

        private static void Write(LogModel log)
        {
            log.Time = DateTime.Now;
            if (LogAction != null)
                LogAction(log);
        }
    }
}
