/*
 * Contract for the refurbish dialog's window: it shows progress with a state, pops up warnings,
 * and closes while keeping the refurbish error in Error for the caller to read.
 */
using System;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog
{
    /// <summary>
    /// Interface for the Refurbish Dialog View.
    /// </summary>
    public interface IRefurbishDialogView
    {
        Exception Error { get; }

        void SetOperationStatus(
            int progressPercentage,
            string message,
            ProgressBarState progressState);

        void CloseRefurbishDialog(Exception refurbishError);
        void ShowWarningDialog(string message);
    }
}
