namespace TELBEZO.Wpf.Shared
{
    using System;

    /// <summary>
    /// Simple interface that indicates whether a model or window can be closed gracefully.
    /// </summary>
    public interface ICloseable
    {
        /// <summary>
        /// An event that is triggered once a model or window has closed.
        /// </summary>
        event EventHandler Closed;

        /// <summary>
        /// Returns whether an underlying model or window can be safely closed.
        /// </summary>
        bool CanClose { get; }

        /// <summary>
        /// Causes the underlying model or window to close.
        /// </summary>
        void Close();
    }
}
