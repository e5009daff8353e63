// Stand-in for the phone connection library's phone reader and updater, working on the simulated
// phone's text file. Both complete on a worker thread and call back there, as a real connection does.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Nokia.CareSuite;
using Nokia.Omsi.Data;

namespace Nokia.Omsi.Module.v20
{
    public class PhoneInfoResult
    {
        public PhoneInformation PhoneInformation { get; set; }

        public UpdateInformation UpdateInformation { get; set; }
    }

    /// <summary>
    /// Reads the phone and the update available for it.
    /// </summary>
    public class PhoneInfo
    {
        private readonly string phoneFile;

        public PhoneInfo(string phoneFile)
        {
            this.phoneFile = phoneFile;
        }

        public IAsyncResult BeginRead(bool readUpdateInformation, AsyncCallback callback, object state)
        {
            return PhoneFile.Run(() => PhoneFile.Read(this.phoneFile), callback, state);
        }

        /// <summary>
        /// Throws what made the read fail, such as a file that is not a phone.
        /// </summary>
        public PhoneInfoResult EndRead(bool throwOnError, IAsyncResult asyncResult)
        {
            return ((Task<PhoneInfoResult>)asyncResult).GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// Reflashes the phone, reporting its progress; it fails with the phone file's RefurbishError.
    /// </summary>
    public class UpdatePhone
    {
        private const int StepMilliseconds = 300;
        private static readonly string[] Activities = { "Preparing phone", "Erasing user data", "Flashing firmware {0}", "Restoring factory settings", "Refurbish done" };
        private readonly string phoneFile;

        public UpdatePhone(string phoneFile)
        {
            this.phoneFile = phoneFile;
        }

        public event EventHandler<ProgressEventArgs> ProgressEvent;

        public IAsyncResult BeginRefurbish(Firmware firmware, AsyncCallback callback, object state)
        {
            return PhoneFile.Run(() => this.Refurbish(firmware), callback, state);
        }

        public void EndRefurbish(IAsyncResult asyncResult)
        {
            ((Task<bool>)asyncResult).GetAwaiter().GetResult();
        }

        private bool Refurbish(Firmware firmware)
        {
            for (int step = 0; step < Activities.Length; step++)
            {
                string error;
                if (step == 2 && KeyValueFile.Read(this.phoneFile).TryGetValue("RefurbishError", out error))
                {
                    throw new IOException(error);
                }
                var handler = this.ProgressEvent;
                if (handler != null)
                {
                    handler(this, new ProgressEventArgs(step * 100 / (Activities.Length - 1), string.Format(Activities[step], firmware.Version)));
                }
                Thread.Sleep(StepMilliseconds);
            }
            return true;
        }
    }

    /// <summary>
    /// The simulated phone's file, read as a <see cref="KeyValueFile"/> (an empty value counts as
    /// missing), and the worker thread that reads and refurbishes run on.
    /// </summary>
    internal static class PhoneFile
    {
        internal static Task<T> Run<T>(Func<T> work, AsyncCallback callback, object state)
        {
            var completion = new TaskCompletionSource<T>(state);
            Task.Run(() =>
            {
                try
                {
                    completion.SetResult(work());
                }
                catch (Exception exception)
                {
                    completion.SetException(exception);
                }
                if (callback != null)
                {
                    callback(completion.Task);
                }
            });
            return completion.Task;
        }

        internal static PhoneInfoResult Read(string phoneFile)
        {
            var values = KeyValueFile.Read(phoneFile);
            Func<string, string> value = key => values.ContainsKey(key) && values[key].Length > 0 ? values[key] : null;
            if (value("FirmwareVersion") == null)
            {
                throw new InvalidDataException(string.Format("{0} is not a phone file: it has no FirmwareVersion.", phoneFile));
            }
            return new PhoneInfoResult
            {
                PhoneInformation = new PhoneInformation
                {
                    FirmwareVersion = new Firmware { Version = value("FirmwareVersion") },
                    PhoneId = new PhoneId { ImeiNumber = value("Imei"), EsnNumber = value("Esn"), MeId = value("Meid") },
                    ModelName = value("ModelName"),
                    Psn = value("Psn")
                },
                UpdateInformation = new UpdateInformation
                {
                    DefaultFirmware = value("DefaultFirmware") == null ? null : new Firmware { Version = value("DefaultFirmware") }
                }
            };
        }
    }
}
