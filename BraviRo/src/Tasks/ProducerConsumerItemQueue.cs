/*
 * Runs one fixed action over queued items on a single background Task, in enqueue order. Producers
 * add items under a lock and pulse the waiting consumer; enqueuing null ends the consumer loop. An
 * exception from the action is written to Trace and the next item is processed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BraviRo.Tasks
{
    public class ProducerConsumerItemQueue<T>
    {
        readonly object _Locker = new object();
        readonly Queue<T> _ItemQ = new Queue<T>();
        readonly Task _Worker;
        readonly Action<T> _Action;

        public ProducerConsumerItemQueue(Action<T> action)
        {
            _Action = action;
            _Worker = new Task(Consume);
            _Worker.Start();

        }

        public void EnqueueItem(T item)
        {
            lock (_Locker)
            {
                _ItemQ.Enqueue(item);
                // Pulse wakes the consumer if it is waiting; if it is busy, it finds the item on
                // its next pass because the count is checked before any wait.
                Monitor.Pulse(_Locker);
            }
        }

        void Consume()
        {
            while (true)
            {
                T item;
                lock (_Locker)
                {
                    while (_ItemQ.Count == 0) Monitor.Wait(_Locker);
                    item = _ItemQ.Dequeue();
                }
                // For a value-type T an item is never null, so this exit cannot be taken; items
                // queued after a null stay unprocessed.
                if (item == null) return;
                try
                {
                    _Action(item);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                }
            }
        }
    }
}
