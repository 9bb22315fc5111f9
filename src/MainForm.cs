/*
 * Main window of a desktop app that switches between an image panel and a video panel and drives
 * both through one shared convert or stop button. It also handles the output-folder choice, the
 * menus, the interface language, and the layout of the bottom bar. The single instance is built
 * lazily through Instance. The constructor creates and styles the controls and applies the
 * language text. OnLoad reads the saved settings, selects the image panel, and wires panel events
 * to UpdateConvertable. OnShown stores the window handle through AppConfig, and a WM_COPYDATA
 * message starting with SHOW_MAIN_WINDOW later restores the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using Zenvitor.CommUtilities;
using Zenvitor.WinAPI;
using System.Runtime.InteropServices;
using System.Text;
using Zenvitor.WatermarkRemover.Controls;
using log4net;

namespace Zenvitor.WatermarkRemover
{
    public class MainForm : Form
    {
        /// <summary>
        /// Lock object that lets only one thread run the creation of the shared instance.
        /// </summary>
        private static object mutex = new object();
        private static MainForm instance = null;
        /// <summary>
        /// Lazily builds the one form on first access; the constructor is private, so this getter
        /// is the only way to get a MainForm.
        /// </summary>
        public static MainForm Instance
        {
            get
            {
                // The outer check skips the lock once the form exists; the inner check inside the
                // lock stops two threads that both saw null from building two forms.
                if (instance == null)
                {
                    lock (mutex)
                    {
                        if (instance == null)
                        {
                            instance = new MainForm();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Light-gray pen shared by every Paint handler below to draw the separator lines and the
        /// frame around the output text box.
        /// </summary>
        private readonly Pen linep = new Pen(Color.FromArgb(229, 229, 230));
        readonly Color BtnColor = Color.FromArgb(0, 156, 255);
        /// <summary>
        /// Set only by the Exit menu item; while true, OnClosing closes without asking for
        /// confirmation.
        /// </summary>
        bool exiting;

        ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        // 主窗口界面
        private MainForm()
        {
            // Must run first, because every later line reads or changes controls that it creates.
            this.InitializeComponent();

            this.LoadVisualStyles();
            // Replaces the designer minimum of 787x509 with a DPI-scaled 1000x696.
            this.MinimumSize = DpiHelper.GetScaledSize(1000, 696);
            btnMessage.Visible = !App.IsVelreDex;
            LanguageHelper.LoadUILangItems(tsmiMainLang);
            // Called once now so the texts are set before the form is shown; the subscription
            // below handles later switches.
            this.OnLanguageChanged();

            LanguageHelper.LanguageChanged += new Action(this.OnLanguageChanged);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Setting the two check buttons here fires their IsCheckedChanged handlers, which are
            // wired in InitializeComponent.
            LoadConfigs();

            btnImageView.IsSelected = true;

            // Bottom-bar positions are computed by hand, so every resize must run UpdateLayout
            // again.
            this.SizeChanged += (c, f) => this.UpdateLayout();
            // A change in either panel's validity or converting state refreshes the convert
            // button's enabled state and its Convert or Stop label.
            imageView.ConvertValidChanged += () => UpdateConvertable();
            videoView.ConvertValidChanged += () => UpdateConvertable();
            imageView.IsConvertingChanged += () => UpdateConvertable();
            videoView.IsConvertingChanged += () => UpdateConvertable();
            AppConfig.PropertyChanged += OnAppConfigPropertyChanged;
            // Runs the handler once by hand so the count menu checks match the stored value before
            // any change event arrives.
            OnAppConfigPropertyChanged("ConvertConcurrent");
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The handle is stored as an int through AppConfig; OnWmCopyData is the receiving side
            // in this form.
            AppConfig.SaveMainWindowHandle((int)this.Handle);
            TrialHelper.WarnTrial(true);
            Zenvitor.CommUtilities.Updater.CheckSilent();
        }

        /// <summary>
        /// Closing needs a Yes answer unless exiting is set; the prompt text changes when either
        /// panel is converting, and any other result, including closing the dialog, cancels.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!exiting)
            {
                string msg = imageView.IsConverting || videoView.IsConverting
                    ? LangEx.Get("ConvertingExitConfirm") : LangEx.Get("ExitConfirm");
                MessageForm dlg = new MessageForm();
                var rs = dlg.ShowMessageForm(this, ResMgr.Table.MsgBox_Question, ResMgr.Table.CloseForm, msg,
                    LangEx.Get("Confirm"), MessageFormButtons.YesNo);
                if (rs != System.Windows.Forms.DialogResult.Yes)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// WM_COPYDATA is consumed here and not passed to the base; every other message gets
        /// default handling.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case Win32.WM_COPYDATA:
                    OnWmCopyData(m);
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// The same button starts or stops the visible panel. For video, an unactivated account
        /// only sees the trial warning and the action runs anyway. For images, the action runs only
        /// when the trial allows it or the account is activated. For example, unactivated with
        /// CanTryImageDelogo false shows the warning and neither starts nor stops.
        /// </summary>
        void btnConvert_Click(object sender, EventArgs e)
        {
            if (videoView.Visible)
            {
                if (!Account.IsActived)
                    TrialHelper.WarnTrial(true);
                if (videoView.IsConverting) videoView.StopConvert();
                else videoView.Convert();
            }
            else if (imageView.Visible)
            {
                var valid = TrialHelper.CanTryImageDelogo;
                if (!Account.IsActived)
                    TrialHelper.WarnTrial(valid);
                if (valid || Account.IsActived)
                {
                    if (imageView.IsConverting) imageView.StopConvert();
                    else imageView.Convert();
                }
            }
        }

        /// <summary>
        /// The chained assignment clears both the other button's selection and the other panel's
        /// visibility, so one panel shows at a time.
        /// </summary>
        private void btnImageView_Selected()
        {
            btnVideoView.IsSelected = videoView.Visible = false;
            imageView.Visible = true;
            UpdateConvertable();
        }

        private void btnVideoView_Selected()
        {
            btnImageView.IsSelected = imageView.Visible = false;
            videoView.Visible = true;
            UpdateConvertable();
        }

        /// <summary>
        /// The dialog opens at the current output folder only if it still exists; a cancel or an
        /// empty path leaves the setting and the text box unchanged.
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = LangEx.Get("SelectFolder");
            dlg.ShowNewFolderButton = true;
            dlg.RootFolder = Environment.SpecialFolder.Desktop;
            if (Directory.Exists(AppConfig.OutputDir))
                dlg.SelectedPath = AppConfig.OutputDir;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(dlg.SelectedPath))
                {
                    // The setting and the read-only text box are updated together; this is the
                    // only place in this form where the path changes.
                    AppConfig.OutputDir = txtOutputFolder.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// In custom mode, opens the typed output folder. Otherwise opens the folder of the file
        /// selected in the visible panel, passing the file path as well; a null or whitespace path
        /// does nothing.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            if (rbtnCustom.IsChecked)
            {
                FileManager.OpenLocalUrl(txtOutputFolder.Text);
                return;
            }
            var filepath = imageView.Visible ? imageView.GetSelectedFile() : videoView.GetSelectedFile();
            if(!string.IsNullOrEmpty(filepath?.Trim()))
                FileDirectoryHelper.OpenDirectory(Path.GetDirectoryName(filepath), filepath);
        }

        private void btnAccout_Click(object sender, EventArgs e)
        {
            Account.Display();
        }

        private void btnMessage_Click(object sender, EventArgs e)
        {
            Account.DisplayMessageCenter(this);
        }

        private void tamiMainFile_DropDownOpening(object sender, EventArgs e)
        {
            // Evaluated each time the File menu opens, so only the command for the current panel
            // is enabled.
            tsmiAddImages.Enabled = btnImageView.IsSelected;
            tsmiSelectVideo.Enabled = btnVideoView.IsSelected;
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            // Must be set before Close so OnClosing skips the confirmation prompt.
            exiting = true;
            this.Close();
        }

        private void tsmiAddImages_Click(object sender, EventArgs e)
        {
            // Ignored when the image panel is hidden or its preview is checked.
            if (imageView.Visible && !imageView.PreviewChecked)
                imageView.AddImages();
        }

        private void tsmiSelectVideo_Click(object sender, EventArgs e)
        {
            if (videoView.Visible && !videoView.PreviewChecked)
                videoView.SelectFile();
        }

        private void tsmiOptionsOpenFolder_Click(object sender, EventArgs e)
        {
            // Flips the stored setting and mirrors it into the menu check mark.
            AppConfig.ConvertOpenFolderOnFinish = !AppConfig.ConvertOpenFolderOnFinish;
            tsmiOptionsOpenFolder.Checked = AppConfig.ConvertOpenFolderOnFinish;
        }

        private void tsmiSupport_Click(object sender, EventArgs e)
        {
            FileManager.OpenWebUrl(Urls.Support);
        }

        /// <summary>
        /// Attaches the main log and its two rolled copies, the Delogo log, the shared utilities
        /// log, and every .dmp file in the log folder. Any exception while adding files, such as
        /// GetFiles failing on a missing folder, is logged, and the feedback is still submitted
        /// with whatever was added.
        /// </summary>
        private void tsmiFeedback_Click(object sender, EventArgs e)
        {
            try
            {
                var dir = Path.Combine(AppConfig.UserAppDataPath, @"log\");
                Feedback.AddLogFile(Path.Combine(dir, "WatermarkRemover.log"), false);
                Feedback.AddLogFile(Path.Combine(dir, "WatermarkRemover.log.1"), false);
                Feedback.AddLogFile(Path.Combine(dir, "WatermarkRemover.log.2"), false);
                Feedback.AddLogFile(Path.Combine(dir, "Delogo.log"), false);
                Feedback.AddLogFile(Zenvitor.CommUtilities.Config.CommUtilitiesLogFile, false);
                var pathDelc = new DirectoryInfo(dir);
                foreach (var entry in pathDelc.GetFiles("*.dmp"))
                    Feedback.AddLogFile(entry.FullName, false);
            }
            catch (Exception addExc)
            {
                log.ErrorFormat("Error in feedback adding log, {0}.", addExc.Message);
            }

            Feedback.SubmitFeedback();
        }

        private void tsmiCheckUpdate_Click(object sender, EventArgs e)
        {
            Updater.Check();
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            using (var dlg = new AboutForm())
                dlg.ShowDialog(this);
        }

        private void tsmiPurchase_Click(object sender, EventArgs e)
        {
            FileManager.OpenWebUrl(Urls.Purchase);
        }

        /// <summary>
        /// The two check buttons act as a radio pair: this handler sets rbtnSame to the opposite
        /// value, saves OutputInSameDir, and shows the folder box and select button only in custom
        /// mode. If setting IsChecked raises IsCheckedChanged, rbtnSame's handler then writes back
        /// the same value here.
        /// </summary>
        private void rbtnCustom_CheckedChanged(object sender, EventArgs e)
        {
            rbtnSame.IsChecked = AppConfig.OutputInSameDir = !rbtnCustom.IsChecked;
            txtOutputFolder.Visible = btnSelectFolder.Visible = rbtnCustom.IsChecked;
        }

        private void rbtnSame_CheckedChanged(object sender, EventArgs e)
        {
            rbtnCustom.IsChecked = !rbtnSame.IsChecked;
        }

        /// <summary>
        /// Compares the sender itself and not the Tag strings; the menu check marks are updated
        /// through OnAppConfigPropertyChanged, not here.
        /// </summary>
        private void tsmiConvertCount_Click(object sender, EventArgs e)
        {
            if (sender == tsmiConvertCount1)
                AppConfig.ConvertConcurrent = 1;
            else if (sender == tsmiConvertCount2)
                AppConfig.ConvertConcurrent = 2;
        }

        private void menuMain_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(linep, 0, 0, menuMain.Width, 0);
            // Bottom is in the parent's coordinates, so this lands on the menu's last row only
            // because the menu sits at (0,0), where Bottom equals Height.
            e.Graphics.DrawLine(linep, 0, menuMain.Bottom - 1, menuMain.Width, menuMain.Bottom - 1);
        }

        private void btnImageView_Paint(object sender, PaintEventArgs e)
        {
            // As with the menu, the button sits at (0,0) in pnlLeft, so Bottom - 1 is its last
            // pixel row.
            e.Graphics.DrawLine(linep, 0, btnImageView.Bottom - 1, btnImageView.Width, btnImageView.Bottom - 1);
        }

        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(linep, 0, 0, pnlBottom.Width, 0);
            // The text box has no border, so a frame 5 px outside it is drawn on the panel; a box
            // at (349,25) sized 285x14 gives the rectangle (344,20,295,24).
            Rectangle rect = new Rectangle(txtOutputFolder.Location.X - 5, txtOutputFolder.Location.Y - 5, txtOutputFolder.Size.Width + 10, txtOutputFolder.Size.Height + 10);
            e.Graphics.DrawRectangle(linep, rect);
        }

        private void pnlLeft_Paint(object sender, PaintEventArgs e)
        {
            // pnlLeft sits at x 0, so Right - 1 is its last pixel column, matching the 1 px right
            // padding.
            e.Graphics.DrawLine(linep, pnlLeft.Right - 1, 0, pnlLeft.Right - 1, pnlLeft.Height);
        }

        /// <summary>
        /// Reacts only to ConvertConcurrent; a stored value other than 1 or 2 leaves both entries
        /// unchecked.
        /// </summary>
        private void OnAppConfigPropertyChanged(string propertName)
        {
            if (propertName == "ConvertConcurrent")
            {
                tsmiConvertCount1.Checked = AppConfig.ConvertConcurrent == 1;
                tsmiConvertCount2.Checked = AppConfig.ConvertConcurrent == 2;
            }
        }

        private void OnWmCopyData(Message m)
        {
            try
            {
                // Reads the COPYDATASTRUCT from lParam, copies cbData bytes, and decodes them as
                // UTF-16 text; a zero count gives an empty string that matches nothing.
                Win32.CopyDataStruct lParam = (Win32.CopyDataStruct)m.GetLParam(typeof(Win32.CopyDataStruct));
                int senderId = lParam.dwData.ToInt32();
                byte[] data = new byte[lParam.cbData];
                Marshal.Copy(lParam.lpData, data, 0, data.Length);
                UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                var sData = unicodeEncoding.GetString(data);
                if (sData.StartsWith("SHOW_MAIN_WINDOW"))
                {
                    // The window is shown through a deferred invoke, so the message handler
                    // returns before the form is restored.
                    this.SafeBeginInvokeCallback((MethodInvoker)delegate
                    {
                        ShowMainWindow();
                    });
                }
            }
            catch (Exception e)
            {
                // A malformed message is only logged as a warning; it is never passed on to
                // default handling.
                log.WarnFormat("Error in Parsing copydata, {0}.", e.Message);
            }
        }

        /// <summary>
        /// Follows the selected view button, not panel visibility; the label reads Stop while that
        /// panel converts and Convert otherwise.
        /// </summary>
        private void UpdateConvertable()
        {
            if (btnImageView.IsSelected)
            {
                btnConvert.Enabled = imageView.ConvertValid;
                btnConvert.ConvertText = imageView.IsConverting ? LangEx.Get("Stop") : LangEx.Get("Convert");
            }
            else
            {
                btnConvert.Enabled = videoView.ConvertValid;
                btnConvert.ConvertText = videoView.IsConverting ? LangEx.Get("Stop") : LangEx.Get("Convert");
            }
        }

        private void ShowMainWindow()
        {
            // Covers both a hidden form and a minimized one before raising it.
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
            this.BringToFront();
        }

        private void LoadConfigs()
        {
            this.rbtnSame.IsChecked = AppConfig.OutputInSameDir;
            // The custom button is always set to the opposite of the saved same-folder flag, so
            // exactly one of the pair starts checked.
            this.rbtnCustom.IsChecked = !this.rbtnSame.IsChecked;
            this.txtOutputFolder.Text = AppConfig.OutputDir;
            this.txtOutputFolder.Visible = btnSelectFolder.Visible = rbtnCustom.IsChecked;
            this.tsmiOptionsOpenFolder.Checked = AppConfig.ConvertOpenFolderOnFinish;
        }

        /// <summary>
        /// Every bottom-bar control is vertically centered on half the panel height; for a 59 px
        /// panel, mheight is 29 after integer division, so a 12 px label gets Top 23. The left
        /// group flows rightward from the label; the right group flows leftward from the convert
        /// button.
        /// </summary>
        private void UpdateLayout()
        {
            var mheight = pnlBottom.Height / 2;
            var mLeft = DpiHelper.GetScaledValue(10, ScaleXY.X);
            this.SuspendLayout();

            lblOutput.Top = mheight - lblOutput.Height / 2;
            btnImageView.Padding = btnVideoView.Padding = new Padding(0, 0, 1, 0);
            rbtnSame.Location = new Point(lblOutput.Right + 3 * mLeft, mheight - rbtnSame.Height / 2);
            labSame.Location = new Point(rbtnSame.Right, mheight - labSame.Height / 2);
            rbtnCustom.Location = new Point(labSame.Right + 3 * mLeft, mheight - rbtnCustom.Height / 2);
            labCustom.Location = new Point(rbtnCustom.Right, mheight - labCustom.Height / 2);
            btnConvert.Location = new Point(pnlBottom.Right - btnConvert.Width - 3 * mLeft, mheight - btnConvert.Height / 2);
            // The 37 and 13 px gaps are fixed pixels, unlike the mLeft-based gaps, which are
            // DPI-scaled.
            btnOpenFolder.Location = new Point(btnConvert.Left - btnOpenFolder.Width - 37, mheight - btnOpenFolder.Height / 2);
            btnSelectFolder.Location = new Point(btnOpenFolder.Left - btnSelectFolder.Width - 13, mheight - btnSelectFolder.Height / 2);
            txtOutputFolder.Location = new Point(labCustom.Right + 2 * mLeft, mheight - txtOutputFolder.Height / 2);
            // The text box takes the space left between the custom label and the select button;
            // with mLeft 10, its width is btnSelectFolder.Left - 20 - txtOutputFolder.Left.
            txtOutputFolder.Width = btnSelectFolder.Left - 2 * mLeft - txtOutputFolder.Left;

            this.ResumeLayout();
            // Repaints so the frame drawn in pnlBottom_Paint follows the text box's new position
            // and width.
            this.Refresh();
        }

        private void LoadVisualStyles()
        {
            Font = Fonts.Font12;
            Icon = ResMgr.Table.AppIcon;

            // Both panels fill pnlViews; only visibility decides which one is seen.
            imageView.Dock = videoView.Dock = System.Windows.Forms.DockStyle.Fill;

            btnAccout.ImageSize = DpiHelper.GetScaledSize(17, 17);
            btnAccout.SetImages(ResMgr.Table.AccountNormal, ResMgr.Table.AccountHover, ResMgr.Table.AccountDown);
            btnMessage.ImageSize = DpiHelper.GetScaledSize(17, 16);
            btnMessage.SetImages(ResMgr.Table.MessageNormal, ResMgr.Table.MessageHover, ResMgr.Table.MessageDown);
            btnImageView.ImageSize = btnVideoView.ImageSize = DpiHelper.GetScaledSize(46, 38);
            btnImageView.SetImages(ResMgr.Table.ImageView, ResMgr.Table.ImageViewDown, ResMgr.Table.ImageViewHover);
            btnVideoView.SetImages(ResMgr.Table.VideoView, ResMgr.Table.VideoViewDown, ResMgr.Table.VideoViewHover);
            btnOpenFolder.ImageSize = btnSelectFolder.ImageSize = DpiHelper.GetScaledSize(16, 16);
            btnOpenFolder.SetImages(ResMgr.Table.OpenFolderNormal, ResMgr.Table.OpenFolderHover, ResMgr.Table.OpenFolderDown);
            btnSelectFolder.SetImages(ResMgr.Table.SelectFolderNormal, ResMgr.Table.SelectFolderHover, ResMgr.Table.SelectFolderDown);
            btnConvert.Size = DpiHelper.GetScaledSize(104, 28);
            // The check buttons keep a fixed 34x34, unlike the DPI-scaled image buttons above.
            rbtnSame.Size = rbtnCustom.Size = new Size(34, 34);
            rbtnSame.SetImages(ResMgr.Table.Check, ResMgr.Table.CheckDown);
            rbtnCustom.SetImages(ResMgr.Table.Check, ResMgr.Table.CheckDown);
        }

        /// <summary>
        /// Reapplies every visible text from the language tables. It ends with UpdateLayout because
        /// the auto-sized labels change width with the text, and the positions after them are
        /// chained off their Right edges.
        /// </summary>
        private void OnLanguageChanged()
        {
            this.Text = App.Name;

            btnImageView.Title = LangEx.Get("ImageViewTitle");
            btnVideoView.Title = LangEx.Get("VideoViewTitle");

            btnOpenFolder.SetToolTipText(LangEx.Get("OpenFolder"));
            btnSelectFolder.SetToolTipText(LangEx.Get("SelectFolder"));
            btnAccout.SetToolTipText(LangEx.Get("Account"));
            btnMessage.SetToolTipText(LangEx.Get("Message"));

            tsmiMainFile.Text = LangEx.Get("File");
            tsmiMainLang.Text = LangEx.Get("Language");
            tsmiMainHelp.Text = LangEx.Get("Help");

            tsmiAddImages.Text = LangEx.Get("AddImages");
            tsmiSelectVideo.Text = LangEx.Get("SelectVideo");
            tsmiMainOptions.Text = LangEx.Get("Settings");
            tsmiOptionsOpenFolder.Text = LangEx.Get("OpenFolderOnFinish");
            tsmiOptionsConvertCount.Text = LangEx.Get("ConvertConcurrentCount");
            tsmiExit.Text = LangEx.Get("Exit");
            tsmiPurchase.Text = LangEx.Get("Purchase");
            tsmiSupport.Text = LangEx.Get("Support");
            tsmiFeedback.Text = LangEx.Get("Feedback");
            tsmiCheckUpdate.Text = LangEx.Get("CheckUpdate");
            tsmiAbout.Text = LangEx.Get("About");

            lblOutput.Text = LangEx.Get("OutputFolder");
            labCustom.Text = LangEx.Get("Custom");
            labSame.Text = LangEx.Get("OriginFolder");

            btnConvert.ConvertText = LangEx.Get("Convert");

            UpdateLayout();
        }

        /// <summary>
        /// Container disposed with the form when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. pnlBottom is added to pnlViews last, so it docks to the bottom
        /// before the two panels fill the rest. In pnlLeft, the image button is added after the
        /// video button, so it docks topmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.tsmiMainFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMainOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOptionsOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOptionsConvertCount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvertCount1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvertCount2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMainLang = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMainHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPurchase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlViews = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.labCustom = new System.Windows.Forms.Label();
            this.labSame = new System.Windows.Forms.Label();
            this.lblOutput = new System.Windows.Forms.Label();
            this.videoView = new Zenvitor.WatermarkRemover.VideoView();
            this.imageView = new Zenvitor.WatermarkRemover.ImageView();
            this.rbtnCustom = new Zenvitor.WatermarkRemover.Controls.CheckButton();
            this.rbtnSame = new Zenvitor.WatermarkRemover.Controls.CheckButton();
            this.btnSelectFolder = new Zenvitor.WatermarkRemover.Controls.ImageButton();
            this.btnOpenFolder = new Zenvitor.WatermarkRemover.Controls.ImageButton();
            this.btnConvert = new Zenvitor.WatermarkRemover.Controls.FlatButton();
            this.btnVideoView = new Zenvitor.WatermarkRemover.Controls.ViewButton();
            this.btnImageView = new Zenvitor.WatermarkRemover.Controls.ViewButton();
            this.btnAccout = new Zenvitor.WatermarkRemover.Controls.ImageButton();
            this.btnMessage = new Zenvitor.WatermarkRemover.Controls.ImageButton();
            this.menuMain.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlViews.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.AutoSize = false;
            this.menuMain.BackColor = System.Drawing.Color.White;
            this.menuMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMainFile,
            this.tsmiMainOptions,
            this.tsmiMainLang,
            this.tsmiMainHelp});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(984, 36);
            this.menuMain.TabIndex = 0;
            this.menuMain.Text = "menuStrip1";
            this.menuMain.Paint += new System.Windows.Forms.PaintEventHandler(this.menuMain_Paint);
            // 
            // tsmiMainFile
            // 
            this.tsmiMainFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddImages,
            this.tsmiSelectVideo,
            this.toolStripSeparator1,
            this.tsmiExit});
            this.tsmiMainFile.Name = "tsmiMainFile";
            this.tsmiMainFile.Size = new System.Drawing.Size(39, 32);
            this.tsmiMainFile.Text = "File";
            this.tsmiMainFile.DropDownOpening += new System.EventHandler(this.tamiMainFile_DropDownOpening);
            // 
            // tsmiAddImages
            // 
            this.tsmiAddImages.Name = "tsmiAddImages";
            this.tsmiAddImages.Size = new System.Drawing.Size(148, 22);
            this.tsmiAddImages.Text = "Add Images";
            this.tsmiAddImages.Click += new System.EventHandler(this.tsmiAddImages_Click);
            // 
            // tsmiSelectVideo
            // 
            this.tsmiSelectVideo.Name = "tsmiSelectVideo";
            this.tsmiSelectVideo.Size = new System.Drawing.Size(148, 22);
            this.tsmiSelectVideo.Text = "Select Video";
            this.tsmiSelectVideo.Click += new System.EventHandler(this.tsmiSelectVideo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(148, 22);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiMainOptions
            // 
            this.tsmiMainOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOptionsOpenFolder,
            this.tsmiOptionsConvertCount});
            this.tsmiMainOptions.Name = "tsmiMainOptions";
            this.tsmiMainOptions.Size = new System.Drawing.Size(66, 32);
            this.tsmiMainOptions.Text = "Options";
            // 
            // tsmiOptionsOpenFolder
            // 
            this.tsmiOptionsOpenFolder.Name = "tsmiOptionsOpenFolder";
            this.tsmiOptionsOpenFolder.Size = new System.Drawing.Size(157, 22);
            this.tsmiOptionsOpenFolder.Text = "Open folder";
            this.tsmiOptionsOpenFolder.Click += new System.EventHandler(this.tsmiOptionsOpenFolder_Click);
            // 
            // tsmiOptionsConvertCount
            // 
            this.tsmiOptionsConvertCount.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiConvertCount1,
            this.tsmiConvertCount2});
            this.tsmiOptionsConvertCount.Name = "tsmiOptionsConvertCount";
            this.tsmiOptionsConvertCount.Size = new System.Drawing.Size(157, 22);
            this.tsmiOptionsConvertCount.Text = "Convert count";
            // 
            // tsmiConvertCount1
            // 
            this.tsmiConvertCount1.Name = "tsmiConvertCount1";
            this.tsmiConvertCount1.Size = new System.Drawing.Size(83, 22);
            this.tsmiConvertCount1.Tag = "1";
            this.tsmiConvertCount1.Text = "1";
            this.tsmiConvertCount1.Click += new System.EventHandler(this.tsmiConvertCount_Click);
            // 
            // tsmiConvertCount2
            // 
            this.tsmiConvertCount2.Name = "tsmiConvertCount2";
            this.tsmiConvertCount2.Size = new System.Drawing.Size(83, 22);
            this.tsmiConvertCount2.Tag = "2";
            this.tsmiConvertCount2.Text = "2";
            this.tsmiConvertCount2.Click += new System.EventHandler(this.tsmiConvertCount_Click);
            // 
            // tsmiMainLang
            // 
            this.tsmiMainLang.Name = "tsmiMainLang";
            this.tsmiMainLang.Size = new System.Drawing.Size(77, 32);
            this.tsmiMainLang.Text = "Language";
            // 
            // tsmiMainHelp
            // 
            this.tsmiMainHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPurchase,
            this.toolStripSeparator2,
            this.tsmiSupport,
            this.tsmiFeedback,
            this.tsmiCheckUpdate,
            this.toolStripSeparator3,
            this.tsmiAbout});
            this.tsmiMainHelp.Name = "tsmiMainHelp";
            this.tsmiMainHelp.Size = new System.Drawing.Size(47, 32);
            this.tsmiMainHelp.Text = "Help";
            // 
            // tsmiPurchase
            // 
            this.tsmiPurchase.Name = "tsmiPurchase";
            this.tsmiPurchase.Size = new System.Drawing.Size(154, 22);
            this.tsmiPurchase.Text = "Purchase";
            this.tsmiPurchase.Click += new System.EventHandler(this.tsmiPurchase_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(151, 6);
            // 
            // tsmiSupport
            // 
            this.tsmiSupport.Name = "tsmiSupport";
            this.tsmiSupport.Size = new System.Drawing.Size(154, 22);
            this.tsmiSupport.Text = "Support";
            this.tsmiSupport.Click += new System.EventHandler(this.tsmiSupport_Click);
            // 
            // tsmiFeedback
            // 
            this.tsmiFeedback.Name = "tsmiFeedback";
            this.tsmiFeedback.Size = new System.Drawing.Size(154, 22);
            this.tsmiFeedback.Text = "Feedback";
            this.tsmiFeedback.Click += new System.EventHandler(this.tsmiFeedback_Click);
            // 
            // tsmiCheckUpdate
            // 
            this.tsmiCheckUpdate.Name = "tsmiCheckUpdate";
            this.tsmiCheckUpdate.Size = new System.Drawing.Size(154, 22);
            this.tsmiCheckUpdate.Text = "CheckUpdate";
            this.tsmiCheckUpdate.Click += new System.EventHandler(this.tsmiCheckUpdate_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(151, 6);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(154, 22);
            this.tsmiAbout.Text = "About";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.Controls.Add(this.btnVideoView);
            this.pnlLeft.Controls.Add(this.btnImageView);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 36);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.pnlLeft.Size = new System.Drawing.Size(136, 621);
            this.pnlLeft.TabIndex = 3;
            this.pnlLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLeft_Paint);
            // 
            // pnlViews
            // 
            this.pnlViews.BackColor = System.Drawing.Color.White;
            this.pnlViews.Controls.Add(this.videoView);
            this.pnlViews.Controls.Add(this.imageView);
            this.pnlViews.Controls.Add(this.pnlBottom);
            this.pnlViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlViews.Location = new System.Drawing.Point(136, 36);
            this.pnlViews.Name = "pnlViews";
            this.pnlViews.Size = new System.Drawing.Size(848, 621);
            this.pnlViews.TabIndex = 5;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.txtOutputFolder);
            this.pnlBottom.Controls.Add(this.labCustom);
            this.pnlBottom.Controls.Add(this.labSame);
            this.pnlBottom.Controls.Add(this.rbtnCustom);
            this.pnlBottom.Controls.Add(this.rbtnSame);
            this.pnlBottom.Controls.Add(this.btnSelectFolder);
            this.pnlBottom.Controls.Add(this.btnOpenFolder);
            this.pnlBottom.Controls.Add(this.lblOutput);
            this.pnlBottom.Controls.Add(this.btnConvert);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 562);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(848, 59);
            this.pnlBottom.TabIndex = 6;
            this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.BackColor = System.Drawing.Color.White;
            this.txtOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOutputFolder.Enabled = false;
            this.txtOutputFolder.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtOutputFolder.Location = new System.Drawing.Point(349, 25);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.ReadOnly = true;
            this.txtOutputFolder.Size = new System.Drawing.Size(285, 14);
            this.txtOutputFolder.TabIndex = 10;
            // 
            // labCustom
            // 
            this.labCustom.AutoSize = true;
            this.labCustom.Location = new System.Drawing.Point(242, 35);
            this.labCustom.Name = "labCustom";
            this.labCustom.Size = new System.Drawing.Size(59, 12);
            this.labCustom.TabIndex = 16;
            this.labCustom.Text = "labCustom";
            // 
            // labSame
            // 
            this.labSame.AutoSize = true;
            this.labSame.Location = new System.Drawing.Point(157, 35);
            this.labSame.Name = "labSame";
            this.labSame.Size = new System.Drawing.Size(47, 12);
            this.labSame.TabIndex = 15;
            this.labSame.Text = "labSame";
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Location = new System.Drawing.Point(29, 25);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(83, 12);
            this.lblOutput.TabIndex = 7;
            this.lblOutput.Text = "Output folder";
            // 
            // videoView
            // 
            this.videoView.AllowDrop = true;
            this.videoView.BackColor = System.Drawing.Color.White;
            this.videoView.ConvertValid = false;
            this.videoView.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.videoView.IsGuideVisible = true;
            this.videoView.Location = new System.Drawing.Point(333, 103);
            this.videoView.Margin = new System.Windows.Forms.Padding(4);
            this.videoView.Name = "videoView";
            this.videoView.Size = new System.Drawing.Size(365, 265);
            this.videoView.TabIndex = 1;
            // 
            // imageView
            // 
            this.imageView.AllowDrop = true;
            this.imageView.BackColor = System.Drawing.Color.White;
            this.imageView.ConvertValid = false;
            this.imageView.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.imageView.IsConverting = false;
            this.imageView.IsGuideVisible = true;
            this.imageView.Location = new System.Drawing.Point(31, 91);
            this.imageView.Margin = new System.Windows.Forms.Padding(4);
            this.imageView.Name = "imageView";
            this.imageView.Size = new System.Drawing.Size(259, 238);
            this.imageView.TabIndex = 0;
            // 
            // rbtnCustom
            // 
            this.rbtnCustom.AutoScroll = true;
            this.rbtnCustom.CheckText = "";
            this.rbtnCustom.ImageDown = null;
            this.rbtnCustom.ImageNormal = null;
            this.rbtnCustom.Location = new System.Drawing.Point(209, 25);
            this.rbtnCustom.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnCustom.Name = "rbtnCustom";
            this.rbtnCustom.Size = new System.Drawing.Size(34, 34);
            this.rbtnCustom.TabIndex = 14;
            this.rbtnCustom.IsCheckedChanged += new System.EventHandler(this.rbtnCustom_CheckedChanged);
            // 
            // rbtnSame
            // 
            this.rbtnSame.AutoScroll = true;
            this.rbtnSame.CheckText = "";
            this.rbtnSame.ImageDown = null;
            this.rbtnSame.ImageNormal = null;
            this.rbtnSame.Location = new System.Drawing.Point(117, 25);
            this.rbtnSame.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnSame.Name = "rbtnSame";
            this.rbtnSame.Size = new System.Drawing.Size(34, 34);
            this.rbtnSame.TabIndex = 13;
            this.rbtnSame.IsCheckedChanged += new System.EventHandler(this.rbtnSame_CheckedChanged);
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFolder.ImageDown = null;
            this.btnSelectFolder.ImageHover = null;
            this.btnSelectFolder.ImageNormal = null;
            this.btnSelectFolder.ImageSize = new System.Drawing.Size(30, 30);
            this.btnSelectFolder.Location = new System.Drawing.Point(632, 22);
            this.btnSelectFolder.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(16, 16);
            this.btnSelectFolder.TabIndex = 12;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFolder.ImageDown = null;
            this.btnOpenFolder.ImageHover = null;
            this.btnOpenFolder.ImageNormal = null;
            this.btnOpenFolder.ImageSize = new System.Drawing.Size(30, 30);
            this.btnOpenFolder.Location = new System.Drawing.Point(661, 22);
            this.btnOpenFolder.Margin = new System.Windows.Forms.Padding(4);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(16, 16);
            this.btnOpenFolder.TabIndex = 11;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.btnConvert.ConvertText = null;
            this.btnConvert.Location = new System.Drawing.Point(762, 13);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(74, 25);
            this.btnConvert.TabIndex = 17;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnVideoView
            // 
            this.btnVideoView.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnVideoView.ImageHover = null;
            this.btnVideoView.ImageNormal = null;
            this.btnVideoView.ImageSelected = null;
            this.btnVideoView.ImageSize = new System.Drawing.Size(40, 40);
            this.btnVideoView.IsSelected = false;
            this.btnVideoView.Location = new System.Drawing.Point(0, 103);
            this.btnVideoView.Margin = new System.Windows.Forms.Padding(4);
            this.btnVideoView.Name = "btnVideoView";
            this.btnVideoView.Size = new System.Drawing.Size(135, 103);
            this.btnVideoView.TabIndex = 1;
            this.btnVideoView.Title = "Video";
            this.btnVideoView.Selected += new System.Action(this.btnVideoView_Selected);
            // 
            // btnImageView
            // 
            this.btnImageView.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnImageView.ImageHover = null;
            this.btnImageView.ImageNormal = null;
            this.btnImageView.ImageSelected = null;
            this.btnImageView.ImageSize = new System.Drawing.Size(40, 40);
            this.btnImageView.IsSelected = false;
            this.btnImageView.Location = new System.Drawing.Point(0, 0);
            this.btnImageView.Margin = new System.Windows.Forms.Padding(4);
            this.btnImageView.Name = "btnImageView";
            this.btnImageView.Size = new System.Drawing.Size(135, 103);
            this.btnImageView.TabIndex = 0;
            this.btnImageView.Title = "Image";
            this.btnImageView.Selected += new System.Action(this.btnImageView_Selected);
            this.btnImageView.Paint += new System.Windows.Forms.PaintEventHandler(this.btnImageView_Paint);
            // 
            // btnAccout
            // 
            this.btnAccout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccout.BackColor = System.Drawing.Color.White;
            this.btnAccout.ImageDown = null;
            this.btnAccout.ImageHover = null;
            this.btnAccout.ImageNormal = null;
            this.btnAccout.ImageSize = new System.Drawing.Size(30, 30);
            this.btnAccout.Location = new System.Drawing.Point(947, 4);
            this.btnAccout.Margin = new System.Windows.Forms.Padding(4);
            this.btnAccout.Name = "btnAccout";
            this.btnAccout.Size = new System.Drawing.Size(24, 24);
            this.btnAccout.TabIndex = 2;
            this.btnAccout.Click += new System.EventHandler(this.btnAccout_Click);
            // 
            // btnMessage
            // 
            this.btnMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMessage.BackColor = System.Drawing.Color.White;
            this.btnMessage.ImageDown = null;
            this.btnMessage.ImageHover = null;
            this.btnMessage.ImageNormal = null;
            this.btnMessage.ImageSize = new System.Drawing.Size(30, 30);
            this.btnMessage.Location = new System.Drawing.Point(915, 4);
            this.btnMessage.Margin = new System.Windows.Forms.Padding(4);
            this.btnMessage.Name = "btnMessage";
            this.btnMessage.Size = new System.Drawing.Size(24, 24);
            this.btnMessage.TabIndex = 1;
            this.btnMessage.Click += new System.EventHandler(this.btnMessage_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(984, 657);
            this.Controls.Add(this.pnlViews);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.btnAccout);
            this.Controls.Add(this.btnMessage);
            this.Controls.Add(this.menuMain);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.menuMain;
            this.MinimumSize = new System.Drawing.Size(787, 509);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Watermark Remover";
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlViews.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiMainFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiMainLang;
        private System.Windows.Forms.ToolStripMenuItem tsmiMainHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiSupport;
        private System.Windows.Forms.ToolStripMenuItem tsmiFeedback;
        private System.Windows.Forms.ToolStripMenuItem tsmiCheckUpdate;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private Zenvitor.WatermarkRemover.Controls.ImageButton btnMessage;
        private Zenvitor.WatermarkRemover.Controls.ImageButton btnAccout;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlViews;
        /// <summary>
        /// imageView and videoView share pnlViews; selecting a view button leaves only one of them
        /// visible.
        /// </summary>
        private ImageView imageView;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label lblOutput;
        private Zenvitor.WatermarkRemover.Controls.ImageButton btnSelectFolder;
        private Zenvitor.WatermarkRemover.Controls.ImageButton btnOpenFolder;
        private VideoView videoView;
        private Zenvitor.WatermarkRemover.Controls.ViewButton btnImageView;
        private Zenvitor.WatermarkRemover.Controls.ViewButton btnVideoView;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddImages;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectVideo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiPurchase;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiMainOptions;
        private System.Windows.Forms.ToolStripMenuItem tsmiOptionsOpenFolder;
        private Zenvitor.WatermarkRemover.Controls.CheckButton rbtnCustom;
        private Zenvitor.WatermarkRemover.Controls.CheckButton rbtnSame;
        private System.Windows.Forms.Label labSame;
        private System.Windows.Forms.Label labCustom;
        private Zenvitor.WatermarkRemover.Controls.FlatButton btnConvert;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmiOptionsConvertCount;
        private System.Windows.Forms.ToolStripMenuItem tsmiConvertCount1;
        private System.Windows.Forms.ToolStripMenuItem tsmiConvertCount2;
    }
}
