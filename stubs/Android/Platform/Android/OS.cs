// Stands in for Android.OS of Xamarin.Android: Bundle, and Looper, the main thread's message
// loop, which here is a single-thread SynchronizationContext loop.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.OS
{
    /// <summary>
    /// Saved instance state; the stand-in phone never restores one, so it stays empty.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
    }

    /// <summary>
    /// A message loop bound to one thread: work posted to it runs there one item at a time.
    /// An exception that escapes an item (as from an async void handler) is printed and the loop
    /// goes on.
    /// </summary>
    public sealed class Looper
    {
        private readonly Queue<Action> _queue = new Queue<Action>();
        private bool _quit;

        private Looper(Thread thread)
        {
            Thread = thread;
            SynchronizationContext = new LooperSynchronizationContext(this);
        }

        /// <summary>
        /// The loop of the UI thread.
        /// </summary>
        public static Looper MainLooper { get; private set; }

        public Thread Thread { get; }

        public SynchronizationContext SynchronizationContext { get; }

        public bool IsCurrentThread
        {
            get { return Thread.CurrentThread == Thread; }
        }

        public int PendingCount
        {
            get
            {
                lock (_queue)
                {
                    return _queue.Count;
                }
            }
        }

        /// <summary>
        /// Makes the calling thread the UI thread; the caller runs the loop with Loop or RunPending.
        /// </summary>
        public static Looper PrepareMainLooper()
        {
            var looper = new Looper(Thread.CurrentThread);
            SynchronizationContext.SetSynchronizationContext(looper.SynchronizationContext);
            MainLooper = looper;
            return looper;
        }

        /// <summary>
        /// Starts a new UI thread that runs the main loop until Quit.
        /// </summary>
        public static Looper StartMainLooper()
        {
            Looper looper = null;
            using (var ready = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    looper = PrepareMainLooper();
                    ready.Set();
                    looper.Loop();
                });
                thread.Name = "main";
                thread.IsBackground = true;
                thread.Start();
                ready.Wait();
            }
            return looper;
        }

        public void Post(Action action)
        {
            lock (_queue)
            {
                _queue.Enqueue(action);
                Monitor.Pulse(_queue);
            }
        }

        /// <summary>
        /// Runs the action on the loop's thread and waits for it; its exception is rethrown here.
        /// </summary>
        public void Send(Action action)
        {
            if (IsCurrentThread)
            {
                action();
                return;
            }
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            error?.Throw();
        }

        public T Send<T>(Func<T> func)
        {
            T result = default(T);
            Send(() => { result = func(); });
            return result;
        }

        /// <summary>
        /// Runs posted work until Quit is called.
        /// </summary>
        public void Loop()
        {
            while (true)
            {
                Action next;
                lock (_queue)
                {
                    while (_queue.Count == 0 && !_quit)
                    {
                        Monitor.Wait(_queue);
                    }
                    if (_quit)
                    {
                        return;
                    }
                    next = _queue.Dequeue();
                }
                Run(next);
            }
        }

        /// <summary>
        /// Runs the work queued so far (and what it queues) on the calling thread.
        /// </summary>
        public void RunPending()
        {
            while (true)
            {
                Action next;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        return;
                    }
                    next = _queue.Dequeue();
                }
                Run(next);
            }
        }

        public void Quit()
        {
            lock (_queue)
            {
                _quit = true;
                Monitor.PulseAll(_queue);
            }
        }

        private void Run(Action action)
        {
            if (SynchronizationContext.Current != SynchronizationContext)
            {
                SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
            }
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXCEPTION: " + ex);
            }
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _looper.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _looper.Send(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
