// Stand-in for the host's progress and warning dialogs: plain Windows Forms.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public enum ProgressBarState
    {
        Normal
    }

    /// <summary>
    /// A progress bar with the text of the current activity shown above it.
    /// </summary>
    public class StatusProgressBar : UserControl
    {
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Bottom, Height = 23 };
        private readonly Label label = new Label { Dock = DockStyle.Fill };

        public StatusProgressBar()
        {
            this.Controls.Add(this.label);
            this.Controls.Add(this.bar);
        }

        public int Value
        {
            get { return this.bar.Value; }
            set { this.bar.Value = value; }
        }

        public ProgressBarState ProgressBarState { get; set; }

        public override string Text
        {
            get { return this.label.Text; }
            set { this.label.Text = value; }
        }
    }

    public class PlugInStatus : UserControl
    {
        public PlugInStatus()
        {
            this.ProgressBar = new StatusProgressBar { Dock = DockStyle.Top, Height = 60 };
            this.Controls.Add(this.ProgressBar);
        }

        public StatusProgressBar ProgressBar { get; private set; }
    }
}

namespace Nokia.CareSuite.UI.Controls.Dialogs
{
    public class WorkerDialog : CareSuiteForm
    {
        public WorkerDialog()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }
    }
}

namespace Nokia.CareSuite.UI.Controls.WarningDialog
{
    /// <summary>
    /// Shows the message with the buttons that <see cref="MessageBoxButtons"/> names; each button
    /// closes the dialog with its own result.
    /// </summary>
    public class WarningDialog : CareSuiteForm
    {
        public WarningDialog(string message, MessageBoxButtons buttons)
        {
            this.Text = "Warning";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(400, 160);
            var panel = new CareSuiteButtonPanel { Dock = DockStyle.Bottom, Height = 55 };
            foreach (Match name in Regex.Matches(buttons.ToString(), "OK|[A-Z][a-z]+"))
            {
                var result = (DialogResult)Enum.Parse(typeof(DialogResult), name.Value);
                panel.Controls.Add(new CareSuiteButton { Text = name.Value, DialogResult = result, Dock = DockStyle.Right, Width = 94 });
            }
            this.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(20) });
            this.Controls.Add(panel);
        }
    }
}
