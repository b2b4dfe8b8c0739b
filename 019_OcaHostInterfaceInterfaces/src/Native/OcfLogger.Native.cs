using System;
using System.Collections.Generic;
using UtilitiesLibrary;

/// <summary>Native logger of one OcfHostInterface; routes log output back into its LogMessage event.</summary>
internal struct OcfLogger
{
    internal IntPtr Model;
}

/// <summary>Model of an OcfLogger block.</summary>
internal sealed class OcfLoggerModel
{
    /// <summary>
    /// Weak, because s_loggers is static. A strong reference would keep every owner alive and its
    /// finalizer from running.
    /// </summary>
    internal WeakReference Owner;
    /// <summary>Not null while the owner's run thread delivers the messages.</summary>
    internal Queue<KeyValuePair<LogLevel, string>> Pending;
}

namespace Oca.HostInterface.Interfaces
{
    internal static unsafe partial class NativeModule
    {
        /// <summary>
        /// Every live logger. Each Log call goes to all of them, so every host interface gets every
        /// message.
        /// </summary>
        private static readonly List<OcfLoggerModel> s_loggers = new List<OcfLoggerModel>();
        /// <summary>
        /// IsLogged passes a level whose value is not above this one.
        /// </summary>
        private static LogLevel s_logLevel = LogLevel.Info;

        internal static OcfLogger* ConstructLogger(OcfLogger* memory, OcfHostInterface owner)
        {
            var model = new OcfLoggerModel { Owner = new WeakReference(owner) };
            lock (s_loggers)
            {
                s_loggers.Add(model);
            }
            return (OcfLogger*)NativeHeap.Attach(memory, model);
        }

        internal static void DeleteLogger(OcfLogger* logger)
        {
            // Queued messages are delivered first, so they still reach the owner before the logger
            // goes away.
            QueueLogMessages(logger, false);
            lock (s_loggers)
            {
                s_loggers.Remove(NativeHeap.Get<OcfLoggerModel>(logger));
            }
            NativeHeap.Delete(logger);
        }

        internal static void SetLogLevel(LogLevel logLevel)
        {
            s_logLevel = logLevel;
        }

        internal static bool IsLogged(LogLevel logLevel)
        {
            return logLevel <= s_logLevel;
        }

        internal static void Log(LogLevel logLevel, string message)
        {
            OcfLoggerModel[] loggers;
            lock (s_loggers)
            {
                // A snapshot, so handlers run without s_loggers locked and other threads can log
                // or add loggers meanwhile.
                loggers = s_loggers.ToArray();
            }
            foreach (OcfLoggerModel logger in loggers)
            {
                lock (logger)
                {
                    // Queued mode: ProcessEvents on the owner's run thread delivers it later.
                    if (logger.Pending != null)
                    {
                        logger.Pending.Enqueue(new KeyValuePair<LogLevel, string>(logLevel, message));
                        continue;
                    }
                }
                // Direct mode: delivered on the logging thread, outside the logger's lock.
                Deliver(logger, logLevel, message);
            }
        }

        /// <summary>Switches between queued delivery (by ProcessEvents) and direct delivery; leaving queued mode delivers what is left.</summary>
        internal static void QueueLogMessages(OcfLogger* logger, bool queue)
        {
            OcfLoggerModel model = NativeHeap.Get<OcfLoggerModel>(logger);
            if (model == null)
            {
                return;
            }
            Queue<KeyValuePair<LogLevel, string>> left;
            lock (model)
            {
                left = model.Pending;
                // Turning queueing on keeps an existing queue. Turning it off detaches the queue,
                // so new messages go out directly while the old ones are delivered below.
                model.Pending = queue ? (left ?? new Queue<KeyValuePair<LogLevel, string>>()) : null;
            }
            if (!queue && left != null)
            {
                foreach (KeyValuePair<LogLevel, string> entry in left)
                {
                    Deliver(model, entry.Key, entry.Value);
                }
            }
        }

        internal static void ProcessEvents(OcfLogger* logger)
        {
            OcfLoggerModel model = NativeHeap.Get<OcfLoggerModel>(logger);
            if (model == null)
            {
                return;
            }
            while (true)
            {
                KeyValuePair<LogLevel, string> entry;
                // One entry per lock, so the handler runs unlocked and Log can keep adding.
                lock (model)
                {
                    if (model.Pending == null || model.Pending.Count == 0)
                    {
                        return;
                    }
                    entry = model.Pending.Dequeue();
                }
                Deliver(model, entry.Key, entry.Value);
            }
        }

        private static void Deliver(OcfLoggerModel logger, LogLevel logLevel, string message)
        {
            // Once the owner has been collected, the message is dropped.
            var owner = logger.Owner.Target as OcfHostInterface;
            if (owner != null)
            {
                owner.RaiseLogMessage(logLevel, message);
            }
        }
    }
}
