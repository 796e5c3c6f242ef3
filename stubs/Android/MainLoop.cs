// Stand-in for Android's main thread and its looper: one thread runs the posted work in order, with a
// SynchronizationContext so that the app's awaits come back to it.
using System;
using System.Collections.Concurrent;
using System.Diagnostics.Tracing;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace AndroidStandIn
{
    internal sealed class MainLoop : SynchronizationContext
    {
        private static readonly object CurrentLock = new object();
        private static MainLoop _current;

        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Thread _thread;
        private int _pending;
        private long _lastWorkEnded = Environment.TickCount64;

        private MainLoop()
        {
            HttpRequests.Listen();
            _thread = new Thread(Run) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        /// <summary>
        /// The running main loop, started on first use.
        /// </summary>
        public static MainLoop Current
        {
            get
            {
                lock (CurrentLock)
                    return _current ??= new MainLoop();
            }
        }

        public bool IsMainThread => Thread.CurrentThread == _thread;

        /// <summary>
        /// The exception that escaped work on the main thread; on a device it would have ended the app.
        /// </summary>
        public Exception Crash { get; private set; }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_queue)
            {
                // Once stopped, the app is gone, and so is what its timers still post.
                if (_queue.IsAddingCompleted)
                    return;
                Interlocked.Increment(ref _pending);
                _queue.Add(() => d(state));
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            Invoke(() => d(state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>
        /// Runs the action on the main thread and waits for it; its exception is thrown here.
        /// </summary>
        public void Invoke(Action action)
        {
            if (IsMainThread)
            {
                action();
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(_ =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                }, null);
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Throw(error);
        }

        public T Invoke<T>(Func<T> func)
        {
            T result = default;
            Invoke(() => { result = func(); });
            return result;
        }

        /// <summary>
        /// Waits until nothing has run on the main thread for 200 ms, no HTTP request is in flight and no
        /// background work (Task.Run) waits for a thread.
        /// </summary>
        public void WaitUntilSettled()
        {
            while (true)
            {
                var lastActivity = Math.Max(Interlocked.Read(ref _lastWorkEnded), HttpRequests.LastEnded);
                if (Volatile.Read(ref _pending) == 0 && HttpRequests.InFlight == 0 && ThreadPool.PendingWorkItemCount == 0
                    && Environment.TickCount64 - lastActivity >= 200)
                    return;
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Ends the loop; the next use of Current starts a new one.
        /// </summary>
        public void Stop()
        {
            lock (CurrentLock)
            {
                if (_current == this)
                    _current = null;
            }
            lock (_queue)
                _queue.CompleteAdding();
        }

        private void Run()
        {
            SetSynchronizationContext(this);
            foreach (var work in _queue.GetConsumingEnumerable())
            {
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    Crash ??= e;
                }
                finally
                {
                    Interlocked.Exchange(ref _lastWorkEnded, Environment.TickCount64);
                    Interlocked.Decrement(ref _pending);
                }
            }
        }
    }

    /// <summary>
    /// Counts the HTTP requests in flight, from HttpClient's own events: RequestStart is raised on the
    /// caller's thread before its first await (the Start of HttpHandlerDiagnosticListener may come later,
    /// from another thread), RequestStop once the response has been read or the request has failed.
    /// </summary>
    internal sealed class HttpRequests : EventListener
    {
        private static int _inFlight;
        private static long _lastEnded;

        private static int _listening;

        /// <summary>
        /// Starts counting, once per process.
        /// </summary>
        public static void Listen()
        {
            if (Interlocked.Exchange(ref _listening, 1) == 0)
                new HttpRequests();
        }

        public static int InFlight => Volatile.Read(ref _inFlight);

        public static long LastEnded => Interlocked.Read(ref _lastEnded);

        protected override void OnEventSourceCreated(EventSource source)
        {
            if (source.Name == "System.Net.Http")
                EnableEvents(source, EventLevel.Informational);
        }

        protected override void OnEventWritten(EventWrittenEventArgs e)
        {
            if (e.EventName == "RequestStart")
            {
                Interlocked.Increment(ref _inFlight);
            }
            else if (e.EventName == "RequestStop")
            {
                Interlocked.Exchange(ref _lastEnded, Environment.TickCount64);
                Interlocked.Decrement(ref _inFlight);
            }
        }
    }
}
