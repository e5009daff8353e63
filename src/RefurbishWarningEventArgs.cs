using System;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    /// <summary>
    /// Represents the logger warning arguments.
    /// </summary>
    public class RefurbishWarningEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishWarningEventArgs"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public RefurbishWarningEventArgs(Exception exception)
        {
            // May be null; the exception is stored as given without checks.
            this.LoggerError = exception;
        }

        /// <summary>
        /// Gets the logger error.
        /// </summary>
        /// <value>The logger error.</value>
        public Exception LoggerError { get; private set; }
    }
}
