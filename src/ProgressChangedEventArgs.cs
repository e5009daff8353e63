using System;
using Nokia.CareSuite.PlugIns.OmsiRefurbish.Properties;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    /// <summary>
    /// Contains state information and event data associated with an <c>ProgressChanged</c> event.
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressChangedEventArgs"/> class.
        /// </summary>
        /// <param name="progressPercentage">The progress percentage.</param>
        /// <param name="message">The informational message about the operation progress.</param>
        /// <exception cref="ArgumentException">The <paramref name="progressPercentage"/> is less than 0 or is bigger than 100.</exception>
        /// <exception cref="ArgumentNullException">The <paramref name="message"/> is <b>null</b>.</exception>
        public ProgressChangedEventArgs(int progressPercentage, string message)
        {
            // Both bounds are inclusive, so 0 and 100 are accepted; -1 or 101 throws before any
            // property is set, so a constructed instance always holds a value in 0..100.
            if (progressPercentage < 0 || 100 < progressPercentage)
            {
                throw new ArgumentException(Resources.ArgumentException_ProgressPercentageMustBeBetween0and100, "progressPercentage");
            }

            // An empty message is accepted; only null is rejected, so handlers can read Message
            // without a null check.
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            this.ProgressPercentage = progressPercentage;
            this.Message = message;
        }

        /// <summary>
        /// Gets the progress percentage.
        /// </summary>
        /// <value>The progress percentage.</value>
        public int ProgressPercentage { get; private set; }
        
        /// <summary>
        /// Gets the informational message about the operation progress.
        /// </summary>
        /// <value>The informational message about the operation progress.</value>
        public string Message { get; private set; }
    }
}
