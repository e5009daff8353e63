/*
 * Contract for the refurbish plug-in's screen: it shows the current and new software versions,
 * toggles the start button, opens the refurbish dialog and reports a software update's success or
 * failure.
 */
using System;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Omsi.Data;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    internal interface IOmsiRefurbishView
    {
        void SetCurrentSoftwareVersion(string softwareVersion);
        void SetNewSoftwareVersion(string softwareVersion);
        void SetStartButtonEnabled(bool enabled);
        /// <summary>
        /// The arguments match the model's Omsi, PhoneInformation, UpdateInformation,
        /// RefurbishLoggerWrapper and Preferences properties, in the order RefurbishDialogView's
        /// constructor takes them.
        /// </summary>
        void ShowRefurbishDialog(IOmsi omsi, PhoneInformation phoneInformation, UpdateInformation updateInformation, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences);
        void ShowSoftwareUpdateSucceeded(string message, bool success);
        void ShowSoftwareUpdateFailed(string message, Exception exception);
    }
}
