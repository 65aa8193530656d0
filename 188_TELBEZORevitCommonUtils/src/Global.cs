/*
 * Maps Revit ForgeTypeId strings to cached lookups keyed by the id with its trailing version
 * suffix removed, and runs queued delegates from Revit's Idling event. UnitsOfMeasure fills its
 * spec, unit and symbol dictionaries on first use from UnitUtils and FormatOptions, and builds the
 * unit and symbol maps in the same pass. Callers of RevitTask.Run get a Task back at once while
 * the delegate waits in one static queue. Nothing runs until SetRevitContext, given the string
 * from AuthKeys, attaches OnIdling to a UIApplication. From then on each Idling event empties the
 * queue and completes each Task with its result or exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.CommonUtils;
using System.Collections.Concurrent;
using Autodesk.Revit.UI.Events;
using System.Threading.Tasks;

namespace TELBEZO.Revit.CommonUtils
{
    /// <summary>
    /// GetAuthKey returns a fixed string that SetRevitContext compares with the caller's key by
    /// plain string equality.
    /// </summary>
    internal class AuthKeys
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetAuthKey()
        {
            return "VYHAGQAVVGDYYXWZRVHASLKEHNAZSVXZRBAPNUFXNKBJE";
        }
    }

    public static class UnitsOfMeasure
    {
        /// <summary>
        /// Null until the first matching Get call fills them. Later calls return the same
        /// dictionary instances, so a caller that changes a returned dictionary changes the cache.
        /// </summary>
        private static Dictionary<string, ForgeTypeId> specTypeIds;
        private static Dictionary<string, ForgeTypeId> unitTypeIds;
        private static Dictionary<string, ForgeTypeId> symbolTypeIds;

        /// <summary>
        /// Cuts at the last hyphen, so "autodesk.spec.aec:length-2.0.0" becomes
        /// "autodesk.spec.aec:length". Null or whitespace gives an empty string. The num &gt; 0
        /// test leaves an id with no hyphen, or with its only hyphen at index 0, unchanged.
        /// </summary>
        public static string GetForgeTypeIDWithoutVersionNumber(string typeId)
        {
            if (string.IsNullOrWhiteSpace(typeId))
            {
                return string.Empty;
            }
            string result = typeId;
            int num = typeId.LastIndexOf("-");
            if (num > 0)
            {
                result = result.Substring(0, num);
            }
            return result;
        }

        /// <summary>
        /// Built once from UnitUtils.GetAllMeasurableSpecs. Dictionary.Add throws ArgumentException
        /// if two specs reduce to the same stripped key.
        /// </summary>
        public static Dictionary<string, ForgeTypeId> GetAllSpecTypeIds()
        {
            if (specTypeIds == null)
            {
                specTypeIds = new Dictionary<string, ForgeTypeId>();
                foreach (ForgeTypeId allMeasurableSpec in UnitUtils.GetAllMeasurableSpecs())
                {
                    string key = GetForgeTypeIDWithoutVersionNumber(allMeasurableSpec.TypeId);
                    specTypeIds.Add(key, allMeasurableSpec);
                }
            }
            return specTypeIds;
        }

        public static Dictionary<string, ForgeTypeId> GetAllUnitTypeIds()
        {
            if (unitTypeIds == null)
            {
                unitTypeIds = new Dictionary<string, ForgeTypeId>();
                // The symbol map is filled as a side effect of the unit pass, so both maps come
                // from one loop over the units.
                symbolTypeIds = new Dictionary<string, ForgeTypeId>();
                foreach (ForgeTypeId allUnit in UnitUtils.GetAllUnits())
                {
                    string key = GetForgeTypeIDWithoutVersionNumber(allUnit.TypeId);
                    unitTypeIds.Add(key, allUnit);
                    foreach (ForgeTypeId forgeTypeId in FormatOptions.GetValidSymbols(allUnit))
                    {
                        string forgeTypeIDWithoutVersionNumber = GetForgeTypeIDWithoutVersionNumber(forgeTypeId.TypeId);
                        // Several units can list the same symbol. The first unit to list it keeps
                        // the entry, and later ones are skipped instead of throwing.
                        if (!symbolTypeIds.ContainsKey(forgeTypeIDWithoutVersionNumber))
                        {
                            symbolTypeIds.Add(forgeTypeIDWithoutVersionNumber, forgeTypeId);
                        }
                    }
                }
            }
            return unitTypeIds;
        }

        public static Dictionary<string, ForgeTypeId> GetAllSymbolTypeIds()
        {
            if (symbolTypeIds == null)
            {
                // Runs the unit pass, which fills symbolTypeIds as well.
                GetAllUnitTypeIds();
            }
            return symbolTypeIds;
        }

        /// <summary>
        /// Strips the version from the input too, so ids ending "-1.0.0" and "-2.0.0" find the same
        /// entry. Null or whitespace input throws ArgumentNullException, and an unknown id returns
        /// null.
        /// </summary>
        public static ForgeTypeId GetSpecTypeId(string typeIdString)
        {
            if (string.IsNullOrWhiteSpace(typeIdString))
            {
                throw new ArgumentNullException("typeIdString");
            }
            string key = GetForgeTypeIDWithoutVersionNumber(typeIdString);
            if (GetAllSpecTypeIds().Keys.Contains(key))
            {
                return GetAllSpecTypeIds()[key];
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetSpecTypeId, against the unit map. Calling it first builds the symbol
        /// map as well.
        /// </summary>
        public static ForgeTypeId GetUnitTypeId(string typeIdString)
        {
            if (string.IsNullOrWhiteSpace(typeIdString))
            {
                throw new ArgumentNullException("typeIdString");
            }
            string key = GetForgeTypeIDWithoutVersionNumber(typeIdString);
            if (GetAllUnitTypeIds().Keys.Contains(key))
            {
                return GetAllUnitTypeIds()[key];
            }
            return null;
        }

        /// <summary>
        /// Same lookup against the symbol map, which is built by the unit pass if it does not exist
        /// yet.
        /// </summary>
        public static ForgeTypeId GetSymbolTypeId(string typeIdString)
        {
            if (string.IsNullOrWhiteSpace(typeIdString))
            {
                throw new ArgumentNullException("typeIdString");
            }
            string key = GetForgeTypeIDWithoutVersionNumber(typeIdString);
            if (GetAllSymbolTypeIds().Keys.Contains(key))
            {
                return GetAllSymbolTypeIds()[key];
            }
            return null;
        }
    }
}

namespace TELBEZO.Revit.Tasks
{
    #pragma warning disable CS1574
    public class RevitTask
    {
        /// <summary>
        /// Completed with a null result when a plain Action finishes. It stays null in
        /// RevitTask&lt;TResult&gt; instances, which use their own source.
        /// </summary>
        private readonly TaskCompletionSource<object> completionSource;
        private readonly Action action;
        /// <summary>
        /// One static application shared by every task. It is changed only through SetRevitContext.
        /// </summary>
        private static UIApplication uiApplication;
        /// <summary>
        /// One FIFO queue shared by the plain and generic classes. ConcurrentQueue lets any thread
        /// enqueue while the Idling handler dequeues.
        /// </summary>
        protected static readonly ConcurrentQueue<RevitTask> _Tasks;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Task Run(Action task)
        {
            // The task is only queued here. Its Task stays pending until the first Idling event
            // after a context has been set.
            RevitTask revitTask = new RevitTask(task);
            _Tasks.Enqueue(revitTask);
            return revitTask.completionSource.Task;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Task<TResult> Run<TResult>(Func<TResult> task)
        {
            // Hands off to the generic subclass so the returned Task carries TResult.
            return RevitTask<TResult>.Run(task);
        }

        /// <summary>
        /// Obsolete with error set to true, so passing an async lambda that binds here fails at
        /// compile time.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("Async methods are not supported in Revit", true)]
        public static Task Run(Func<Task> task)
        {
            throw new InvalidOperationException("Async methods are not supported in Revit");
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("Async methods are not supported in Revit", true)]
        public static Task<T> Run<T>(Func<Task<T>> task)
        {
            throw new InvalidOperationException("Async methods are not supported in Revit");
        }

        /// <summary>
        /// Used by RevitTask&lt;TResult&gt;, which leaves completionSource and action null and
        /// overrides DoTask so they are never read.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected RevitTask()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private RevitTask(Action task)
        {
            completionSource = new TaskCompletionSource<object>();
            action = task;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void DoTask()
        {
            // SetResult throws on an already completed source, so a task that has finished is
            // skipped.
            if (completionSource.Task.IsCompleted)
            {
                return;
            }
            try
            {
                action();
                completionSource.SetResult(null);
            }
            catch (Exception e)
            {
                // The exception is stored in the Task instead of escaping into OnIdling, so one
                // failing action does not stop the rest of the queue from running.
                completionSource.SetException(e);
            }
        }

        private static UIApplication CurrentApplication
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return uiApplication;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                uiApplication = value;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetRevitContext(string authorizationKey, UIApplication application)
        {
            // Null, whitespace or any other string than AuthKeys returns throws before the current
            // application or its subscription is touched.
            if (string.IsNullOrWhiteSpace(authorizationKey) || authorizationKey != AuthKeys.GetAuthKey())
            {
                throw new Exception("You are not authorized to change the revit context");
            }
            if (CurrentApplication != null)
            {
                // Detaches from the previous application before replacing it. Calling again with
                // the same application therefore still leaves one subscription.
                CurrentApplication.Idling -= new EventHandler<IdlingEventArgs>(OnIdling);
            }
            CurrentApplication = application;
            CurrentApplication.Idling += OnIdling;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnIdling(object e, IdlingEventArgs o)
        {
            // Loops until TryDequeue finds nothing, so tasks enqueued by a running task during
            // this pass also run now. All of them run on the thread that raises Idling.
            while (_Tasks.TryDequeue(out RevitTask result))
            {
                result.DoTask();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RevitTask()
        {
            // Creates the queue before any Run call or Idling event can use it.
            _Tasks = new ConcurrentQueue<RevitTask>();
        }

    }

    public class RevitTask<TResult> : RevitTask
    {
        /// <summary>
        /// Takes the place of the base completionSource for this subclass. Its Task is what Run
        /// returns.
        /// </summary>
        private TaskCompletionSource<TResult> resultSource;
        private Func<TResult> taskFunction;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Task<TResult> Run(Func<TResult> task)
        {
            // Uses the same static queue as the base class, so plain and generic tasks run in the
            // order they were enqueued.
            RevitTask<TResult> revitTask = new RevitTask<TResult>(task);
            _Tasks.Enqueue(revitTask);


            return revitTask.resultSource.Task;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("Async methods are not supported in Revit", true)]
        public static Task<TResult> Run(Func<Task<TResult>> task)
        {
            return default;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private RevitTask(Func<TResult> task)
        {
            resultSource = new TaskCompletionSource<TResult>();
            taskFunction = task;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void DoTask()
        {
            // Same guard as the base DoTask, so a finished result source is not set twice.
            if (resultSource.Task.IsCompleted)
            {
                return;
            }
            try
            {
                TResult result = taskFunction();
                resultSource.SetResult(result);
            }
            catch (Exception exception)
            {
                // The exception from taskFunction is stored on the returned Task and comes out
                // when the caller awaits it.
                resultSource.SetException(exception);
            }
        }
    }
    #pragma warning restore CS1574
}
