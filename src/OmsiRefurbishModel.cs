/*
 * Keeps the refurbish state for the connected phone and publishes it as two events. Activate
 * subscribes to the OMSI state change and at once replays the current state through the same
 * handler. Each state change first turns refurbish off. A connected product then starts an
 * asynchronous phone-info read, and a disconnect clears both versions. When the read completes,
 * the callback stores the phone and update information and turns refurbish on only when a default
 * firmware exists. These events can be raised from the read callback, so listeners such as the
 * view move the work onto their own thread.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.PlugIns.OmsiRefurbish.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Omsi.Data;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    /// <summary>
    /// The model only stores preferences and hands them on through the Preferences property; it
    /// never reads them itself.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "preferences", Justification = "Not all Care Suite UIs use the preferences but OMSI needs them.")]
    internal sealed class OmsiRefurbishModel : IOmsiRefurbishModel, IActivatable
    {
        /// <summary>
        /// Used only by PrepareAndSendReport.
        /// </summary>
        private readonly IActionReporting reportSender;
        /// <summary>
        /// Holds the reader of the latest read; cleared once a read finishes. Each read also passes
        /// its reader as its state, so the completion callback ends it on the reader that began it
        /// even when a newer read has replaced this one.
        /// </summary>
        private Nokia.Omsi.Module.v20.PhoneInfo phoneInfoReader;
        /// <summary>
        /// Holds the reading-started message while a read runs, the firmware version after a
        /// successful read, and null when nothing is known; the presenter turns null into a
        /// not-available text.
        /// </summary>
        private string currentSoftwareVersion;
        /// <summary>
        /// Null when there is no default firmware, when the read fails, or when no product is
        /// connected.
        /// </summary>
        private string newSoftwareVersion;

        /// <summary>
        /// Only stores its arguments and validates none; nothing is read or raised until Activate.
        /// </summary>
        public OmsiRefurbishModel(IOmsi omsi, IActionReporting reportSender, RefurbishLoggerWrapper.IRefurbishLoggerWrapper refurbishLoggerWrapper, Preferences.IPreferences preferences)
        {
            this.Omsi = omsi;
            this.reportSender = reportSender;
            this.RefurbishLoggerWrapper = refurbishLoggerWrapper;
            this.Preferences = preferences;
        }

        public event EventHandler<PhoneInfoChangedEventArgs> PhoneInfoChanged;

        public event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        public IOmsi Omsi { get; private set; }

        /// <summary>
        /// Stays null until a read succeeds and is reset to null when a read fails; a disconnect
        /// does not clear it.
        /// </summary>
        public Nokia.Omsi.Data.PhoneInformation PhoneInformation { get; private set; }

        public UpdateInformation UpdateInformation { get; private set; }

        public RefurbishLoggerWrapper.IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; private set; }

        public Preferences.IPreferences Preferences { get; private set; }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Subscribe before replaying the current state, so a change that arrives right after
            // the replay is not lost.
            this.Omsi.StateChanged += HandleOmsiStateChanged;
            // The null old state marks this as a replay of the present connection, not a real
            // transition.
            OmsiStateChangedEventArgs e = new OmsiStateChangedEventArgs(null, new OmsiState(this.Omsi.ConnectionId, this.Omsi.IsProductConnected, this.Omsi.IsReady));
            HandleOmsiStateChanged(this.Omsi, e);            
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            // Only unsubscribes; a read that is already running still completes and raises its
            // events.
            this.Omsi.StateChanged -= HandleOmsiStateChanged;
        }
        
        /// <summary>
        /// Sends report (Success or Failure).
        /// </summary>
        /// <param name="operationCompletedException">The exception that occured during operation.</param>
        public void PrepareAndSendReport(Exception operationCompletedException)
        {
            // One null check chooses both the status and the summary: a null exception means
            // Success with the completed text.
            ActionStatus status = operationCompletedException == null ? ActionStatus.Success : ActionStatus.Failure;
            string summary = (operationCompletedException == null) ?
                Resources.Report_Text_RefurbishCompleted : Resources.Report_Text_RefurbishFailed;

            var report = new ActionReport(Resources.Report_Feature_OmsiRefurbish,
                                                Resources.Report_Action_Refurbish,
                                                status,
                                                operationCompletedException,
                                                summary);

            this.reportSender.Send(report);            
        }

        private void HandleOmsiStateChanged(object sender, OmsiStateChangedEventArgs e)
        {
            // Refurbish is turned off on every change before anything else, so Start stays
            // disabled while a new read runs and after a disconnect.
            this.OnRefurbishAvailableChanged(new RefurbishAvailableChangedEventArgs(false));
            if (e.NewState.IsProductConnected)
            {
                this.ReadPhoneInfo();
            }
            else
            {
                 // A disconnect publishes null for both versions, which the presenter shows as
                 // not-available texts.
                 this.newSoftwareVersion = null;
                 this.currentSoftwareVersion = null;
                 this.OnPhoneInfoChanged(new PhoneInfoChangedEventArgs(this.newSoftwareVersion, this.currentSoftwareVersion));
            }
        }

        private void ReadPhoneInfo()
        {
            // Both fields show the reading-started message until the completion callback replaces
            // them.
            this.currentSoftwareVersion = Resources.ProgressChangedMessage_PhoneInfoReadingStarted;
            this.newSoftwareVersion = Resources.ProgressChangedMessage_PhoneInfoReadingStarted;
            OnPhoneInfoChanged(new PhoneInfoChangedEventArgs(this.newSoftwareVersion, this.currentSoftwareVersion));

            this.phoneInfoReader = this.Omsi.GetPhoneInfo();
            // HandlePhoneInfoReadingCompleted is the continuation; the reader itself goes in as
            // the async state.
            this.phoneInfoReader.BeginRead(true, HandlePhoneInfoReadingCompleted, this.phoneInfoReader);
        }

        private void HandlePhoneInfoReadingCompleted(IAsyncResult asyncResult)
        {
            try
            {
                // A failure in EndRead or in any later step of this block goes to the catch below.
                var phoneInfoResult = ((Nokia.Omsi.Module.v20.PhoneInfo)asyncResult.AsyncState).EndRead(false, asyncResult);
                this.PhoneInformation = phoneInfoResult.PhoneInformation;
                this.UpdateInformation = phoneInfoResult.UpdateInformation;
                // A null PhoneInformation or FirmwareVersion throws here and ends in the catch
                // path.
                this.currentSoftwareVersion = this.PhoneInformation.FirmwareVersion.Version;
                
                // Refurbish is available only when the update information names a default
                // firmware.
                if(this.UpdateInformation.DefaultFirmware == null)
                {
                    this.newSoftwareVersion = null;
                    OnRefurbishAvailableChanged(new RefurbishAvailableChangedEventArgs(false));
                }
                else
                {
                    this.newSoftwareVersion = this.UpdateInformation.DefaultFirmware.Version;
                    OnRefurbishAvailableChanged(new RefurbishAvailableChangedEventArgs(true));
                }
            }
            catch (Exception exception)
            {
                // Any failure resets all four values and turns refurbish off, then traces the
                // exception instead of rethrowing it.
                this.PhoneInformation = null;
                this.UpdateInformation = null;
                this.newSoftwareVersion = null;
                this.currentSoftwareVersion = null;
                OnRefurbishAvailableChanged(new RefurbishAvailableChangedEventArgs(false));
                Nokia.CareSuite.Diagnostics.Tracer<OmsiRefurbishModel>.WriteError(exception);
                
            }
            finally
            {
                this.phoneInfoReader = null;
                // Runs on success and on failure, so listeners always get the final versions,
                // after the availability event.
                OnPhoneInfoChanged(new PhoneInfoChangedEventArgs(this.newSoftwareVersion, this.currentSoftwareVersion));
            }
        }

        private void OnPhoneInfoChanged(PhoneInfoChangedEventArgs e)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave a null to invoke.
            var phoneInfoChanged = this.PhoneInfoChanged;
            if (phoneInfoChanged != null)
            {
                phoneInfoChanged(this, e);
            }
        }

        private void OnRefurbishAvailableChanged(RefurbishAvailableChangedEventArgs e)
        {
            var refurbishAvailableChanged = this.RefurbishAvailableChanged;
            if (refurbishAvailableChanged != null)
            {
                refurbishAvailableChanged(this, e);
            }
        }
    }
}
