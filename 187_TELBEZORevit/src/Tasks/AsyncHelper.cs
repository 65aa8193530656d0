/*
 * Runs an async delegate on the thread pool and blocks the caller until it ends, rethrowing its
 * exception without an AggregateException wrapper.
 */
using System;
using System.Threading.Tasks;

namespace TELBEZO.Revit.Tasks
{
    public static class AsyncHelper
    {
        public static void RunSync(Func<Task> asyncMethod)
        {
            Task.Run(asyncMethod).GetAwaiter().GetResult();
        }

        public static T RunSync<T>(Func<Task<T>> asyncMethod)
        {
            return Task.Run(asyncMethod).GetAwaiter().GetResult();
        }
    }
}
