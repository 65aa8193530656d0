using System;
using System.Threading.Tasks;

namespace TELBEZO.Revit.Tasks
{
    /// <summary>
    /// Queues work that returns a result and runs it on Revit's main thread while Revit is idling.
    /// </summary>
    public class RevitTask<TResult> : RevitTask
    {
        /// <summary>
        /// TaskCompletionSource of type 'TResult'
        /// </summary>
        private TaskCompletionSource<TResult> resultCompletion;

        /// <summary>
        /// Delegate 'Func' that represents the revit task.
        /// </summary>
        private Func<TResult> function;

        /// <summary>
        /// Runs a task.
        /// </summary>
        /// <param name="task">Task.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static new Task<TResult> Run(Func<TResult> task)
        {
            // Enqueued into the base class queue, so results and plain actions run in one FIFO
            // order.
            var revitTask = new RevitTask<TResult>(task);
            _Tasks.Enqueue(revitTask);

            return revitTask.resultCompletion.Task;
        }

        /// <summary>
        /// Runs a task.
        /// </summary>
        [Obsolete("Async methods are not supported in Revit", true), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static new Task<TResult> Run(Func<Task<TResult>> task)
        {
            // Compilation is blocked by the Obsolete error flag; a reflective call gets null, not
            // a Task.
            return null;
        }

        /// <summary>
        /// RevitTask constructor
        /// </summary>
        /// <param name="task">Task</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private RevitTask(Func<TResult> task)
        {
            resultCompletion = new TaskCompletionSource<TResult>();
            function = task;
        }

        /// <summary>
        /// Executes the task.
        /// Override for the Func{TResult} lambda expressions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void DoTask()
        {
            // Prevents a second SetResult, which would throw on an already completed Task.
            if (resultCompletion.Task.IsCompleted)
            {
                return;
            }

            try
            {
                // The value is handed back only if function returns normally; a thrown exception
                // faults the Task instead.
                TResult result = function();
                resultCompletion.SetResult(result);
            }
            catch (Exception exception)
            {
                resultCompletion.SetException(exception);
            }
        }
    }
}
