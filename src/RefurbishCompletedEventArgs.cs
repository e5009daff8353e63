using System;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    /// <summary>
    /// Represents the operation completed arguments.
    /// </summary>
    public class RefurbishCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public RefurbishCompletedEventArgs(Exception exception)
        {
            // A null exception means the refurbishment completed without error; any non-null value
            // marks it as failed.
            this.RefurbishError = exception;
        }

        /// <summary>
        /// Gets the refurbish error.
        /// </summary>
        /// <value>The refurbish error.</value>
        public Exception RefurbishError { get; private set; }
    }
}
