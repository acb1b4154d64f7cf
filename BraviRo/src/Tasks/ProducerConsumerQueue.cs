/*
 * Runs queued actions on background Tasks in FIFO order: one consumer with the parameterless
 * constructor, or workerCount consumers sharing the same lock and queue. Each consumer takes one
 * action under the lock and invokes it outside the lock, so with several workers actions may run
 * at the same time and finish out of order. A null action stops the consumer that takes it, so
 * stopping every worker takes one null per worker.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BraviRo.Tasks
{
    public class ProducerConsumerQueue
    {
        readonly object _Locker = new object();
        readonly Queue<Action> _ItemQ = new Queue<Action>();
        readonly Task[] _workers;
        readonly Task _Worker;

        public ProducerConsumerQueue()
        {
            _Worker = new Task(Consume);
            _Worker.Start();
        }

        /// <summary>
        /// With a workerCount of zero no consumer exists and enqueued actions never run.
        /// </summary>
        public ProducerConsumerQueue(int workerCount)
        {
            // Create and start a separate Task for each consumer:
            _workers = new Task[workerCount];
            for (int i = 0; i<workerCount; i++)
            {
                (_workers[i] = new Task(Consume)).Start();
            }
        }

        public void EnqueueAction(Action item)
        {
            lock (_Locker)
            {
                _ItemQ.Enqueue(item);
                Monitor.Pulse(_Locker);
            }
        }

        void Consume()
        {
            while (true)
            {
                Action action;
                // The wait sits in a loop because another consumer may empty the queue before a
                // woken one reacquires the lock.
                lock (_Locker)
                {
                    while (_ItemQ.Count == 0) Monitor.Wait(_Locker);
                    action = _ItemQ.Dequeue();
                }
                if (action == null) return;
                // Exceptions are not caught here: one thrown by an action ends this consumer, and
                // its Task holds the exception.
                action.Invoke(); 
            }
        }
    }
}
