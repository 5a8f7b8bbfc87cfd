/*
 * Raises events through null-checked calls and schedules work as tasks, mostly onto a UI scheduler
 * captured lazily. MainTaskScheduler captures the current thread's synchronization context the
 * first time it is read and keeps the context and scheduler in shared static fields, so that first
 * read must happen on the UI thread. The AsyncCall paths, single-argument AsyncInvoke and
 * GetScheduler(true) all go through it. Every task started here gets a faulted-only continuation
 * that logs the exception, and the original task, not that continuation, is returned.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;


namespace DRAREREX.Framework.Utility
{
    /// <summary>
    /// Позволяет "потокобезопасно" вызывать события
    /// </summary>
    public static class CallHelper
    {
        /// <summary>
        /// This field is set only together with _mainTaskScheduler, and AsyncMarshalToUiIfRequired
        /// compares it to the current context by reference.
        /// </summary>
        private static SynchronizationContext _uiSynchronizationContext;
        private static TaskScheduler _mainTaskScheduler;

        public static TaskScheduler MainTaskScheduler
        {
            get
            {
                if (_mainTaskScheduler != null)
                    return _mainTaskScheduler;

                // FromCurrentSynchronizationContext throws InvalidOperationException on a thread
                // with no current context. Nothing is cached in that case, so a later read from
                // the UI thread can still succeed.
                _mainTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                _uiSynchronizationContext = SynchronizationContext.Current;

                return _mainTaskScheduler;
            }
        }

        /// <summary>
        /// DebuggerStepThrough makes the debugger step over these wrappers, while breakpoints
        /// inside the handlers still hit.
        /// </summary>
        [DebuggerStepThrough]
        public static void Call(EventHandler handler, object sender)
        {
            Call(handler, sender, EventArgs.Empty);
        }

        [DebuggerStepThrough]
        public static void Call(EventHandler handler, object sender, EventArgs argument)
        {
            // Null means there are no subscribers. The handler is a parameter, so the event's
            // delegate is read once when passed and cannot change between the check and the call.
            if (handler != null)
            {
                handler(sender, argument);
            }
        }

        [DebuggerStepThrough]
        public static void Call(
            System.ComponentModel.PropertyChangedEventHandler handler,
            object sender,
            string name)
        {
            if (handler != null)
            {
                // A new PropertyChangedEventArgs is built on each call, and only when someone is
                // listening.
                handler(sender, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        [DebuggerStepThrough]
        public static void Call<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs args)
            where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        [DebuggerStepThrough]
        public static void Call<TData>(
            DataEventHandler<TData> handler,
            object sender,
            TData data)
        {
            if (handler != null)
            {
                handler(sender, new DataEventArgs<TData>(data));
            }
        }

        [DebuggerStepThrough]
        public static void Call<TKey, TValue>(
            KeyValueDataEventHandler<TKey, TValue> handler,
            object sender,
            TKey key, TValue value)
        {
            if (handler != null)
            {
                handler(sender, new KeyValueDataEventArgs<TKey, TValue>(key, value));
            }
        }

        #region extension methods

        /// <summary>
        /// These extension overloads let a raiser write sender.Call(SomeEvent); they forward to the
        /// static forms with the sender moved to the second position.
        /// </summary>
        [DebuggerStepThrough]
        public static void Call(this object sender, EventHandler handler)
        {
            Call(handler, sender, EventArgs.Empty);
        }

        [DebuggerStepThrough]
        public static void Call(this object sender, EventHandler handler, EventArgs argument)
        {
            Call(handler, sender, argument);
        }

        [DebuggerStepThrough]
        public static void Call<TEventArgs>(this object sender, EventHandler<TEventArgs> handler, TEventArgs argument)
            where TEventArgs : EventArgs
        {
            Call<TEventArgs>(handler, sender, argument);
        }

        [DebuggerStepThrough]
        public static void Call<TData>(
            this object sender,
            DataEventHandler<TData> handler,
            TData data)
        {
            Call(handler, sender, data);
        }

        [DebuggerStepThrough]
        public static void Call<TKey, TValue>(
            this object sender,
            KeyValueDataEventHandler<TKey, TValue> handler,
            TKey key,
            TValue value)
        {
            Call(handler, sender, key, value);
        }

        [DebuggerStepThrough]
        public static void Call(
            this object sender,
            System.ComponentModel.PropertyChangedEventHandler handler,
            string name)
        {
            Call(handler, sender, name);
        }

        [DebuggerStepThrough]
        public static void AsyncCall(this object sender, EventHandler handler)
        {
            AsyncCall(sender, handler, EventArgs.Empty);
        }

        [DebuggerStepThrough]
        public static void AsyncCall(this object sender, EventHandler handler, EventArgs argument)
        {
            // The null check runs on the calling thread, and the handler runs later on the UI
            // scheduler. The caller does not wait, and the task is discarded, so a throwing
            // handler is only logged.
            if (handler != null)
            {
                AsyncInvoke(() => Call(handler, sender, argument));
            }
        }

        [DebuggerStepThrough]
        public static void AsyncCall<TEventArgs>(
            this object sender,
            EventHandler<TEventArgs> handler,
            TEventArgs argument)
            where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                AsyncInvoke(() => Call(handler, sender, argument));
            }
        }

        [DebuggerStepThrough]
        public static void AsyncCall<TData>(
            this object sender,
            DataEventHandler<TData> handler,
            TData data)
        {
            if (handler != null)
            {
                AsyncInvoke(() => Call(handler, sender, data));
            }
        }

        #endregion

        #region AsyncInvoke

        [DebuggerStepThrough]
        public static Task AsyncInvoke(this Action action)
        {
            // The single-argument form targets MainTaskScheduler, not the thread pool;
            // AsyncInvoke(action, false) uses TaskScheduler.Default instead.
            return AsyncInvoke(action, CancellationToken.None);
        }

        [DebuggerStepThrough]
        public static Task AsyncInvoke(Action action, bool toUIThread)
        {
            return AsyncInvoke(action, CancellationToken.None, GetScheduler(toUIThread));
        }

        [DebuggerStepThrough]
        public static Task AsyncInvoke(this Action action, CancellationToken token)
        {
            return AsyncInvoke(action, token, MainTaskScheduler);
        }

        [DebuggerStepThrough]
        public static Task AsyncInvoke(this Action action, CancellationToken token, TaskScheduler taskScheduler)
        {
            // If the token is already cancelled, the action never runs and the task ends Canceled,
            // which the OnlyOnFaulted logger ignores.
            return Task.Factory.StartNew(action, token, TaskCreationOptions.None, taskScheduler).AddTaskExceptionLogging();
        }

        [DebuggerStepThrough]
        public static Task<TResult> AsyncInvoke<TResult>(this Func<TResult> action, CancellationToken token, TaskScheduler taskScheduler)
        {
            return Task.Factory.StartNew(action, token, TaskCreationOptions.None, taskScheduler).AddTaskExceptionLogging();
        }

        /// <summary>
        /// On the captured UI context the action runs inline, and any exception is logged and
        /// swallowed. Anywhere else it is queued to the UI scheduler and awaited, so a fault is
        /// both logged and rethrown here. Before the UI context is captured nothing runs inline:
        /// queuing reads MainTaskScheduler, which captures this thread's context or throws.
        /// ConfigureAwait(false) keeps the rest of the method off the UI context.
        /// </summary>
        [DebuggerStepThrough]
        public static async Task AsyncMarshalToUiIfRequired(this Action action)
        {
            if (_uiSynchronizationContext != null && SynchronizationContext.Current == _uiSynchronizationContext)
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    Log.Error(exception, "");
                }
            }
            else
            {
                await AsyncInvoke(action, CancellationToken.None).ConfigureAwait(false);
            }
        }

        #endregion

        #region ExceptionLogging

        public static Task AddTaskExceptionLogging(this Task task)
        {
            // The continuation is not returned, so callers awaiting the result still see the
            // original task's exception. The continuation runs on TaskScheduler.Current, and
            // reading task.Exception there marks the exception as observed.
            task.ContinueWith(InTaskExceptionHandler, TaskContinuationOptions.OnlyOnFaulted);
            return task;
        }

        public static Task<T> AddTaskExceptionLogging<T>(this Task<T> task)
        {
            task.ContinueWith(InTaskExceptionHandler, TaskContinuationOptions.OnlyOnFaulted);
            return task;
        }

        public static Task AddTaskExceptionLogging(this Task task, Action<Task> exceptionHandler)
        {
            // These overloads run the caller's handler instead of logging.
            task.ContinueWith(exceptionHandler, TaskContinuationOptions.OnlyOnFaulted);
            return task;
        }

        public static Task<T> AddTaskExceptionLogging<T>(this Task<T> task, Action<Task<T>> exceptionHandler)
        {
            task.ContinueWith(exceptionHandler, TaskContinuationOptions.OnlyOnFaulted);
            return task;
        }

        private static void InTaskExceptionHandler(Task task)
        {
            // task.Exception is an AggregateException that wraps the task's inner exceptions.
            Log.Error(task.Exception, "An exception has been detected in a Task");
        }

        #endregion

        #region Task extensions

        public static TaskScheduler GetScheduler(bool toUIThread = true)
        {
            // The default of true means a bare GetScheduler() reads MainTaskScheduler and may
            // capture the calling thread's context.
            return toUIThread ? MainTaskScheduler : TaskScheduler.Default;
        }

        public static Task Continue(this Task previous, Action action, bool toUIThread = false)
        {
            var scheduler = GetScheduler(toUIThread);

            // A null previous starts the action fresh. Otherwise the action runs after previous
            // finishes with any outcome, since TaskContinuationOptions.None does not filter on
            // faulted or cancelled antecedents.
            return previous == null
                ? Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, scheduler).AddTaskExceptionLogging()
                : previous.ContinueWith(t => action(), CancellationToken.None, TaskContinuationOptions.None, scheduler).AddTaskExceptionLogging();
        }

        public static Task Continue<TResult>(this Task<TResult> previous, Action<Task<TResult>> action, bool toUIThread = false)
        {
            var scheduler = GetScheduler(toUIThread);

            // The action receives the antecedent, so it can read the Result or the exception
            // itself.
            return previous.ContinueWith(action, CancellationToken.None, TaskContinuationOptions.None, scheduler).AddTaskExceptionLogging();
        }

        public static Task<TResult> Continue<TResult>(this Task previous, Func<Task, TResult> func, bool toUIThread = false)
        {
            var scheduler = GetScheduler(toUIThread);

            // The returned task carries func's result, and the logging continuation is attached to
            // it, not to previous.
            return previous.ContinueWith(func, CancellationToken.None, TaskContinuationOptions.None, scheduler).AddTaskExceptionLogging();
        }
        #endregion
    }
}
