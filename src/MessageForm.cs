/*
 * Builds a modal dialog whose buttons are added only when it is shown. ShowMessageForm fills in
 * the icon, text and close image, and adds the buttons for the chosen MessageFormButtons value
 * through AddButton. It then blocks in ShowDialog until a button's DialogResult or the close
 * button ends it. Button texts come from LangEx, so they follow the current language file. The
 * buttons sit in a right-to-left flow panel docked at the bottom, so the first one added lands at
 * the right edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.WatermarkRemover.Controls;

namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// A modal message with an icon, a close button and the chosen buttons.
    /// </summary>
    public class MessageForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picIcon;
        private Label labMessage;
        private ImageButton btnClose;
        private FlowLayoutPanel pnlButtons;

        public MessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the message and returns the button chosen: OK, Yes or No; OpenFile's open-folder
        /// button returns Yes; the close button returns Cancel.
        /// </summary>
        public DialogResult ShowMessageForm(IWin32Window owner, Image icon, Image closeImage, string message, string title, MessageFormButtons buttons)
        {
            Text = title;
            picIcon.Image = icon;
            labMessage.Text = message;
            btnClose.SetImages(closeImage, closeImage, closeImage);
            switch (buttons)
            {
                case MessageFormButtons.OK:
                    AddButton(LangEx.Get("OK"), DialogResult.OK);
                    break;
                case MessageFormButtons.YesNo:
                    // No is added before Yes, so the right-to-left panel shows No at the right
                    // with Yes to its left. Because AddButton makes each new button the
                    // AcceptButton, Enter chooses Yes.
                    AddButton(LangEx.Get("No"), DialogResult.No);
                    AddButton(LangEx.Get("Yes"), DialogResult.Yes);
                    break;
                case MessageFormButtons.OpenFile:
                    AddButton(LangEx.Get("OpenFolder"), DialogResult.Yes);
                    break;
            }
            return ShowDialog(owner);
        }

        private void AddButton(string text, DialogResult result)
        {
            var button = new Button { Text = text, DialogResult = result, AutoSize = true, Font = Fonts.Font12 };
            pnlButtons.Controls.Add(button);
            // Each new button replaces the previous one as AcceptButton, so Enter presses
            // whichever button was added last.
            AcceptButton = button;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog then returns Cancel.
            DialogResult = DialogResult.Cancel;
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
            this.picIcon = new PictureBox();
            this.labMessage = new Label();
            this.btnClose = new ImageButton();
            this.pnlButtons = new FlowLayoutPanel();
            this.SuspendLayout();
            this.picIcon.Location = new Point(20, 30);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(32, 32);
            this.picIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.labMessage.Font = Fonts.Font12;
            this.labMessage.Location = new Point(66, 30);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new Size(300, 70);
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.ImageSize = new Size(12, 12);
            this.btnClose.Location = new Point(362, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(24, 24);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new Padding(10, 6, 10, 6);
            this.pnlButtons.Size = new Size(390, 44);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(390, 150);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
