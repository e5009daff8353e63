// Stand-in for the host's overview section: a header button above a panel that shows the
// overview text and, when the warning is visible, the note text.
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Buttons;

namespace Nokia.CareSuite.UI.Controls
{
    public class PlugInOverview : UserControl
    {
        private readonly Label overviewLabel = new Label { Dock = DockStyle.Top, Height = 35 };
        private readonly Label noteLabel = new Label { Dock = DockStyle.Fill, ForeColor = Color.DarkRed };

        public PlugInOverview()
        {
            this.Header = new SectionHeaderButton();
            this.InternalPanel = new Panel { Dock = DockStyle.Fill };
            this.InternalPanel.Controls.Add(this.noteLabel);
            this.InternalPanel.Controls.Add(this.overviewLabel);
            this.Controls.Add(this.InternalPanel);
            this.Controls.Add(this.Header);
        }

        public SectionHeaderButton Header { get; private set; }

        public Panel InternalPanel { get; private set; }

        public bool IsBusy { get; set; }

        public bool IsExpanded
        {
            get { return this.InternalPanel.Visible; }
            set { this.InternalPanel.Visible = value; }
        }

        public string OverviewText
        {
            get { return this.overviewLabel.Text; }
            set { this.overviewLabel.Text = value; }
        }

        public string NoteText
        {
            get { return this.noteLabel.Text; }
            set { this.noteLabel.Text = value; }
        }

        public bool WarningVisible
        {
            get { return this.noteLabel.Visible; }
            set { this.noteLabel.Visible = value; }
        }

        public HeaderSectionStyle SectionStyle
        {
            get { return this.Header.Style; }
            set { this.Header.Style = value; }
        }
    }
}

namespace Nokia.CareSuite.UI.Controls.Buttons
{
    public enum HeaderSectionStyle
    {
        UsersGuide
    }

    /// <summary>
    /// A flat section header button with a line under its text.
    /// </summary>
    public class SectionHeaderButton : Button
    {
        public SectionHeaderButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
        }

        public HeaderSectionStyle Style { get; set; }

        public bool IsExpanded { get; set; }

        public Color LineColor { get; set; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            using (var pen = new Pen(this.LineColor))
            {
                pevent.Graphics.DrawLine(pen, 0, this.Height - 1, this.Width, this.Height - 1);
            }
        }
    }
}
