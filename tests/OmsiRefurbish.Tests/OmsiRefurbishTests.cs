/*
 * Drives the refurbish presenter end to end through a bench that supplies phone text and a
 * recording view that logs each displayed value as a "label: value" string. Tests activate the
 * presenter, wait for the expected start-button state and version texts, and then check the order
 * and count of what was shown, including the interim reading message. Later tests run a whole
 * refurbish and inspect the progress dialog, the final status line and the single action report.
 * The last test checks argument validation on progress events.
 */
using System;
using System.IO;
using System.Linq;
using Nokia.CareSuite.PlugIns.OmsiRefurbish;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace OmsiRefurbish.Tests
{
    public class OmsiRefurbishTests
    {
        /// <summary>
        /// Text expected in both version labels while a read is in progress; tests count its
        /// occurrences to tell how many reads ran.
        /// </summary>
        private const string Reading = "Phone information reading started.";

        /// <summary>
        /// Three phone texts: a phone with an available update, a phone whose firmware has no newer
        /// version, and text with no phone at all, which yields the not-found messages for both
        /// versions.
        /// </summary>
        [Theory]
        [InlineData(Bench.Phone, "1.0", "2.0", true)]
        [InlineData("ModelName=Phone 100 (RM-100)\nFirmwareVersion=1.0\n", "1.0", "Update not found.", false)]
        [InlineData("no phone here\n", "Cannot find software version", "Update not found.", false)]
        public void Activation_reads_the_connected_phone(string phone, string current, string update, bool startEnabled)
        {
            using (var bench = new Bench(phone))
            {
                // The presenter is reached through the view, and every text it displays is
                // collected in Shown in arrival order.
                var view = new RecordingView(bench);
                view.Presenter.Activate();

                // Each activation first shows start disabled and the reading text in both labels,
                // then the three final values, so exactly six texts are expected; the first case
                // ends with start True, current 1.0 and new 2.0.
                var shown = view.WaitFor("start: " + startEnabled, "current: " + current, "new: " + update);
                Assert.Equal(new[] { "start: False", "current: " + Reading, "new: " + Reading }, shown.Take(3));
                Assert.Equal(6, shown.Length);
            }
        }

        [Fact]
        public void Disconnecting_clears_the_versions_and_reconnecting_reads_again()
        {
            using (var bench = new Bench())
            {
                var view = new RecordingView(bench);
                view.Presenter.Activate();
                view.WaitFor("start: True", "current: 1.0", "new: 2.0");

                // Moving the phone file away makes the phone disappear; the view must fall back to
                // start disabled and both not-found texts.
                File.Move(bench.PhoneFile, bench.PhoneFile + ".off");
                view.WaitFor("start: False", "current: Cannot find software version", "new: Update not found.");

                File.Move(bench.PhoneFile + ".off", bench.PhoneFile);
                var shown = view.WaitFor("start: True", "current: 1.0", "new: 2.0");
                // The reading text appears once per read, so two occurrences show that
                // reconnecting started a fresh read rather than restoring the earlier values.
                Assert.Equal(2, shown.Count(text => text == "current: " + Reading));
            }
        }

        [Fact]
        public void Reactivating_as_a_read_completes_still_shows_the_versions_of_the_new_read()
        {
            using (var bench = new Bench())
            {
                var view = new RecordingView(bench);
                view.Showing = text =>
                {
                    // When start True arrives with Shown holding four entries, the first read has
                    // just finished, and the presenter is deactivated and reactivated inside the
                    // display callback so that a second read starts during the first one's
                    // completion.
                    if (text == "start: True" && view.Shown.Length == 4)
                    {
                        view.Presenter.Deactivate();
                        view.Presenter.Activate();
                    }
                };
                view.Presenter.Activate();

                // Two reads of six texts each give twelve; the last two must be the versions of
                // the second read.
                Bench.WaitFor(() => view.Shown.Length == 12);
                Assert.Equal("start: True", view.Shown.Last(text => text.StartsWith("start: ")));
                Assert.Equal(new[] { "current: 1.0", "new: 2.0" }, view.Shown.Skip(10));
            }
        }

        [Fact]
        public void Successful_refurbish_shows_progress_and_completion_and_reports_success()
        {
            using (var bench = new Bench())
            {
                var view = new RecordingView(bench);
                view.ActivateAndRefurbish();

                // Progress is expected to run from a 0% message to a 100% message, each beginning
                // with its percentage.
                Assert.StartsWith("0% ", view.Dialog.Shown.First());
                Assert.StartsWith("100% ", view.Dialog.Shown.Last());
                Assert.Null(view.Dialog.Error);
                Assert.Equal("succeeded: Refurbish completed.", view.Shown.Last());
                var report = Assert.Single(view.Reporter.Reports);
                Assert.Equal("OmsiRefurbish", report.Feature);
                Assert.Equal("Refurbish (OMSI)", report.Action);
                Assert.Equal(ActionStatus.Success, report.Status);
                Assert.Equal("Refurbish completed!", report.Summary);
                Assert.Null(report.Exception);
            }
        }

        [Fact]
        public void Failed_refurbish_shows_the_error_and_reports_failure()
        {
            // Appending a RefurbishError line to the phone text makes the refurbish fail with that
            // message.
            using (var bench = new Bench(Bench.Phone + "RefurbishError=The phone did not answer.\n"))
            {
                var view = new RecordingView(bench);
                view.ActivateAndRefurbish();

                Assert.Equal("The phone did not answer.", view.Dialog.Error.Message);
                Assert.Equal("failed: Refurbish failed: The phone did not answer.", view.Shown.Last());
                var report = Assert.Single(view.Reporter.Reports);
                Assert.Equal(ActionStatus.Failure, report.Status);
                Assert.Equal("Refurbish failed!", report.Summary);
                // The report must carry the very exception object the dialog showed.
                Assert.Same(view.Dialog.Error, report.Exception);
            }
        }

        [Fact]
        public void Progress_percentage_must_be_within_0_to_100_and_message_not_null()
        {
            // Both bounds, 0 and 100, are accepted, and so is an empty message; -1, 101 and a null
            // message are rejected with different exception types.
            Assert.Equal(0, new ProgressChangedEventArgs(0, string.Empty).ProgressPercentage);
            Assert.Equal(100, new ProgressChangedEventArgs(100, "done").ProgressPercentage);
            Assert.Throws<ArgumentException>(() => new ProgressChangedEventArgs(-1, "x"));
            Assert.Throws<ArgumentException>(() => new ProgressChangedEventArgs(101, "x"));
            Assert.Throws<ArgumentNullException>(() => new ProgressChangedEventArgs(50, null));
        }
    }
}
