using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Ixdalin.Omneo.Helpers
{
	/// <summary>
	/// Producer-Consumer Queue.
	/// </summary>
    public class BlockingQueue<T> : Queue<T>
    {
        /// <summary>
        /// All waiting and pulsing goes through this lock. Only the members redeclared here take
        /// it. They hide the Queue&lt;T&gt; members rather than override them, so calls made
        /// through a Queue&lt;T&gt; reference are not synchronized, and neither are members such as
        /// Count or Peek.
        /// </summary>
        private readonly object m_syncRoot = new object();
        private bool m_open;

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockingQueue&lt;T&gt;"/> class.
        /// </summary>
        public BlockingQueue()
        {
            m_open = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockingQueue&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="collection">The collection.</param>
        public BlockingQueue(IEnumerable<T> collection)
            : base(collection)
        {
            m_open = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockingQueue&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        public BlockingQueue(int capacity)
            : base(capacity)
        {
            m_open = true;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~BlockingQueue()
        {
            // Closing wakes every thread blocked in Dequeue, so none waits forever on an abandoned
            // queue.
            Close();
        }

        /// <summary>
        /// Removes all objects from the BlockingQueue.
        /// </summary>
        public new void Clear()
        {
            lock (m_syncRoot)
            {
                base.Clear();
            }
        }

        /// <summary>
        /// Close the queue and discard the items.
        /// </summary>
        public virtual void Close()
        {
            // Pending items are dropped and all waiters are woken, and each of those waiters then
            // throws "Queue Closed".
            lock (m_syncRoot)
            {
                m_open = false;
                base.Clear();
                Monitor.PulseAll(m_syncRoot);
            }
        }

        /// <summary>
        /// Dequeue the object from the BlockingQueue with infinite time.
        /// </summary>
        /// <returns>Queued object</returns>
        public T Dequeue()
        {
            return Dequeue(-1);
        }

        /// <summary>
        /// Dequeue the object from the BlockingQueue with specified time.
        /// </summary>
        /// <param name="timeout">The timeout.</param>
        /// <returns>Queued object</returns>
        public T Dequeue(TimeSpan timeout)
        {
            // A TimeSpan of -1 millisecond gives an infinite wait.
            return Dequeue((int)timeout.TotalMilliseconds);
        }

        /// <summary>
        /// Dequeue the object from the BlockingQueue with specified time.
        /// </summary>
        /// <param name="timeout">Number of milliseconds to wait</param>
        /// <returns>Queued object</returns>
        public T Dequeue(int timeout)
        {
            lock (m_syncRoot)
            {
                // This is a loop, not a single wait, because another consumer may take the item
                // that caused the pulse. Each wait gets the full timeout again, so the total wait
                // can be longer than the timeout.
                while (m_open && Count == 0)
                {
                    // releases the lock on lockThis and blocks the current thread until it reacquires the lock
                    if (!Monitor.Wait(m_syncRoot, timeout))
                    {
                        throw new InvalidOperationException("Timeout");
                    }
                }

                // Being closed takes precedence over any item still in the queue.
                if (m_open)
                {
                    // We know something is in the queue
                    return base.Dequeue();
                }

                // The queue has been closed
                throw new InvalidOperationException("Queue Closed");
            }
        }

        /// <summary>
        /// Enqueues the specified obj.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public new void Enqueue(T obj)
        {
            lock (m_syncRoot)
            {
                base.Enqueue(obj);
                // Exactly one item was added, so waking a single waiter is enough.
                Monitor.Pulse(m_syncRoot);
            }
        }

        /// <summary>
        /// Check thread-safety if obj contained.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>True if obj contained</returns>
        public new bool Contains(T obj)
        {
            var result = false;
            lock (m_syncRoot)
            {
                result = base.Contains(obj);
            }
            return result;
        }

        /// <summary>
        /// Gets a value indicating whether the queue is closed.
        /// </summary>
        /// <value>
        ///     <c>true</c> if closed; otherwise, <c>false</c>.
        /// </value>
        public bool Closed
        {
            get { return !m_open; }
        }
    }
}
