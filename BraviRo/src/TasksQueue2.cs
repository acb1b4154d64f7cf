/*
 * Runs queued actions on a fixed number of background workers that all take from one blocking
 * queue. With one worker, actions run in the order they were enqueued; with more workers, they may
 * run concurrently. Dispose stops intake, and workers end once the queue is drained.
 */
using System;
using System.Collections.Concurrent;

namespace BraviRo
{
    using System.Threading.Tasks;

    public class TasksQueue2 : IDisposable
    {
        private Task lastWorker = null;
        readonly BlockingCollection<Action> _taskQ = new BlockingCollection<Action>();

        public TasksQueue2(int workerCount)
        {
            for (int i = 0; i < workerCount; i++)
            {
                lastWorker = Task.Factory.StartNew(Consume);
            }
        }


        private void CheckObjectInvariant()
        {
        }


        public void Dispose()
        {
            // After this, EnqueueTask throws InvalidOperationException, and IsCompleted turns true
            // once the remaining actions have been taken.
            _taskQ.CompleteAdding();
            if (lastWorker != null && lastWorker.IsCompleted)
            {
                lastWorker.Dispose();
            }
        }

        public void EnqueueTask(Action action)
        {
            _taskQ.Add(action);
        }

        private void Consume()
        {
            while (!_taskQ.IsCompleted)
            {
                // An exception thrown by an action is traced and the worker goes on.
                Action action = _taskQ.Take();
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                }
            }
        }
    }

}
