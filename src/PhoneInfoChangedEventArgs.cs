/*
 * Carries the two version strings published by the model. The constructor takes the new version
 * first, and a null value means the version is not known.
 */
using System;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    class PhoneInfoChangedEventArgs : EventArgs
    {
        public PhoneInfoChangedEventArgs(string newSoftwareVersion, string currentSoftwareVersion)
        {
            this.NewSoftwareVersion = newSoftwareVersion;
            this.CurrentSoftwareVersion = currentSoftwareVersion;
        }

        public string NewSoftwareVersion { get; private set; }

        public string CurrentSoftwareVersion { get; private set; }
    }
}
