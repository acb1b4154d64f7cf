/*
 * Collects log entries, newest first, in one static list that every LogVM exposes through Logs;
 * AddLog stamps missing times and queues the insertion.
 */
using System;

namespace BraviRo
{
    /// <summary>
    /// Shared Log object
    /// </summary>
    public class LogVM
    {
        public LogVM() {
        }

        public System.Collections.ObjectModel.ObservableCollection<LogModel> Logs
        {
            get { return GlobalLogs; }
        }

        #region Methods

        public void AddMessage(LogModel log)
        {
            AddLog(log);
        }

        public static void AddLog(LogModel log)
        {
            // DateTime.MinValue marks an unset time, which is replaced by the time the log was
            // added.
            if (log.Time == DateTime.MinValue)
                log.Time = DateTime.Now;

            queue.EnqueueTask(() => {
                lock (GlobalLogs) {
                    // Index 0 puts the newest entry first; the lock guards the shared list.
                    GlobalLogs.Insert(0, log);
                }
            });
        }
        /// <summary>
        /// A static parameter since log won't be changable by a class
        /// </summary>
        public static readonly ObservableCollectionEx<LogModel> GlobalLogs = new ObservableCollectionEx<LogModel>();
        private static TasksQueue2 queue = new TasksQueue2(1);

        #endregion
    }
}
