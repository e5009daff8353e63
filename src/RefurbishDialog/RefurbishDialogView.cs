/*
 * Refurbish progress dialog that creates its own model and presenter, shows progress in a status
 * control, and closes carrying the refurbish error. Each public method can be called from any
 * thread: off the UI thread it re-invokes itself through Invoke and returns. The form's Load event
 * hands control to the presenter.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.Omsi.Data;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog
{
    public partial class RefurbishDialogView : CareSuite.UI.Controls.Dialogs.WorkerDialog, IRefurbishDialogView
    {
        public RefurbishDialogView(IOmsi omsi, PhoneInformation phoneInformation, UpdateInformation updateInformation, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences)
        {
            // Presenter is assigned before InitializeComponent wires the Load handler, so
            // HandleRefurbishDialogViewLoad can always reach it.
            var model = new RefurbishDialogModel(omsi, phoneInformation, updateInformation, refurbishLoggerWrapper, preferences);
            Presenter = new RefurbishDialogPresenter(this, model);
            InitializeComponent();
        }

        /// <summary>
        /// Set only by CloseRefurbishDialog, so the caller can read the outcome after the dialog is
        /// gone.
        /// </summary>
        public Exception Error { get; set; }

        private RefurbishDialogPresenter Presenter { get; set; }

        public void SetOperationStatus(int progressPercentage, string message, ProgressBarState progressState)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the worker waits for the UI update. The return keeps
                // it from touching the controls itself.
                Invoke(new SetOperationStatusCallback(SetOperationStatus), progressPercentage, message, progressState);
                return;
            }

            plugInStatus.ProgressBar.Value = progressPercentage;
            plugInStatus.ProgressBar.ProgressBarState = progressState;
            plugInStatus.ProgressBar.Text = message;
        }

        public void CloseRefurbishDialog(Exception refurbishError)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => CloseRefurbishDialog(refurbishError)));
                return;
            }

            Error = refurbishError;
            // Close ends ShowDialog and enables the owner again, which Dispose alone does not do
            // everywhere; null means the refurbish finished without error.
            Close();
            // Dispose comes after Close, so no control is used once this method returns.
            Dispose();
        }

        public void ShowWarningDialog(string message)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => ShowWarningDialog(message)));
                return;
            }

            // ShowDialog blocks the UI thread until OK is pressed. Because Invoke waits, any
            // worker calling this method blocks as well, and the using block disposes the dialog
            // afterwards.
            using (var dialog = new CareSuite.UI.Controls.WarningDialog.WarningDialog(message, MessageBoxButtons.OK))
            {
                dialog.ShowDialog();
            }
        }

        private void HandleRefurbishDialogViewLoad(object sender, EventArgs e)
        {
            Presenter.HandleRefurbishDialogViewLoad();
        }
    }
}
