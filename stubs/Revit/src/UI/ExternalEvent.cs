// Stand-in for Revit's Autodesk.Revit.UI.ExternalEvent: an event a modeless window raises so that its handler runs when Revit is idle.
using System;
using System.Collections.Concurrent;

namespace Autodesk.Revit.UI
{
    public class ExternalEvent : IDisposable
    {
        private static readonly ConcurrentQueue<ExternalEvent> Raised = new ConcurrentQueue<ExternalEvent>();
        private readonly IExternalEventHandler handler;
        private bool pending;
        private bool disposed;

        private ExternalEvent(IExternalEventHandler handler) { this.handler = handler; }

        public bool IsPending => pending;

        public static ExternalEvent Create(IExternalEventHandler handler)
        {
            if (handler == null) throw new Exceptions.ArgumentNullException(nameof(handler));
            return new ExternalEvent(handler);
        }

        public ExternalEventRequest Raise()
        {
            if (disposed) return ExternalEventRequest.Denied;
            if (pending) return ExternalEventRequest.Pending;
            pending = true;
            Raised.Enqueue(this);
            return ExternalEventRequest.Accepted;
        }

        public void Dispose() { disposed = true; }

        internal static void ExecutePending(UIApplication application)
        {
            while (Raised.TryDequeue(out ExternalEvent raised))
            {
                raised.pending = false;
                if (!raised.disposed) raised.handler.Execute(application);
            }
        }
    }
}
