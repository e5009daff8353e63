/*
 * A WinForms plug-in area that builds its own model and presenter and carries out the presenter's
 * view calls. Each setter and message method checks InvokeRequired and calls itself again through
 * Invoke. Model events can arrive from the phone-info read callback, so this moves the work onto
 * the control's thread. Activation and deactivation pass through to the presenter in the same way.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.OmsiRefurbish.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog;
using Nokia.Omsi.Data;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    [FeatureImplementation("OMSI"), 
     PlugIn,
     Feature("Refurbish", typeof(Resources), "Feature_DisplayName", "Refurbish")]
    public sealed partial class OmsiRefurbishView : Nokia.CareSuite.UI.Controls.PlugInArea, IOmsiRefurbishView,  IActivatable
    {
        /// <summary>
        /// Owns the model through this presenter; the view keeps no other reference to the model.
        /// </summary>
        private readonly OmsiRefurbishPresenter presenter;

        public OmsiRefurbishView(IOmsi omsi, IActionReporting reportSender,
                                 RefurbishLoggerWrapper.IRefurbishLoggerWrapper refurbishLoggerWrapper,
                                 Preferences.IPreferences preferences)
        {
            InitializeComponent();
            // The dependencies passed in go only to the model; the view reads them later through
            // the presenter's call to ShowRefurbishDialog.
            IOmsiRefurbishModel model = new OmsiRefurbishModel(omsi, reportSender, refurbishLoggerWrapper, preferences);

            this.presenter = new OmsiRefurbishPresenter(this, model);
        }

        void IOmsiRefurbishView.SetCurrentSoftwareVersion(string softwareVersion)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the same method again, where
                // InvokeRequired is false.
                this.Invoke(new Action<string>(((IOmsiRefurbishView)this).SetCurrentSoftwareVersion), softwareVersion);
                return;
            }
            this.CurrentSoftwareVersionValue.Text = softwareVersion;
        }

        void IOmsiRefurbishView.SetNewSoftwareVersion(string softwareVersion)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(((IOmsiRefurbishView)this).SetNewSoftwareVersion), softwareVersion);
                return;
            }
            this.NewSoftwareVersionValue.Text = softwareVersion;
        }

        void IOmsiRefurbishView.SetStartButtonEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(((IOmsiRefurbishView)this).SetStartButtonEnabled), enabled);
                return;
            }
            this.StartButton.Enabled = enabled;
        }

        void IOmsiRefurbishView.ShowRefurbishDialog(IOmsi omsi, PhoneInformation phoneInformation,
                UpdateInformation updateInformation, RefurbishLoggerWrapper.IRefurbishLoggerWrapper refurbishLoggerWrapper, Preferences.IPreferences preferences)
        {
            // The dialog is disposed when this block ends, after its Error has been read and
            // passed on.
            using (var view = new RefurbishDialogView(omsi, phoneInformation, updateInformation, refurbishLoggerWrapper, preferences))
            {
                // ShowDialog blocks until the dialog closes, so HandleOperationCompleted runs only
                // after the refurbish finishes or is abandoned.
                view.ShowDialog();
                this.presenter.HandleOperationCompleted(view.Error);
            }
        }

        void IOmsiRefurbishView.ShowSoftwareUpdateSucceeded(string message, bool success)
        {
            if (this.InvokeRequired)
            {
                // The lambda captures message and success, so the call made on the UI thread gets
                // the same arguments.
                this.Invoke(new MethodInvoker(() => ((IOmsiRefurbishView)this).ShowSoftwareUpdateSucceeded(message, success)));

                return;
            }

            using (var dialog = new MessageDialog(
                message,
                (success ? Properties.Resources.Success : Properties.Resources.Aborted)))
            {
                dialog.ShowDialog(this);
            }
        }

        void IOmsiRefurbishView.ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ((IOmsiRefurbishView)this).ShowSoftwareUpdateFailed(message, exception)));
                return;
            }


            // The exception is handed to the dialog with the failure message.
            using (var dialog = new ExceptionDialog(message, exception))
            {
                dialog.ShowDialog(this);
            }
        }

        #region IActivatable Members
        /// <summary>
        /// Activates this instance.
        /// </summary>
        void IActivatable.Activate()
        {
            if (this.InvokeRequired)
            {
                // Marshals to the UI thread so that the presenter's Activate runs there.
                this.Invoke((MethodInvoker)((IActivatable)this).Activate);
                return;
            }
            this.presenter.Activate();
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        void IActivatable.Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)((IActivatable)this).Deactivate);
                return;
            }
            this.presenter.Deactivate();
        }
        #endregion

        private void HandleStartButtonClick(object sender, EventArgs e)
        {
            this.presenter.HandleStartButtonClick();
        }

        #region Dispose

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), then always lets the
        /// base class clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
