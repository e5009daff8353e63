// Stand-in for the phone connection library's data types.
using System;

namespace Nokia.Omsi.Data
{
    public class Firmware
    {
        public string Version { get; set; }
    }

    public class PhoneId
    {
        public string ImeiNumber { get; set; }

        public string EsnNumber { get; set; }

        public string MeId { get; set; }
    }

    public class PhoneInformation
    {
        public Firmware FirmwareVersion { get; set; }

        public PhoneId PhoneId { get; set; }

        public string ModelName { get; set; }

        public string Psn { get; set; }
    }

    public class UpdateInformation
    {
        /// <summary>
        /// Null when no update is available for the phone.
        /// </summary>
        public Firmware DefaultFirmware { get; set; }
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int totalActionProgress, string activityName)
        {
            this.TotalActionProgress = totalActionProgress;
            this.ActivityName = activityName;
        }

        /// <summary>
        /// From 0 to 100.
        /// </summary>
        public int TotalActionProgress { get; private set; }

        public string ActivityName { get; private set; }
    }
}
