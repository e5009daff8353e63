// Stand-in for the host's UI controls library: plain Windows Forms controls with the members that
// the plug-in's designer code sets.
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteButton : Button
    {
    }

    public class CareSuiteButtonPanel : Panel
    {
        public CareSuiteButtonPanel()
        {
            this.Padding = new Padding(10);
        }
    }

    public class CareSuiteForm : Form
    {
    }

    /// <summary>
    /// The area a plug-in fills: its content panel above, its button panel at the bottom.
    /// </summary>
    public class PlugInArea : UserControl
    {
        protected Panel panel1;
        protected CareSuiteButtonPanel careSuiteButtonPanel;

        public PlugInArea()
        {
            this.panel1 = new Panel { Dock = DockStyle.Fill, Padding = new Padding(40, 30, 40, 30) };
            this.careSuiteButtonPanel = new CareSuiteButtonPanel { Dock = DockStyle.Bottom };
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.careSuiteButtonPanel);
        }

        public string PlugInName { get; set; }
    }

    /// <summary>
    /// A titled section whose ControlsContainer holds the plug-in's property labels.
    /// </summary>
    public class PluginProperties : UserControl
    {
        public PluginProperties()
        {
            this.ControlsContainer = new Panel();
            this.Controls.Add(this.ControlsContainer);
            this.Controls.Add(new Label { Text = "Properties", Dock = DockStyle.Top, Height = 31, Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel) });
        }

        public Panel ControlsContainer { get; private set; }
    }
}
