/*
 * Connects the model to the view. Model events become text and button-state calls on the view, and
 * a Start click opens the refurbish dialog with the model's current data. When the dialog closes,
 * the presenter shows a success or failure message and then has the model send a report. It
 * subscribes in its constructor, not in Activate, so Deactivate stops the model's OMSI updates but
 * keeps these handlers attached.
 */
using System;
using Nokia.CareSuite.PlugIns.OmsiRefurbish.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Omsi.Data;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    internal sealed class OmsiRefurbishPresenter : IActivatable
    {
        private readonly IOmsiRefurbishView view;
        private readonly IOmsiRefurbishModel model;

        public OmsiRefurbishPresenter(IOmsiRefurbishView view, IOmsiRefurbishModel model)
        {
            this.view = view;
            this.model = model;
            this.model.PhoneInfoChanged += HandleModelPhoneInfoChanged;
            this.model.RefurbishAvailableChanged += HandleModelRefurbishAvailableChanged;
        }

        public void HandleStartButtonClick()
        {

            // Passes the model's data as it stands; Start is enabled only after a read found a
            // default firmware.
            this.view.ShowRefurbishDialog(this.model.Omsi, this.model.PhoneInformation,
                                          this.model.UpdateInformation, this.model.RefurbishLoggerWrapper, this.model.Preferences);
            
        }

        #region IActivatable Members

        public void Activate()
        {
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

        #endregion

        /// <summary>
        /// A null error means success. The message dialog is shown before the report is sent.
        /// </summary>
        public void HandleOperationCompleted(Exception refurbishError)
        {
            if(refurbishError == null)
            {
                this.view.ShowSoftwareUpdateSucceeded(Resources.OperationCompletedMessage_RefurbishCompleted, true);
                
            }
            else
            {
                this.view.ShowSoftwareUpdateFailed(Resources.OperationCompletedMessage_RefurbishFailed, refurbishError);

            }
            // The report is sent with the same error, so its status matches the dialog that was
            // shown.
            this.model.PrepareAndSendReport(refurbishError);
        }

        private void HandleModelPhoneInfoChanged(object sender, PhoneInfoChangedEventArgs e)
        {
            // A null from the model, meaning disconnected or a failed read, becomes a readable
            // placeholder text.
            var currentSoftwareVersion = e.CurrentSoftwareVersion ?? Resources.SoftwareVersion_NotAvailable;
            var newSoftwareVersion = e.NewSoftwareVersion ?? Resources.UpdateSoftwareVersion_NotFound;
            this.view.SetCurrentSoftwareVersion(currentSoftwareVersion);
            this.view.SetNewSoftwareVersion(newSoftwareVersion);            
        }

        private void HandleModelRefurbishAvailableChanged(object sender, RefurbishAvailableChangedEventArgs e)
        {
            // The flag from the model decides directly whether Start is enabled.
            this.view.SetStartButtonEnabled(e.IsRefurbishAvailable);
        }
    }
}
