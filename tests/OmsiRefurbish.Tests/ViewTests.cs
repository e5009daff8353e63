/*
 * Covers the Windows Forms side: resource loading for the plug-in view and its dialogs, the host
 * window's activate and deactivate cycle, the start button running the refurbish dialog, and the
 * exception dialog's copy button. Controls are located by name through the Find helper, so
 * renaming a control in a form breaks these tests. The host window is built by the host program
 * from the bench's phone and preferences, and its labels are checked after the bench's polling
 * wait reports the read finished.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.OmsiRefurbish;
using Nokia.CareSuite.PlugIns.OmsiRefurbish.Properties;
using Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Xunit;

namespace OmsiRefurbish.Tests
{
    public class ViewTests
    {
        [Fact]
        public void View_and_dialogs_load_their_resources()
        {
            using (var bench = new Bench())
            using (new OmsiRefurbishView(bench.Omsi, new RecordingReporter(), new RefurbishLogger(), bench.Preferences))
            using (var refurbishDialog = new RefurbishDialogView(bench.Omsi, null, null, null, null))
            using (var messageDialog = new MessageDialog("Refurbish completed.", Resources.Success))
            using (var exceptionDialog = new ExceptionDialog("Refurbish failed", new Exception("error")))
            {
                Assert.NotNull(refurbishDialog.Icon);
                Assert.NotNull(messageDialog.Icon);
                Assert.NotNull(exceptionDialog.Icon);
            }

            // Every static non-public resource property except the manager and culture accessors
            // must return a non-null value, which catches a resource that is named but absent; the
            // property name serves as the failure message.
            var resources = typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(property => property.PropertyType != typeof(ResourceManager) && property.PropertyType != typeof(CultureInfo));
            Assert.All(resources, property => Assert.True(property.GetValue(null) != null, property.Name));
        }

        [Fact]
        public void Host_window_activates_the_plug_in_and_closing_it_deactivates()
        {
            using (var bench = new Bench())
            {
                var window = Host.Program.CreateHostWindow(bench.Omsi, new RecordingReporter(), bench.Preferences);
                var current = Find<Label>(window, "CurrentSoftwareVersionValue");
                window.Show();
                // Waiting on the new version label means the read has finished and both labels
                // hold their final values.
                Bench.WaitFor(() => Find<Label>(window, "NewSoftwareVersionValue").Text == "2.0", true);
                Assert.Equal("1.0", current.Text);
                Assert.True(Find<Button>(window, "StartButton").Enabled);

                // After closing, deleting the phone file and waiting must leave the current label
                // unchanged, showing the plug-in no longer reacts to the phone.
                window.Close();
                File.Delete(bench.PhoneFile);
                Thread.Sleep(600);
                Assert.Equal("1.0", current.Text);
            }
        }

        [Fact]
        public void Start_runs_the_refurbish_dialog_which_closes_itself_and_leaves_the_window_usable()
        {
            using (var bench = new Bench())
            using (var window = Host.Program.CreateHostWindow(bench.Omsi, new RecordingReporter(), bench.Preferences))
            using (var closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                var start = Find<Button>(window, "StartButton");
                window.Show();
                Bench.WaitFor(() => start.Enabled, true);
                var outcomes = new List<string>();
                // A Windows Forms timer ticks on the UI thread while a dialog runs its own message
                // loop, so it can record each open message dialog's label text and close it.
                closer.Tick += (sender, e) =>
                {
                    foreach (var dialog in Application.OpenForms.OfType<MessageDialog>().ToList())
                    {
                        outcomes.Add(Find<Label>(dialog, "errorMessageLabel").Text);
                        dialog.Close();
                    }
                };
                closer.Start();

                // The assertions right after the click expect it to return only once the refurbish
                // dialog has closed itself and the timer has dismissed the outcome dialog.
                start.PerformClick();

                Assert.Equal(new[] { "Refurbish completed." }, outcomes);
                Assert.True(window.Enabled);
            }
        }

        [Fact]
        public void Exception_dialog_copies_the_message_and_stack_trace()
        {
            Exception error;
            // Throwing and catching gives the exception a real stack trace, which the copy check
            // compares against.
            try
            {
                throw new IOException("Flashing failed");
            }
            catch (IOException exception)
            {
                error = exception;
            }

            using (var dialog = new ExceptionDialog("Refurbish failed", error))
            {
                dialog.Show();
                Assert.Equal("Flashing failed", Find<TextBox>(dialog, "exceptionTextBox").Text);
                Find<Button>(dialog, "copyButton").PerformClick();
                // The copy is expected to place the message, a CRLF, then the stack trace on the
                // clipboard.
                Assert.Equal("Flashing failed\r\n" + error.StackTrace, Clipboard.GetText());
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and requires exactly one match, so a missing or duplicated
            // control name fails the test.
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
