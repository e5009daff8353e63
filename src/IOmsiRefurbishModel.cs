/*
 * Contract for the refurbish plug-in's model: it raises events when phone information or refurbish
 * availability changes, exposes the objects needed to open a refurbish dialog, and turns an
 * operation's outcome exception into a sent report.
 */
using System;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Omsi.Data;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    internal interface IOmsiRefurbishModel : IActivatable
    {
        event EventHandler<PhoneInfoChangedEventArgs> PhoneInfoChanged;
        event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        IOmsi Omsi { get; }
        PhoneInformation PhoneInformation { get; }
        UpdateInformation UpdateInformation { get; }
        IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; }
        IPreferences Preferences { get; }

        /// <summary>
        /// The exception describes how the operation ended.
        /// </summary>
        void PrepareAndSendReport(Exception operationCompletedException);
    }
}
