/*
 * Checks the refurbish log written after a refurbish, using the same bench and recording view as
 * the presenter tests. The bench's second text holds the preferences that decide whether logging
 * is on and which format name is used. Tests read the single file in the bench's log list, or pass
 * a recording logger to see which format was chosen. One test blocks the log folder to show that a
 * logging failure only produces a warning.
 */
using System.IO;
using System.Linq;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace OmsiRefurbish.Tests
{
    public class RefurbishLogTests
    {
        [Fact]
        public void Successful_refurbish_writes_the_phone_with_model_name_and_type_designator()
        {
            using (var bench = new Bench())
            {
                new RecordingView(bench).ActivateAndRefurbish();

                // With the bench defaults a log is written; model name and type designator appear
                // as separate entries, and the firmware recorded is the updated 2.0.
                var log = File.ReadAllLines(Assert.Single(bench.Logs));
                Assert.Contains("ModelName: Phone 100", log);
                Assert.Contains("TypeDesignator: RM-100", log);
                Assert.Contains("FirmwareVersion: 2.0", log);
                Assert.Contains("Imei: 356938035643809", log);
                Assert.Contains("RefurbishSucceed: True", log);
            }
        }

        [Fact]
        public void Failed_refurbish_writes_the_error_text()
        {
            // CSV format with logging enabled; log[1] is expected to be the record row, ending
            // with the success flag and the error text.
            using (var bench = new Bench(Bench.Phone + "RefurbishError=Flashing failed\n", "EnableRefurbishLog=True\nRefurbishLogFormat=csv\n"))
            {
                new RecordingView(bench).ActivateAndRefurbish();

                var log = File.ReadAllLines(Assert.Single(bench.Logs));
                Assert.EndsWith(",False,Flashing failed", log[1]);
            }
        }

        [Fact]
        public void Disabled_log_writes_nothing()
        {
            // Logging off must not change the outcome: no file appears and the report is still a
            // success.
            using (var bench = new Bench(Bench.Phone, "EnableRefurbishLog=false\nRefurbishLogFormat=Default\n"))
            {
                var view = new RecordingView(bench);
                view.ActivateAndRefurbish();

                Assert.Empty(bench.Logs);
                Assert.Equal(ActionStatus.Success, Assert.Single(view.Reporter.Reports).Status);
            }
        }

        /// <summary>
        /// Format names match regardless of case, "AT&amp;T xml" maps to its own format, and an
        /// unknown name such as binary falls back to Default.
        /// </summary>
        [Theory]
        [InlineData("Default", EnumLogFileFormat.Default)]
        [InlineData("XML", EnumLogFileFormat.Xml)]
        [InlineData("cSv", EnumLogFileFormat.Csv)]
        [InlineData("AT&T xml", EnumLogFileFormat.AtAndTXml)]
        [InlineData("binary", EnumLogFileFormat.Default)]
        public void Format_name_picks_the_log_format(string name, EnumLogFileFormat format)
        {
            using (var bench = new Bench(Bench.Phone, "EnableRefurbishLog=true\nRefurbishLogFormat=" + name + "\n"))
            {
                var logger = new RecordingLogger();
                new RecordingView(bench, logger).ActivateAndRefurbish();

                Assert.Equal(format, logger.Format);
            }
        }

        [Fact]
        public void Logger_failure_shows_a_warning_and_the_refurbish_still_completes()
        {
            using (var bench = new Bench())
            {
                // A file at the log folder path keeps the folder from being used, which must
                // surface as a warning naming the path while the refurbish still succeeds.
                File.WriteAllText(bench.LogFolder, "a file where the log folder should be");
                var view = new RecordingView(bench);
                view.ActivateAndRefurbish();

                var warning = view.Dialog.Shown.Single(text => text.StartsWith("warning: "));
                Assert.Contains(bench.LogFolder, warning);
                Assert.Null(view.Dialog.Error);
                Assert.Equal("succeeded: Refurbish completed.", view.Shown.Last());
            }
        }
    }
}
