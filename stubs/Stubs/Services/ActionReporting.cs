// Stand-in for the host's action reporting service: each report is written to standard output.
using System;

namespace Nokia.CareSuite.Reporting.ActionReporting
{
    public enum ActionStatus
    {
        Success,
        Failure
    }

    public interface IActionReporting
    {
        void Send(ActionReport report);
    }

    public class ActionReport
    {
        public ActionReport(string feature, string action, ActionStatus status, Exception exception, string summary)
        {
            this.Feature = feature;
            this.Action = action;
            this.Status = status;
            this.Exception = exception;
            this.Summary = summary;
        }

        public string Feature { get; private set; }

        public string Action { get; private set; }

        public ActionStatus Status { get; private set; }

        public Exception Exception { get; private set; }

        public string Summary { get; private set; }
    }

    public class ConsoleActionReporting : IActionReporting
    {
        public void Send(ActionReport report)
        {
            Console.WriteLine("Action report: feature={0}; action={1}; status={2}; summary={3}; error={4}",
                report.Feature, report.Action, report.Status, report.Summary,
                report.Exception == null ? string.Empty : report.Exception.Message);
        }
    }
}
