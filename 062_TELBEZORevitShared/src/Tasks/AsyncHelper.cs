/*
 * Runs an async delegate on the thread pool and blocks the caller until it finishes.
 * GetAwaiter().GetResult() rethrows the delegate's own exception rather than wrapping it in an
 * AggregateException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace TELBEZO.Revit.Shared.Tasks;

public static class AsyncHelper
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RunSync(Func<Task> asyncMethod)
    {
        Task.Run(asyncMethod).GetAwaiter().GetResult();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T RunSync<T>(Func<Task<T>> asyncMethod)
    {
        return Task.Run(asyncMethod).GetAwaiter().GetResult();
    }
}
