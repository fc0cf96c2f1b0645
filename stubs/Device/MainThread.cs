// Stand-in for the phone's UI thread (the Android main looper): one thread that runs queued work in
// order, ticks the timers started on it, and is the synchronization context of the code it runs, so
// an await on it comes back to it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Headless
{
    public class MainThread
    {
        class TimerEntry
        {
            public DateTime Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
            public bool KeepsBusy;
        }

        class Context : SynchronizationContext
        {
            readonly MainThread thread;

            public Context(MainThread thread)
            {
                this.thread = thread;
            }

            public override void Post(SendOrPostCallback callback, object state)
            {
                thread.Post(() => callback(state));
            }

            public override void Send(SendOrPostCallback callback, object state)
            {
                thread.Invoke(() => callback(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        // Work that code on this thread starts elsewhere (Task.Run, continuations, timer callbacks)
        // carries this value in its execution context; a thread taking it on or dropping it is
        // counted, which tells how many threads run such work now.
        static readonly AsyncLocal<MainThread> origin = new AsyncLocal<MainThread>(OriginChanged);
        static int threadsAtWork;

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly List<TimerEntry> timers = new List<TimerEntry>();
        readonly Thread thread;
        int running;
        long completed;

        public MainThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        /// <summary>
        /// Called on the thread after each piece of work (the platform keeps the shown pages in step here).
        /// </summary>
        public Action AfterWork { get; set; }

        /// <summary>
        /// Receives what a piece of work threw; on a phone it would end the app.
        /// </summary>
        public Action<Exception> Crashed { get; set; }

        public bool IsCurrent { get { return Thread.CurrentThread == thread; } }

        /// <summary>
        /// True when the calling code was started, directly or not, by work on this thread.
        /// </summary>
        public static bool IsOwnWork { get { return origin.Value != null; } }

        /// <summary>
        /// True while work is queued or running here or on other threads on its behalf, or a timer that
        /// keeps it busy (an animation) is on.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                lock (timers)
                {
                    if (timers.Exists(t => t.KeepsBusy))
                        return true;
                }
                return queue.Count > 0 || Volatile.Read(ref running) > 0 || Volatile.Read(ref threadsAtWork) > 0;
            }
        }

        /// <summary>
        /// How many pieces of work have run so far; a change between two looks means work ran in between.
        /// </summary>
        public long Completed { get { return Interlocked.Read(ref completed); } }

        public void Post(Action action)
        {
            queue.Add(action);
        }

        public void Invoke(Action action)
        {
            Invoke<object>(() =>
            {
                action();
                return null;
            });
        }

        public T Invoke<T>(Func<T> func)
        {
            if (IsCurrent)
                return func();

            var result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        result = func();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>
        /// The callback runs on this thread every interval for as long as it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback, bool keepsBusy)
        {
            lock (timers)
            {
                timers.Add(new TimerEntry { Due = DateTime.UtcNow + interval, Interval = interval, Callback = callback, KeepsBusy = keepsBusy });
            }
            // Wakes the loop so that it waits for the new timer too.
            Post(() => { });
        }

        /// <summary>
        /// Drops the timers that the app started; the animation ticker's, which Xamarin.Forms keeps for
        /// the whole process, stays.
        /// </summary>
        public void DropAppTimers()
        {
            lock (timers)
            {
                timers.RemoveAll(t => !t.KeepsBusy);
            }
        }

        /// <summary>
        /// For tests: the timers behave as if the time had passed, so those due within it tick now.
        /// </summary>
        public void AdvanceTimers(TimeSpan time)
        {
            lock (timers)
            {
                foreach (var timer in timers)
                    timer.Due -= time;
            }
            Post(() => { });
        }

        static void OriginChanged(AsyncLocalValueChangedArgs<MainThread> change)
        {
            if (!change.ThreadContextChanged)
                return;
            if (change.PreviousValue == null && change.CurrentValue != null)
                Interlocked.Increment(ref threadsAtWork);
            else if (change.PreviousValue != null && change.CurrentValue == null)
                Interlocked.Decrement(ref threadsAtWork);
        }

        void Loop()
        {
            origin.Value = this;
            SynchronizationContext.SetSynchronizationContext(new Context(this));
            while (true)
            {
                Action action;
                if (queue.TryTake(out action, TimeUntilNextTimer()))
                    Run(action);
                RunDueTimers();
            }
        }

        int TimeUntilNextTimer()
        {
            lock (timers)
            {
                if (timers.Count == 0)
                    return Timeout.Infinite;
                var next = DateTime.MaxValue;
                foreach (var timer in timers)
                {
                    if (timer.Due < next)
                        next = timer.Due;
                }
                return (int)Math.Max(0, Math.Ceiling((next - DateTime.UtcNow).TotalMilliseconds));
            }
        }

        void RunDueTimers()
        {
            List<TimerEntry> due;
            var now = DateTime.UtcNow;
            lock (timers)
            {
                due = timers.FindAll(t => t.Due <= now);
            }
            foreach (var timer in due)
            {
                var again = false;
                Run(() => again = timer.Callback());
                lock (timers)
                {
                    if (again)
                        timer.Due = DateTime.UtcNow + timer.Interval;
                    else
                        timers.Remove(timer);
                }
            }
        }

        void Run(Action action)
        {
            Interlocked.Increment(ref running);
            try
            {
                action();
                AfterWork?.Invoke();
            }
            catch (Exception ex)
            {
                Crashed?.Invoke(ex);
            }
            finally
            {
                Interlocked.Decrement(ref running);
                Interlocked.Increment(ref completed);
            }
        }
    }
}
