/*
 * Events the refurbish dialog model raises once StartRefurbish runs: progress updates, completion,
 * and warnings taken from the refurbish log.
 */
using System;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog
{
    /// <summary>
    /// Interface for the Refurbish Dialog Model.
    /// </summary>
    public interface IRefurbishDialogModel
    {
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        event EventHandler<RefurbishCompletedEventArgs> RefurbishCompleted;
        event EventHandler<RefurbishWarningEventArgs> RefurbishLogWarningAppeared;

        void StartRefurbish();
    }
}
