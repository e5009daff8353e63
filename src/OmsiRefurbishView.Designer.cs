using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    partial class OmsiRefurbishView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.StartButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.CurrentSoftwareVersionLabel = new System.Windows.Forms.Label();
            this.CurrentSoftwareVersionValue = new System.Windows.Forms.Label();
            this.NewSoftwareVersionLabel = new System.Windows.Forms.Label();
            this.NewSoftwareVersionValue = new System.Windows.Forms.Label();
            this.PluginProperties = new Nokia.CareSuite.UI.Controls.PluginProperties();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.PluginProperties.ControlsContainer.SuspendLayout();
            this.PluginProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.PluginProperties);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(640, 397);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.StartButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 425);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(640, 55);
            // 
            // StartButton
            // 
            this.StartButton.BackColor = System.Drawing.Color.Transparent;
            this.StartButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.StartButton.Location = new System.Drawing.Point(536, 10);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(94, 35);
            this.StartButton.TabIndex = 6;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.HandleStartButtonClick);
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(560, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.UsersGuide;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "NOTE: The system removes all user content and setting from the product and progra" +
                "ms it to default factory settings.";
            this.plugInOverview.OverviewText = "During refurbishment the system automatically reads data from data package for con" +
                "nected product.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.UsersGuide;
            this.plugInOverview.Size = new System.Drawing.Size(560, 110);
            this.plugInOverview.TabIndex = 12;
            this.plugInOverview.WarningVisible = true;
            // 
            // CurrentSoftwareVersionLabel
            // 
            this.CurrentSoftwareVersionLabel.AutoSize = true;
            this.CurrentSoftwareVersionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentSoftwareVersionLabel.Location = new System.Drawing.Point(3, 0);
            this.CurrentSoftwareVersionLabel.Name = "CurrentSoftwareVersionLabel";
            this.CurrentSoftwareVersionLabel.Size = new System.Drawing.Size(144, 15);
            this.CurrentSoftwareVersionLabel.TabIndex = 14;
            this.CurrentSoftwareVersionLabel.Text = "Current software version:";
            // 
            // CurrentSoftwareVersionValue
            // 
            this.CurrentSoftwareVersionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CurrentSoftwareVersionValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentSoftwareVersionValue.Location = new System.Drawing.Point(153, 0);
            this.CurrentSoftwareVersionValue.Name = "CurrentSoftwareVersionValue";
            this.CurrentSoftwareVersionValue.Size = new System.Drawing.Size(404, 15);
            this.CurrentSoftwareVersionValue.TabIndex = 16;
            this.CurrentSoftwareVersionValue.Text = "Not available";
            // 
            // NewSoftwareVersionLabel
            // 
            this.NewSoftwareVersionLabel.AutoSize = true;
            this.NewSoftwareVersionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewSoftwareVersionLabel.Location = new System.Drawing.Point(19, 30);
            this.NewSoftwareVersionLabel.Name = "NewSoftwareVersionLabel";
            this.NewSoftwareVersionLabel.Size = new System.Drawing.Size(128, 15);
            this.NewSoftwareVersionLabel.TabIndex = 15;
            this.NewSoftwareVersionLabel.Text = "New software version:";
            // 
            // NewSoftwareVersionValue
            // 
            this.NewSoftwareVersionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NewSoftwareVersionValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewSoftwareVersionValue.Location = new System.Drawing.Point(153, 30);
            this.NewSoftwareVersionValue.Name = "NewSoftwareVersionValue";
            this.NewSoftwareVersionValue.Size = new System.Drawing.Size(404, 15);
            this.NewSoftwareVersionValue.TabIndex = 17;
            this.NewSoftwareVersionValue.Text = "Not available";
            // 
            // PluginProperties
            // 
            this.PluginProperties.ControlsContainer.Controls.Add(this.CurrentSoftwareVersionLabel);
            this.PluginProperties.ControlsContainer.Controls.Add(this.CurrentSoftwareVersionValue);
            this.PluginProperties.ControlsContainer.Controls.Add(this.NewSoftwareVersionLabel);
            this.PluginProperties.ControlsContainer.Controls.Add(this.NewSoftwareVersionValue);
            this.PluginProperties.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PluginProperties.ControlsContainer.Location = new System.Drawing.Point(0, 31);
            this.PluginProperties.ControlsContainer.Name = "ControlsContainer";
            this.PluginProperties.ControlsContainer.Size = new System.Drawing.Size(560, 196);
            this.PluginProperties.ControlsContainer.TabIndex = 1;
            this.PluginProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PluginProperties.Location = new System.Drawing.Point(40, 140);
            this.PluginProperties.Name = "PluginProperties";
            this.PluginProperties.Size = new System.Drawing.Size(560, 227);
            this.PluginProperties.TabIndex = 13;
            // 
            // OmsiRefurbishView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OmsiRefurbishView";
            this.PlugInName = "Refurbish";
            this.Size = new System.Drawing.Size(640, 480);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.PluginProperties.ControlsContainer.ResumeLayout(false);
            this.PluginProperties.ControlsContainer.PerformLayout();
            this.PluginProperties.ResumeLayout(false);
            this.PluginProperties.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Nokia.CareSuite.UI.Controls.CareSuiteButton StartButton;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;
        private System.Windows.Forms.Label CurrentSoftwareVersionLabel;
        private System.Windows.Forms.Label CurrentSoftwareVersionValue;
        private System.Windows.Forms.Label NewSoftwareVersionLabel;
        private System.Windows.Forms.Label NewSoftwareVersionValue;
        private Nokia.CareSuite.UI.Controls.PluginProperties PluginProperties;
    }
}
