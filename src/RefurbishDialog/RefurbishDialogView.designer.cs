namespace Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog
{
    partial class RefurbishDialogView
    {
        #region Private variables
        private System.ComponentModel.IContainer components;
        CareSuite.UI.Controls.PlugInStatus plugInStatus;
        #endregion

        #region Public dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefurbishDialogView));
            this.plugInStatus = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            this.SuspendLayout();
            // 
            // plugInStatus
            // 
            this.plugInStatus.AutoSize = true;
            this.plugInStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plugInStatus.Location = new System.Drawing.Point(0, 30);
            this.plugInStatus.Name = "plugInStatus";
            this.plugInStatus.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.plugInStatus.Size = new System.Drawing.Size(344, 92);
            this.plugInStatus.TabIndex = 2;
            // 
            // RefurbishDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(344, 122);
            this.Controls.Add(this.plugInStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RefurbishDialogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Refurbish";
            this.Load += new System.EventHandler(this.HandleRefurbishDialogViewLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
