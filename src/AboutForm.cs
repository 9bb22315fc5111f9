using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public class AboutForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labName;
        private Label labVersion;
        private Button btnClose;

        public AboutForm()
        {
            InitializeComponent();
            Text = LangEx.Get("About");
            labName.Text = App.Name;
            labVersion.Text = LangEx.Get("Version") + " " + Application.ProductVersion;
            btnClose.Text = LangEx.Get("Close");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labName = new Label();
            this.labVersion = new Label();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.labName.AutoSize = true;
            this.labName.Font = new Font(FontFamily.GenericSansSerif, 16F, GraphicsUnit.Pixel);
            this.labName.Location = new Point(24, 24);
            this.labName.Name = "labName";
            this.labVersion.AutoSize = true;
            this.labVersion.Font = Fonts.Font12;
            this.labVersion.Location = new Point(24, 60);
            this.labVersion.Name = "labVersion";
            this.btnClose.AutoSize = true;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(220, 100);
            this.btnClose.Name = "btnClose";
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(320, 140);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.labVersion);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
