using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Ixdalin.Omneo.Helpers
{
    /// <summary>
    /// Thread pool with a limited number of worker threads.
    /// </summary>
    public class ManagedThreadPool: BaseClass
    {
        #region Constants

        /// <summary>
        /// THREADJOINTIMEOUT
        /// </summary>
        private const int THREADJOINTIMEOUT = 500;

        #endregion // Constants

        #region Member Variables

        /// <summary>
        /// 500 ms by default. Zero means joining with no time limit.
        /// </summary>
        private readonly int m_joinTimeout = THREADJOINTIMEOUT;
        private readonly List<Thread> m_workerThreads;
        private readonly BlockingQueue<MethodMessage> m_waitingQ = new BlockingQueue<MethodMessage>();
        private readonly object m_locker = new object();
        private bool m_bClosed;
        private bool m_bPreparingForClose;
        /// <summary>
        /// Holds one slot per running worker. The dispatcher takes a slot before dequeuing and the
        /// worker gives it back when done, so at most maxThreads methods run at once.
        /// </summary>
        private readonly Semaphore m_methodsSemaphore;
        private Thread m_runThread;

        #endregion // Member Variables

        /// <summary>
        /// Create a new ManagedThreadPool
        /// </summary>
        /// <param name="maxThreads">Maximum number of threads to handle the work</param>
        public ManagedThreadPool(int maxThreads)
        {
            m_workerThreads = new List<Thread>();

            // maxThreads must be at least 1, or the Semaphore constructor throws.
            m_methodsSemaphore = new Semaphore(maxThreads, maxThreads);

            // The dispatcher is a foreground thread, so the process stays alive until Terminate or
            // Dispose stops it.
            m_runThread = new Thread(RunMethods)
                {
                    Name = string.Format(CultureInfo.InvariantCulture, "ManagedThreadPool, count {0}", maxThreads)
                };

            m_runThread.Start();
        }

        /// <summary>
        /// Create a new ManagedThreadPool with specified join timeout
        /// </summary>
        /// <param name="maxThreads">Maximum number of threads to handle the work</param>
        /// <param name="joinTimeout">Thread join timeout in milliseconds</param>
        public ManagedThreadPool(int maxThreads, int joinTimeout)
        {
            m_workerThreads = new List<Thread>();

            m_methodsSemaphore = new Semaphore(maxThreads, maxThreads);

            m_joinTimeout = joinTimeout;

            m_runThread = new Thread(RunMethods)
                {
                    Name = string.Format(CultureInfo.InvariantCulture, "ManagedThreadPool, count {0}", maxThreads)
                };

            m_runThread.Start();
        }

        #region MethodToInvoke delegate

        /// <summary>
        /// Thread pool method invoker delegate
        /// </summary>
        /// <param name="args">Argument list</param>
        public delegate void MethodToInvoke(object[] args);

        #endregion

        #region MethodMessage class

        /// <summary>
        /// Class utilized internal processing of the pool
        /// </summary>
        private sealed class MethodMessage
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ManagedThreadPool.MethodMessage"/> class.
            /// </summary>
            /// <param name="method">The method.</param>
            /// <param name="args">The args.</param>
            public MethodMessage(MethodToInvoke method, object[] args)
            {
                Method = method;
                Arguments = args;
            }

            /// <summary>
            /// Gets the method.
            /// </summary>
            /// <value>The method.</value>
            public MethodToInvoke Method { get; }

            /// <summary>
            /// Gets the arguments.
            /// </summary>
            /// <value>The arguments.</value>
            public object[] Arguments { get; }

            /// <summary>
            /// Gets or sets the running thread.
            /// </summary>
            /// <value>The running thread.</value>
            public Thread RunningThread { get; set; }
        }

        #endregion // MethodMessage class

        /// <summary>
        /// Force everything terminate
        /// </summary>
        public void Terminate()
        {
            // Unless a close is already being prepared, waits in 100 ms steps until every worker
            // has removed itself from the list. This blocks for as long as any started method is
            // still running.
            if (!m_bPreparingForClose)
            {
                while (!CanTerminate())
                {
                    Thread.Sleep(100);
                }
            }

            if (!m_bClosed)
            {
                m_bClosed = true;

                // turn off blocking queue, and shutdown consuming thread.
                m_waitingQ.Close();

                // Closing the queue makes a Dequeue blocked in the dispatcher throw, so the
                // dispatcher can leave its loop. If it has not finished within the join timeout,
                // it is aborted.
                if (m_runThread != null)
                {
                    if (m_joinTimeout != 0)
                    {
                        if (!m_runThread.Join(m_joinTimeout))
                        {
                            m_runThread.Abort();
                        }
                    }
                    else
                    {
                        m_runThread.Join();
                    }

                    m_runThread = null;
                }

                lock (m_locker)
                {
                    // Close or terminate all worker threads
                    for (var i = 0; i < m_workerThreads.Count; i++)
                    {
                        if (null != m_workerThreads[i])
                        {
                            if (m_joinTimeout != 0)
                            {
                                // Workers are only waited for, never aborted. A worker still
                                // running after the timeout is dropped from the list and keeps
                                // running.
                                m_workerThreads[i].Join(m_joinTimeout);
                            }
                            else
                            {
                                m_workerThreads[i].Join();
                            }
                            m_workerThreads[i] = null;
                        }
                    }

                    m_workerThreads.Clear();
                }
            }
        }

        /// <summary>
        /// Execute the given method though threading queue
        /// </summary>
        /// <param name="method">Method to run</param>
        /// <param name="args">Method arguments to use</param>
        public void Execute(MethodToInvoke method, params object[] args)
        {
            // Work submitted after Terminate has begun is dropped without notice.
            if (!m_bClosed && !m_bPreparingForClose)
            {
                m_waitingQ.Enqueue(new MethodMessage(method, args));
            }
        }

        /// <summary>
        /// Can the threads terminate yet?
        /// </summary>
        /// <returns></returns>
        private bool CanTerminate()
        {
            var result = false;

            // Setting the flag under the lock stops later Execute calls and the dispatcher from
            // starting new work.
            lock (m_locker)
            {
                // We need to stop new messages from being queued and
                // wait until the last worker thread queue up
                m_bPreparingForClose = true;
                result = (m_workerThreads.Count == 0);
            }

            return result;
        }

        /// <summary>
        /// The RunMethods.
        /// </summary>
        private void RunMethods()
        {
            while (!m_bClosed)
            {
                // Blocks while maxThreads workers are busy.
                m_methodsSemaphore.WaitOne();

                // DO work, get some
                MethodMessage mm = null;
                try
                {
                    // This is a consumer.   It blocks until it has something to consume.
                    mm = m_waitingQ.Dequeue();
                }
                catch (InvalidOperationException)
                {
                    mm = null;
                }

                if (mm != null && !m_bClosed && !m_bPreparingForClose)
                {
                    var run = new Thread(ExecuteThread)
                        {
                            Name = "ManagedThreadPoolThread"
                        };

                    // The worker keeps a reference to its own Thread so it can remove itself from
                    // m_workerThreads when done. It is added to the list before Start, so
                    // Terminate cannot see an empty list while this worker is about to run.
                    mm.RunningThread = run;

                    // separate this because we don't need to hold the lock for the dequeue.
                    // also make the ThreadPool responsive quickly
                    lock (m_locker)
                    {
                        // m_workerThreads know when Thread ends
                        m_workerThreads.Add(run);
                    }

                    // Create a thread to execute the task, and then
                    // continue to loop.
                    run.Start(mm);
                }
                else
                {
                    // No worker was started, so give the slot back.
                    m_methodsSemaphore.Release();
                }
            }
        }

        /// <summary>
        /// Execute the given method, handles the exception.
        /// </summary>
        /// <param name="argument">The argument.</param>
        private void ExecuteThread(object argument)
        {
            // if user task is long-running, let's try to stop when we close.
            if (!m_bClosed)
            {
                // The argument is always the MethodMessage passed in by RunMethods.
                var mm = argument as MethodMessage;
                // perform the operation.
                try
                {
                    mm.Method(mm.Arguments);
                }
                catch (Exception)
                {
                    // An exception from the method must not end the worker thread.
                }

                // Once the closed flag is set, Terminate owns the list and clears it itself.
                if (!m_bClosed)
                {
                    lock (m_locker)
                    {
                        // no need to join if we reached here, the rest of the thread is GC-ish work.
                        m_workerThreads.Remove(mm.RunningThread);
                    }
                }
            }

            // The slot is given back whether or not the pool closed before or during the call.
            // ObjectDisposedException arises when Dispose has already closed the semaphore.
            try
            {
                // Allow another worker thread to process
                m_methodsSemaphore.Release();
            }
            catch (ObjectDisposedException)
            {
                // This is fugly but happens if we close the object from another thread
                // There is some code where it cannot wait until all threads terminate etc
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose here all manages and unmanaged resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> an explicit call to <see cref="IDisposable.Dispose()"/> was made;
        /// <c>false</c> indicates the call was from the finalizer
        /// </param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        // Terminate runs before the semaphore is closed so that finishing workers
                        // can still release it. A release that comes later hits the catch in
                        // ExecuteThread.
                        Terminate();

                        m_methodsSemaphore?.Close();
                    }
                }
            }
            finally
            {
                // Called in finally so the instance is marked disposed even if Terminate throws.
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
