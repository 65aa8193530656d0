using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace TELBEZO.Revit.Tasks
{
    /// <summary>
    /// Queues work and runs it on Revit's main thread while Revit is idling.
    /// </summary>
    public class RevitTask
    {
        /// <summary>
        /// TaskCompletionSource of type 'object'.
        /// </summary>
        private readonly TaskCompletionSource<object> completion;

        /// <summary>
        /// The operation of the task.
        /// </summary>
        private readonly Action action;

        /// <summary>
        /// UIApplication.
        /// </summary>
        private static UIApplication currentApplication;

        /// <summary>
        /// Concurrent Queue of 'RevitTask'.
        /// </summary>
        protected static readonly ConcurrentQueue<RevitTask> _Tasks;

        /// <summary>
        /// Runs a task.
        /// </summary>
        /// <param name="task">Task.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Task Run(Action task)
        {
            // The task only runs once SetRevitContext has hooked Idling; until then it waits in
            // the shared queue and the returned Task stays incomplete.
            RevitTask revitTask = new RevitTask(task);
            _Tasks.Enqueue(revitTask);

            // Completes with null on success or faults with the exception the action threw, so
            // callers observe errors by awaiting this Task.
            return revitTask.completion.Task;
        }

        /// <summary>
        /// Runs a task.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Task<TResult> Run<TResult>(Func<TResult> task)
        {
            // Delegates to the generic subclass so the result travels through a
            // TaskCompletionSource<TResult> rather than an object one.
            return RevitTask<TResult>.Run(task);
        }

        /// <summary>
        /// Runs a task.
        /// </summary>
        [Obsolete("Async methods are not supported in Revit", true), MethodImpl(MethodImplOptions.NoInlining)]
        public static Task Run(Func<Task> task)
        {
            // The Obsolete error flag stops these overloads compiling; this throw is only reached
            // through reflection.
            throw new InvalidOperationException("Async methods are not supported in Revit");
        }

        /// <summary>
        /// Runs a task.
        /// </summary>
        [Obsolete("Async methods are not supported in Revit", true), MethodImpl(MethodImplOptions.NoInlining)]
        public static Task<T> Run<T>(Func<Task<T>> task)
        {
            throw new InvalidOperationException("Async methods are not supported in Revit");
        }

        /// <summary>
        /// RevitTask constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RevitTask()
        {
        }

        /// <summary>
        /// RevitTask constructor.
        /// </summary>
        /// <param name="task">Task</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RevitTask(Action task)
        {
            completion = new TaskCompletionSource<object>();
            action = task;
        }

        /// <summary>
        /// Executes the task.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DoTask()
        {
            // Guards against running an action twice, since SetResult throws once the Task is
            // already completed.
            if (completion.Task.IsCompleted)
            {
                return;
            }

            try
            {
                // The result is set only after the action returns, so a throwing action never
                // reports success.
                action();
                completion.SetResult(null);
            }
            catch (Exception exception)
            {
                // Any exception is captured into the Task instead of escaping into Revit's Idling
                // handler.
                completion.SetException(exception);
            }
        }

        /// <summary>
        /// Gets the current application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static UIApplication GetApplication()
        {
            return currentApplication;
        }

        /// <summary>
        /// Sets the current application.
        /// </summary>
        /// <param name="value">UIApplication.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetApplication(UIApplication value)
        {
            currentApplication = value;
        }

        /// <summary>
        /// Sets the revit context.
        /// </summary>
        /// <param name="authorizationKey">Authorization key.</param>
        /// <param name="application">UIApplication.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetRevitContext(string authorizationKey, UIApplication application)
        {
            // Null, empty or whitespace keys are rejected before comparison, and anything
            // differing from AuthKeys is refused.
            if (string.IsNullOrWhiteSpace(authorizationKey) || authorizationKey != TELBEZO.Revit.CommonUtils.AuthKeys.GetAuthorizationKey())
            {
                throw new Exception("Invalid auth ky?");
            }

            // Unhooking the previous application first keeps OnIdling from being registered twice,
            // which would drain the queue from two subscriptions.
            if (GetApplication() != null)
            {
                GetApplication().Idling -= new EventHandler<IdlingEventArgs>(OnIdling);
            }

            // A null application passes the guard above and then fails on the next line with a
            // NullReferenceException.
            SetApplication(application);
            GetApplication().Idling += new EventHandler<IdlingEventArgs>(OnIdling);
        }

        /// <summary>
        /// Handles the Idling event.
        /// </summary>
        /// <param name="e">Sender.</param>
        /// <param name="o">Idling event args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnIdling(object e, IdlingEventArgs o)
        {
            // Drains the whole queue in one idle call, including tasks enqueued while draining, so
            // a long queue holds Revit's main thread until empty.
            while (_Tasks.TryDequeue(out RevitTask task))
            {
                task.DoTask();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RevitTask()
        {
            // The queue is static, so all callers in the process share one queue.
            _Tasks = new ConcurrentQueue<RevitTask>();
        }
    }
}
