// Stand-in for the host's product adaptation: the phone connection interface and its state, and
// SimulatedPhone, a phone described by a text file that counts as connected while the file exists.
using System;
using System.IO;
using System.Threading;
using Nokia.Omsi.Data;
using Nokia.Omsi.Module.v20;

namespace Nokia.CareSuite.ProductAdaptation
{
    public interface IActivatable
    {
        void Activate();
        void Deactivate();
    }

    public interface IOmsi
    {
        event EventHandler<OmsiStateChangedEventArgs> StateChanged;

        string ConnectionId { get; }
        bool IsProductConnected { get; }
        bool IsReady { get; }

        PhoneInfo GetPhoneInfo();
        UpdatePhone GetUpdatePhone(PhoneId phoneId);
    }

    public class OmsiState
    {
        public OmsiState(string connectionId, bool isProductConnected, bool isReady)
        {
            this.IsProductConnected = isProductConnected;
        }

        public bool IsProductConnected { get; private set; }
    }

    public class OmsiStateChangedEventArgs : EventArgs
    {
        public OmsiStateChangedEventArgs(OmsiState oldState, OmsiState newState)
        {
            this.NewState = newState;
        }

        public OmsiState NewState { get; private set; }
    }

    /// <summary>
    /// Watches the phone file; removing it disconnects the phone and putting it back connects it.
    /// </summary>
    public sealed class SimulatedPhone : IOmsi, IDisposable
    {
        private readonly string phoneFile;
        private readonly Timer watcher;

        public SimulatedPhone(string phoneFile)
        {
            this.phoneFile = Path.GetFullPath(phoneFile);
            this.IsProductConnected = File.Exists(this.phoneFile);
            this.watcher = new Timer(state => this.CheckConnection(), null, 200, 200);
        }

        public event EventHandler<OmsiStateChangedEventArgs> StateChanged;

        public string ConnectionId
        {
            get { return this.phoneFile; }
        }

        public bool IsProductConnected { get; private set; }

        public bool IsReady
        {
            get { return this.IsProductConnected; }
        }

        public PhoneInfo GetPhoneInfo()
        {
            return new PhoneInfo(this.phoneFile);
        }

        public UpdatePhone GetUpdatePhone(PhoneId phoneId)
        {
            return new UpdatePhone(this.phoneFile);
        }

        public void Dispose()
        {
            this.watcher.Dispose();
        }

        private void CheckConnection()
        {
            lock (this.watcher)
            {
                if (File.Exists(this.phoneFile) == this.IsProductConnected)
                {
                    return;
                }
                var oldState = new OmsiState(this.ConnectionId, this.IsProductConnected, this.IsReady);
                this.IsProductConnected = !this.IsProductConnected;
                var handler = this.StateChanged;
                if (handler != null)
                {
                    handler(this, new OmsiStateChangedEventArgs(oldState, new OmsiState(this.ConnectionId, this.IsProductConnected, this.IsReady)));
                }
            }
        }
    }
}
