/*
 * Runs a phone refurbish through the phone updater and reports progress, completion and
 * log-writing warnings as events. StartRefurbish gathers log details, subscribes to progress and
 * begins the asynchronous refurbish; the completion callback ends it, records success or the error
 * text, writes the refurbish log as the preferences direct, raises RefurbishCompleted and finally
 * unsubscribes from progress. Log failures surface only as RefurbishLogWarningAppeared, so the
 * refurbish outcome is reported whether or not logging works.
 */
namespace Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog
{
    using System;
    using ProductAdaptation;
    using Omsi;
    using Omsi.Data;
    using Omsi.Module.v20;
    using Preferences;
    using RefurbishLoggerWrapper;
    using Diagnostics;

    public class RefurbishDialogModel : IRefurbishDialogModel
    {
        private readonly IOmsi omsi;
        private readonly PhoneInformation phoneInformation;
        private readonly UpdateInformation updateInformation;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;

        /// <summary>
        /// Set by StartRefurbish and read by the completion callback; both are replaced on each
        /// start.
        /// </summary>
        private UpdatePhone phoneUpdater;
        private RefurbishLogInformation refurbishLogInformation;

        public RefurbishDialogModel(IOmsi omsi, PhoneInformation phoneInformation, UpdateInformation updateInformation, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences)
        {
            this.omsi = omsi;
            this.phoneInformation = phoneInformation;
            this.updateInformation = updateInformation;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<RefurbishCompletedEventArgs> RefurbishCompleted;

        public event EventHandler<RefurbishWarningEventArgs> RefurbishLogWarningAppeared;

        public void StartRefurbish()
        {
            // Log details are captured before the refurbish begins so the completion callback has
            // them, and progress is subscribed before BeginRefurbish so early progress events are
            // not missed.
            refurbishLogInformation = CollectRefurbishLogInformation(phoneInformation, updateInformation);
            phoneUpdater = omsi.GetUpdatePhone(phoneInformation.PhoneId);
            phoneUpdater.ProgressEvent += HandlePhoneUpdaterProgressEvent;
            phoneUpdater.BeginRefurbish(updateInformation.DefaultFirmware, HandleUpdatePhoneRefurbishCompleted, null);
        }

        private EnumLogFileFormat ParseFileFormat(string format)
        {
            // Matching ignores case; an unrecognised value maps to Default, and a null value
            // throws, which TryWriteRefurbishLog turns into a warning.
            switch (format.ToLower())
            {
                case "default":
                    return EnumLogFileFormat.Default;
                case "xml":
                    return EnumLogFileFormat.Xml;
                case "csv":
                    return EnumLogFileFormat.Csv;
                case "at&t xml":
                    return EnumLogFileFormat.AtAndTXml;
            }
            return EnumLogFileFormat.Default;
        }

        private RefurbishLogInformation CollectRefurbishLogInformation(PhoneInformation phoneInformation, UpdateInformation updateInformation)
        {
            return new RefurbishLogInformation
            {
                Esn = phoneInformation.PhoneId.EsnNumber,
                FirmwareVersion = updateInformation.DefaultFirmware.Version,
                Imei = phoneInformation.PhoneId.ImeiNumber,
                Meid = phoneInformation.PhoneId.MeId,
                ModelName = ParseModelName(phoneInformation.ModelName, true),
                Psn = phoneInformation.Psn,
                TypeDesignator = ParseModelName(phoneInformation.ModelName, false)
            };
        }

        /// <summary>
        /// Splits a name such as "Abc 12 (XY-34)": with the bracket at index 7, the model name is
        /// Substring(0, 6) = "Abc 12" and the type designator is Substring(8, 14 - 7 - 2) =
        /// "XY-34", dropping the separating space and the closing bracket.
        /// </summary>
        private string ParseModelName(string modelName, bool readModelName)
        {
            try
            {
                if (modelName.Contains("("))
                {
                    int bracketIndex = modelName.IndexOf("(");
                    return readModelName ? modelName.Substring(0, bracketIndex - 1) : modelName.Substring(bracketIndex + 1, modelName.Length - bracketIndex - 2);
                }
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteWarning(ex);
            }

            // Null results for a name without a bracket, and also for a null name or a bracket at
            // index 0, whose exceptions are traced as warnings above.
            return null;
        }

        private void HandleUpdatePhoneRefurbishCompleted(IAsyncResult asyncResult)
        {
            try
            {
                // EndRefurbish rethrows a failure of the asynchronous refurbish, so the success
                // flag is set only after it returns.
                phoneUpdater.EndRefurbish(asyncResult);
                refurbishLogInformation.RefurbishSucceed = true;
                refurbishLogInformation.RefurbishErrorText = null;
                TryWriteRefurbishLog();
                OnRefurbishCompleted(new RefurbishCompletedEventArgs(null));
            }
            // Only a failed refurbish is caught here, so a completion handler that throws after a
            // success does not turn it into a failure or raise RefurbishCompleted twice.
            catch (Exception exception) when (!refurbishLogInformation.RefurbishSucceed)
            {
                refurbishLogInformation.RefurbishSucceed = false;
                refurbishLogInformation.RefurbishErrorText = exception.Message;
                // The log is written before the completion event in both branches, so any logging
                // warning reaches listeners before completion is reported.
                TryWriteRefurbishLog();
                OnRefurbishCompleted(new RefurbishCompletedEventArgs(exception));
            }
            finally
            {
                // Runs on every outcome, so the model stops relaying progress from this updater
                // once the refurbish has ended.
                phoneUpdater.ProgressEvent -= HandlePhoneUpdaterProgressEvent;
            }
        }

        /// <summary>
        /// The log directory and format are always set, even when logging is disabled. Any exception,
        /// such as a missing preference, becomes a warning event, so the log never changes the
        /// refurbish outcome.
        /// </summary>
        private void TryWriteRefurbishLog()
        {
            try
            {
                var settingsReader = preferences.GetApplicationPreferenceAccessor();

                var logWritingEnabled = settingsReader.Read<bool>("EnableRefurbishLog");
                var logFolderPath = settingsReader.Read<string>("DiagnosticLogPath");
                var fileFormat = settingsReader.Read<string>("RefurbishLogFormat");
                var fileFormatEnum = ParseFileFormat(fileFormat);

                // The directory and format are passed before the enable check; WriteLog then uses
                // the details gathered at start plus the outcome set by the caller.
                refurbishLoggerWrapper.SetDiagnosticLogDirectory(logFolderPath, fileFormatEnum);
                if (logWritingEnabled)
                {
                    refurbishLoggerWrapper.WriteLog(refurbishLogInformation);
                }
            }
            catch (Exception exception)
            {
                OnWarningAppeared(new RefurbishWarningEventArgs(exception));
            }
        }

        private void OnWarningAppeared(RefurbishWarningEventArgs refurbishWarningEventArgs)
        {
            // Each raiser copies the delegate to a local before the null check, so a listener
            // unsubscribing on another thread between check and call cannot cause a
            // NullReferenceException.
            var handler = RefurbishLogWarningAppeared;
            if(handler != null)
            {
                handler(this, refurbishWarningEventArgs);
            }
        }

        private void HandlePhoneUpdaterProgressEvent(object sender, ProgressEventArgs e)
        {
            // Only the total progress and the activity name are forwarded.
            OnProgressChanged(new ProgressChangedEventArgs(e.TotalActionProgress, e.ActivityName));
        }

        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            var handler = ProgressChanged;
            if(handler != null)
            {
                handler(this, e);
            }
        }

        private void OnRefurbishCompleted(RefurbishCompletedEventArgs e)
        {
            var handler = RefurbishCompleted;
            if(handler != null)
            {
                handler(this, e);
            }
        }
    }
}
