/*
 * Tests the CallHelper extension methods: raising several handler delegate types directly, running
 * work on a captured UI scheduler, refusing to marshal before any scheduler is captured, and
 * logging faulted tasks. A lazily built UiContext gives a background thread with its own
 * SynchronizationContext. The first test to touch _ui reads CallHelper.MainTaskScheduler on that
 * thread and blocks until the read is done, and the async test then expects its work on exactly
 * that thread. The marshalling test loads a second copy of the library, so its static scheduler
 * state is not the one _ui set up.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Loader;
using System.Threading;
using System.Threading.Tasks;
using DRAREREX.Framework.Utility;
using Xunit;

namespace DRAREREX.Tests.Framework
{
    public class CallHelperTests
    {
        /// <summary>
        /// A UI thread of its own: posted work runs one at a time on it.
        /// </summary>
        private sealed class UiContext : SynchronizationContext
        {
            /// <summary>
            /// This queue is the only way into the thread. GetConsumingEnumerable blocks while it
            /// is empty and hands actions out in Post order, so posted work runs one item at a
            /// time. Nothing ever completes the queue, so the loop lasts as long as the process.
            /// </summary>
            private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

            public UiContext()
            {
                Thread = new Thread(() =>
                {
                    // Set on the worker thread itself, so code inside posted actions sees this
                    // context as SynchronizationContext.Current.
                    SetSynchronizationContext(this);
                    foreach (var action in _queue.GetConsumingEnumerable())
                    {
                        action();
                    }
                }) { IsBackground = true };
                Thread.Start();
            }

            public Thread Thread { get; }

            /// <summary>
            /// Only Post is overridden and it queues to the worker thread. Send keeps the base
            /// behaviour, which runs the callback on the caller's thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                _queue.Add(() => d(state));
            }
        }

        /// <summary>
        /// Lazy runs this factory once even when several tests ask for the value at the same time.
        /// </summary>
        private static readonly Lazy<UiContext> _ui = new Lazy<UiContext>(() =>
        {
            var context = new UiContext();
            var captured = new TaskCompletionSource<TaskScheduler>();
            context.Post(_ => captured.SetResult(CallHelper.MainTaskScheduler), null);
            // Blocking here means any test that gets _ui.Value finds MainTaskScheduler already
            // read on the UI thread.
            captured.Task.Wait();
            return context;
        });

        /// <summary>
        /// Collects every Trace message in a thread-safe queue, since the logging may happen on a
        /// thread-pool thread.
        /// </summary>
        private sealed class TraceRecorder : TraceListener
        {
            public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
            public override void Write(string message) { Lines.Enqueue(message); }
            public override void WriteLine(string message) { Lines.Enqueue(message); }
        }

        [Fact]
        public void Call_RaisesEveryHandlerKind_AndSkipsNull()
        {
            var sender = new object();
            var seen = "";
            // The "?" branch shows up in the result if Call passes anything other than the given
            // sender.
            EventHandler plain = (s, e) => seen += s == sender ? "plain " : "?";
            EventHandler<UnhandledExceptionEventArgs> typed = (s, e) => seen += e.ExceptionObject + " ";
            DataEventHandler<int> data = (s, e) => seen += e.Data + " ";
            KeyValueDataEventHandler<string, int> keyValue = (s, e) => seen += e.Key + "=" + e.Value + " ";
            PropertyChangedEventHandler property = (s, e) => seen += e.PropertyName;

            sender.Call(plain);
            sender.Call(typed, new UnhandledExceptionEventArgs("typed", false));
            sender.Call(data, 5);
            sender.Call(keyValue, "k", 2);
            sender.Call(property, "Name");
            // Null handlers, through both the extension and the static form, must neither throw
            // nor add anything to the expected string.
            sender.Call((EventHandler)null);
            CallHelper.Call((DataEventHandler<int>)null, sender, 1);

            Assert.Equal("plain typed 5 k=2 Name", seen);
        }

        [Fact]
        public async Task AsyncCallAndAsyncInvoke_RunOnTheCapturedUiScheduler()
        {
            // Reading the value first ensures the scheduler was read on the UI thread before
            // AsyncCall or AsyncInvoke runs.
            var ui = _ui.Value;
            var threads = new BlockingCollection<Thread>();
            DataEventHandler<int> handler = (s, e) => threads.Add(Thread.CurrentThread);

            // AsyncCall is not awaited, so the thread its handler ran on is taken from the
            // collection with a five-second timeout.
            new object().AsyncCall(handler, 1);
            await new Action(() => threads.Add(Thread.CurrentThread)).AsyncInvoke();

            Assert.True(threads.TryTake(out var first, 5000));
            Assert.True(threads.TryTake(out var second, 5000));
            Assert.Same(ui.Thread, first);
            Assert.Same(ui.Thread, second);
            // After the await the test is back on its own thread, so this shows the action did not
            // run inline on the caller.
            Assert.NotSame(Thread.CurrentThread, second);
        }

        [Fact]
        public async Task MarshalToUi_BeforeTheUiSchedulerIsCaptured_DoesNotRunOnTheCallersThread()
        {
            // A fresh copy of the library, so that no other test has captured its UI scheduler yet.
            var library = new AssemblyLoadContext(null, true).LoadFromAssemblyPath(typeof(CallHelper).Assembly.Location);
            // The type comes from the freshly loaded assembly, and the method is static, so Invoke
            // is given a null target.
            var marshal = library.GetType(typeof(CallHelper).FullName).GetMethod(nameof(CallHelper.AsyncMarshalToUiIfRequired));
            var ran = false;

            // Task.Run with a Func<Task> unwraps the returned task, so the
            // InvalidOperationException must arrive as that task's fault. A synchronous throw
            // would come out of MethodInfo.Invoke wrapped in TargetInvocationException and fail
            // the exact-type check. The call runs on a thread-pool thread with no UI context.
            await Assert.ThrowsAsync<InvalidOperationException>(
                () => Task.Run(() => (Task)marshal.Invoke(null, new object[] { new Action(() => ran = true) })));
            Assert.False(ran);
        }

        [Fact]
        public async Task FaultedTaskIsLogged_AndContinueRunsAfterIt()
        {
            var recorder = new TraceRecorder();
            // Trace.Listeners is process-wide, so the finally block removes the recorder to keep
            // it out of other tests.
            Trace.Listeners.Add(recorder);
            try
            {
                var faulted = Task.Run(() => { throw new InvalidOperationException("boom"); }).AddTaskExceptionLogging();
                var ran = false;
                // Continue must run its action after a faulted task and finish as RanToCompletion,
                // so the fault does not carry on to the next task.
                var next = faulted.Continue(() => ran = true);

                await next;
                Assert.True(ran);
                Assert.Equal(TaskStatus.RanToCompletion, next.Status);
                // The log line may be written after next completes, so the test polls for up to
                // five seconds. Concat joins messages that may have been split across several
                // Write calls.
                Assert.True(SpinWait.SpinUntil(() => string.Concat(recorder.Lines).Contains("boom"), 5000));
            }
            finally
            {
                Trace.Listeners.Remove(recorder);
            }
        }
    }
}
