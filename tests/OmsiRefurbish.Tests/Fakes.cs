/*
 * Test doubles for the refurbish plug-in. Bench writes a simulated phone file and a preferences
 * file into a fresh temp folder and builds the SimulatedPhone and FilePreferences on them.
 * RecordingView takes the view's place, wiring the real model and presenter to it. When the
 * presenter asks for the refurbish dialog, RecordingView runs a RecordingDialogView through the
 * dialog presenter, blocks until that dialog closes, and passes its error back to the presenter.
 * Each call is recorded as a short text, so tests can wait for and compare sequences; tests in the
 * assembly run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.OmsiRefurbish;
using Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.Omsi.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OmsiRefurbish.Tests
{
    /// <summary>
    /// A folder with a simulated phone's file and a preferences file, removed afterwards.
    /// </summary>
    internal sealed class Bench : IDisposable
    {
        /// <summary>
        /// Keys are separated by \n, which File.ReadAllLines splits on. DefaultFirmware 2.0 is
        /// non-empty, so the simulated read reports an update, while the current version stays 1.0.
        /// </summary>
        public const string Phone = "ModelName=Phone 100 (RM-100)\nImei=356938035643809\nEsn=ESN1\nMeid=MEID1\nPsn=PSN1\nFirmwareVersion=1.0\nDefaultFirmware=2.0\n";

        /// <summary>
        /// The preferences text must end in a newline; otherwise the appended DiagnosticLogPath
        /// line would merge with its last line and corrupt that entry.
        /// </summary>
        public Bench(string phone = Phone, string preferences = "EnableRefurbishLog=true\nRefurbishLogFormat=Default\n")
        {
            this.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);
            this.PhoneFile = Path.Combine(this.Folder, "phone.txt");
            // The log folder is not created here; Logs stays empty until a logger writes the first
            // record and creates it.
            this.LogFolder = Path.Combine(this.Folder, "logs");
            File.WriteAllText(this.PhoneFile, phone);
            File.WriteAllText(Path.Combine(this.Folder, "preferences.txt"), preferences + "DiagnosticLogPath=" + this.LogFolder + "\n");
            // The phone file already exists at this point, so the simulated phone starts
            // connected; deleting PhoneFile disconnects it at the next 200 ms poll.
            this.Omsi = new SimulatedPhone(this.PhoneFile);
            this.Preferences = new FilePreferences(Path.Combine(this.Folder, "preferences.txt"));
        }

        public string Folder { get; private set; }

        public string PhoneFile { get; private set; }

        public string LogFolder { get; private set; }

        public SimulatedPhone Omsi { get; private set; }

        public IPreferences Preferences { get; private set; }

        public string[] Logs
        {
            get { return Directory.Exists(this.LogFolder) ? Directory.GetFiles(this.LogFolder) : new string[0]; }
        }

        /// <summary>
        /// Polls every 10 ms and fails the test with "Timed out." after 10 s. Set pumpMessages when
        /// the condition depends on window messages that must be processed on the calling thread.
        /// </summary>
        public static void WaitFor(Func<bool> condition, bool pumpMessages = false)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "Timed out.");
                if (pumpMessages)
                {
                    Application.DoEvents();
                }
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            // The phone's polling timer is disposed before the folder is deleted; in the other
            // order a tick could see the phone file vanish and raise a disconnect.
            this.Omsi.Dispose();
            Directory.Delete(this.Folder, true);
        }
    }

    internal sealed class RecordingReporter : IActionReporting
    {
        public readonly List<ActionReport> Reports = new List<ActionReport>();

        public void Send(ActionReport report)
        {
            this.Reports.Add(report);
        }
    }

    internal sealed class RecordingLogger : IRefurbishLoggerWrapper
    {
        /// <summary>
        /// Stays null until SetDiagnosticLogDirectory is called, so a test can tell whether it was
        /// called and with which format; WriteLog records nothing.
        /// </summary>
        public EnumLogFileFormat? Format;

        public void SetDiagnosticLogDirectory(string directory, EnumLogFileFormat format)
        {
            this.Format = format;
        }

        public void WriteLog(RefurbishLogInformation information)
        {
        }
    }

    /// <summary>
    /// Stands where RefurbishDialogView does: it records what the presenter shows.
    /// </summary>
    internal sealed class RecordingDialogView : IRefurbishDialogView
    {
        public readonly List<string> Shown = new List<string>();
        public readonly ManualResetEventSlim Closed = new ManualResetEventSlim();

        public Exception Error { get; private set; }

        /// <summary>
        /// Runs the real dialog presenter and model against this recorder and blocks the calling
        /// thread for up to 10 s, until CloseRefurbishDialog signals Closed.
        /// </summary>
        public static RecordingDialogView Refurbish(IOmsi omsi, PhoneInformation phone, UpdateInformation update, IRefurbishLoggerWrapper logger, IPreferences preferences)
        {
            var view = new RecordingDialogView();
            new RefurbishDialogPresenter(view, new RefurbishDialogModel(omsi, phone, update, logger, preferences)).HandleRefurbishDialogViewLoad();
            Assert.True(view.Closed.Wait(TimeSpan.FromSeconds(10)), "The refurbish dialog did not close.");
            return view;
        }

        public void SetOperationStatus(int progressPercentage, string message, ProgressBarState progressState)
        {
            // For example, 50 with "Flashing firmware 2.0" is recorded as "50% Flashing firmware
            // 2.0".
            this.Shown.Add(progressPercentage + "% " + message);
        }

        public void CloseRefurbishDialog(Exception refurbishError)
        {
            // Error is stored before Closed is set, so a thread released by Closed.Wait reads the
            // final error.
            this.Error = refurbishError;
            this.Closed.Set();
        }

        public void ShowWarningDialog(string message)
        {
            this.Shown.Add("warning: " + message);
        }
    }

    /// <summary>
    /// Stands where OmsiRefurbishView does: it joins presenter and model as the view does, and
    /// records what the presenter shows.
    /// </summary>
    internal sealed class RecordingView : IOmsiRefurbishView
    {
        /// <summary>
        /// Guarded by a lock in Add and Shown, because texts may arrive on threads other than the
        /// test's.
        /// </summary>
        private readonly List<string> shown = new List<string>();

        public RecordingView(Bench bench, IRefurbishLoggerWrapper logger = null)
        {
            // Reporter is already set here, since property initializers run before the constructor
            // body. Without a logger, the stub RefurbishLogger writes real files.
            var model = new OmsiRefurbishModel(bench.Omsi, this.Reporter, logger ?? new RefurbishLogger(), bench.Preferences);
            this.Presenter = new OmsiRefurbishPresenter(this, model);
        }

        public OmsiRefurbishPresenter Presenter { get; private set; }

        public RecordingReporter Reporter { get; } = new RecordingReporter();

        public RecordingDialogView Dialog { get; private set; }

        /// <summary>
        /// Called with each text as it is shown, on the thread that shows it.
        /// </summary>
        public Action<string> Showing { get; set; }

        public string[] Shown
        {
            // Returns a copy, so callers can enumerate it while other threads keep adding texts.
            get { lock (this.shown) { return this.shown.ToArray(); } }
        }

        /// <summary>
        /// Activation shows six things: start disabled, the reading started texts, then the read's
        /// start button state and versions.
        /// </summary>
        public void ActivateAndRefurbish()
        {
            this.Presenter.Activate();
            // If activation shows any count other than six, this wait times out instead of
            // clicking Start too early.
            Bench.WaitFor(() => this.Shown.Length == 6);
            this.Presenter.HandleStartButtonClick();
        }

        public string[] WaitFor(params string[] last)
        {
            // Matches on the tail only: with [a, b, c] shown, WaitFor("b", "c") succeeds. While
            // fewer texts exist than were asked for, Take yields a shorter sequence, so the wait
            // continues.
            Bench.WaitFor(() => this.Shown.Reverse().Take(last.Length).Reverse().SequenceEqual(last));
            return this.Shown;
        }

        public void SetCurrentSoftwareVersion(string softwareVersion)
        {
            this.Add("current: " + softwareVersion);
        }

        public void SetNewSoftwareVersion(string softwareVersion)
        {
            this.Add("new: " + softwareVersion);
        }

        public void SetStartButtonEnabled(bool enabled)
        {
            // A bool is formatted as True or False, so a call with true is recorded as "start:
            // True".
            this.Add("start: " + enabled);
        }

        public void ShowRefurbishDialog(IOmsi omsi, PhoneInformation phoneInformation, UpdateInformation updateInformation, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences)
        {
            this.Dialog = RecordingDialogView.Refurbish(omsi, phoneInformation, updateInformation, refurbishLoggerWrapper, preferences);
            // The dialog has closed by this point, so the presenter gets the error the dialog
            // closed with, which is null if it closed without one.
            this.Presenter.HandleOperationCompleted(this.Dialog.Error);
        }

        public void ShowSoftwareUpdateSucceeded(string message, bool success)
        {
            this.Add("succeeded: " + message);
        }

        public void ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            this.Add("failed: " + message + ": " + exception.Message);
        }

        private void Add(string text)
        {
            lock (this.shown)
            {
                this.shown.Add(text);
            }
            // Invoked after the lock is released, so a callback that waits for other threads to
            // record texts does not block them.
            this.Showing?.Invoke(text);
        }
    }
}
