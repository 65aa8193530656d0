/*
 * Queues delegates from any thread and runs them later on Revit's thread during the UIApplication
 * Idling event, returning Tasks that complete with the result or the exception. SetRevitContext
 * must be called with the expected key before queued work can run; it moves the Idling
 * subscription to the given application. The generic subclass shares the static queue and
 * overrides DoTask, so one drain loop serves both void and value-returning work. Overloads that
 * take async delegates are marked obsolete as errors, so calls to them fail to compile.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using TELBEZO.Revit.Shared;

namespace TELBEZO.Revit.Shared.Tasks;

public class RevitTask
{
    /// <summary>
    /// ConcurrentQueue lets background threads enqueue while the Idling handler dequeues.
    /// </summary>
    protected static readonly ConcurrentQueue<RevitTask> Tasks = new();
    private readonly Action _task;
    private readonly TaskCompletionSource<object> _taskCompletionSource;
    private static UIApplication _uiApplication;

    /// <summary>
    /// Used by the generic subclass, which leaves this class's fields null and supplies its own
    /// delegate and completion source.
    /// </summary>
    protected RevitTask()
    {
    }

    private RevitTask(Action task)
    {
        _taskCompletionSource = new TaskCompletionSource<object>();
        _task = task;
    }

    public static Task Run(Action task)
    {
        RevitTask revitTask = new RevitTask(task);
        Tasks.Enqueue(revitTask);
        return revitTask._taskCompletionSource.Task;
    }

    public static Task<TResult> Run<TResult>(Func<TResult> task)
    {
        // Delegates to the generic subclass so the result flows through a
        // TaskCompletionSource<TResult>.
        return RevitTask<TResult>.Run(task);
    }

    [Obsolete("Async methods are not supported in Revit", true)]
    public static Task Run(Func<Task> task)
    {
        throw new InvalidOperationException(
            "RevitTask.Run(Func<Task>) is not supported. " +
            "Revit API must be called synchronously on the Revit main thread.");
    }

    [Obsolete("Async methods are not supported in Revit", true)]
    public static Task<T> Run<T>(Func<Task<T>> task)
    {
        throw new InvalidOperationException(
            "RevitTask.Run(Func<Task>) is not supported. " +
            "Revit API must be called synchronously on the Revit main thread.");
    }

    public static void SetRevitContext(string authorizationKey, UIApplication application)
    {
        if (string.IsNullOrWhiteSpace(authorizationKey) || authorizationKey != AuthKeys.UiApp_SetRevitContext)
        {
            throw new Exception("Can not set Revit Context as the authorization key is not correct");
        }

        // Detaches the handler from the previous application first, so repeated calls do not leave
        // it running twice.
        if (_uiApplication != null)
        {
            _uiApplication.Idling -= RevitTaskHandler;
        }

        _uiApplication = application;
        _uiApplication.Idling += RevitTaskHandler;
    }

    protected virtual void DoTask()
    {
        // A completion source that has already finished is skipped, so the delegate never runs
        // after completion.
        if (_taskCompletionSource.Task.IsCompleted)
        {
            return;
        }

        try
        {
            _task();
            _taskCompletionSource.SetResult(null);
        }
        catch (Exception ex)
        {
            _taskCompletionSource.SetException(ex);
        }
    }

    private static void RevitTaskHandler(object o, IdlingEventArgs v)
    {
        // Drains everything queued within a single Idling callback, including items added while
        // draining.
        while (Tasks.TryDequeue(out RevitTask task))
        {
            task.DoTask();
        }
    }
}

public class RevitTask<TResult> : RevitTask
{
    private readonly Func<TResult> _task;
    private readonly TaskCompletionSource<TResult> _taskCompletionSource;

    private RevitTask(Func<TResult> task)
    {
        _taskCompletionSource = new TaskCompletionSource<TResult>();
        _task = task;
    }

    public new static Task<TResult> Run(Func<TResult> task)
    {
        RevitTask<TResult> revitTask = new RevitTask<TResult>(task);
        Tasks.Enqueue(revitTask);
        return revitTask._taskCompletionSource.Task;
    }

    [Obsolete("Async methods are not supported in Revit", true)]
    public new static Task<TResult> Run(Func<Task<TResult>> task)
    {
        return null;
    }

    protected override void DoTask()
    {
        if (_taskCompletionSource.Task.IsCompleted)
        {
            return;
        }

        try
        {
            //get result from task and then set it on the task completion source
            var result = _task();
            _taskCompletionSource.SetResult(result);
        }
        catch (Exception ex)
        {
            _taskCompletionSource.SetException(ex);
        }
    }
}
