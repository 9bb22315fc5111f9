/*
 * Runs the image watermark-removal page. Image files come in from a file dialog or a drag-drop. A
 * worker task decodes them into a shared concurrent dictionary, and each new file gets a grid row
 * added on the UI thread. Selecting a row builds that file's ImageShowCtrl the first time, and the
 * user draws a mask on it with the rectangle, polygon or brush tool picked in the toolbar. Convert
 * collects the controls that have drawing, removes the marked area with DelogoLib on a background
 * task, saves each result and writes Successful or Failed into the row. IsConverting,
 * PreviewChecked and IsGuideVisible run handlers only on a real change; those handlers enable,
 * show and lay out the child controls and recompute ConvertValid.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.LibDelogoWrapper;
using Zenvitor.WatermarkRemover.Controls;
using Zenvitor.WatermarkRemover.Images;
using Zenvitor.WatermarkRemover.Properties;
using log4net;
using Rectangle = System.Drawing.Rectangle;

namespace Zenvitor.WatermarkRemover
{
    public class ImageView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Created only when the first image is selected while AppConfig.AppShowImageTip is true.
        /// It is hidden when that image's control raises OperationBegin.
        /// </summary>
        private ToolTip toolTip;
        /// <summary>
        /// Set by StopConvert and checked by the conversion task before each file, so the file
        /// already being converted still finishes.
        /// </summary>
        private bool convertStopping;
        /// <summary>
        /// Backs IsConverting. Convert sets it on the UI thread, and the conversion task clears it
        /// in its finally block on its own thread.
        /// </summary>
        private bool isConverting;
        /// <summary>
        /// Backs ConvertValid. Adding, clearing and IsConverting changes set it to IsConverting or
        /// rows-exist; toggling preview sets it to the negation of PreviewChecked.
        /// </summary>
        private bool convertValid;
        private bool isGuideVisible;
        private bool previewChecked;

        /// <summary>
        /// Assigning the current value does nothing; only a real change runs OnIsConvertingChanged.
        /// </summary>
        public bool IsConverting
        {
            get 
            {
                return isConverting;
            }
            set
            {
                if (isConverting != value)
                {
                    isConverting = value;
                    OnIsConvertingChanged();
                }
            }
        }
        /// <summary>
        /// ConvertValidChanged is raised straight from the setter, on whatever thread assigns the
        /// new value.
        /// </summary>
        public bool ConvertValid
        {
            set
            {
                if (convertValid != value)
                {
                    convertValid = value;
                    ConvertValidChanged();
                }
            }
            get
            {
                return convertValid;
            }
        }

        /// <summary>
        /// Both events start with an empty delegate, so the setters can raise them with no
        /// subscriber and no null check.
        /// </summary>
        public event Action IsConvertingChanged = delegate {};
        public event Action ConvertValidChanged = delegate { };

        /// <summary>
        /// True shows the guide panel and drop icon and hides the list, picture panel and buttons;
        /// false does the reverse. OnLoad and clearing set it true, and ReadImageFiles sets it
        /// false once rows exist.
        /// </summary>
        public bool IsGuideVisible
        {
            get { return isGuideVisible; }
            set 
            {
                if (isGuideVisible != value)
                {
                    isGuideVisible = value;
                    OnIsGuideVisibleChanged(value);
                }
            }
        }

        /// <summary>
        /// Only set from the preview check button when the selected file already has an
        /// ImageShowCtrl. Its change handler locks or unlocks the list and the toolbar.
        /// </summary>
        public bool PreviewChecked
        {
            get { return previewChecked; }
            set 
            {
                if (previewChecked != value)
                {
                    previewChecked = value;
                    OnPreviewCheckedChanged();
                }
            }
        }

         void OnIsConvertingChanged()
         {
             // The setter is also called from the conversion task thread, so the UI updates are
             // marshalled to the control's thread.
             this.SafeInvokeCallback(new MethodInvoker(delegate
             {
                 // Add and Clear are enabled only when neither a conversion nor a preview is
                 // active.
                 this.btnAdd.Enabled = this.btnClear.Enabled = !IsConverting && !PreviewChecked;

                 // Subscribers see the new IsConverting before ConvertValid is recomputed below.
                 IsConvertingChanged();

                 // True during a whole conversion; otherwise true only while the list has rows.
                 ConvertValid = IsConverting || dgvList.RowCount > 0;
             }));
        }

        /// <summary>
        /// Public entry to the same dialog flow as the Add button and the drop icon; it returns at
        /// once during a conversion.
        /// </summary>
        public void AddImages()
        {
            InterAddImageFiles();
        }
        private void imgDrag_Click(object sender, EventArgs e)
        {
            InterAddImageFiles();
        }
        /// <summary>
        /// Returns the full path kept in the selected row's Tag, falls back to the first row, and
        /// returns an empty string for an empty list. Every caller treats the empty string as no
        /// image.
        /// </summary>
        public string GetSelectedFile()
        {
            if (dgvList.SelectedRows.Count > 0)
            {
                return dgvList.SelectedRows[0].Tag as string;
            }
            if (dgvList.Rows.Count > 0)
            {
                return dgvList.Rows[0].Tag as string;
            }
            return "";
        }

        readonly Color BtnColor = System.Drawing.Color.FromArgb(0, 156, 255);
        ILog log = LogManager.GetLogger(typeof(ImageView));
        /// <summary>
        /// Maps each path to its editing control. Entries are built lazily on first selection, so a
        /// file that was never selected has no entry and Convert skips it.
        /// </summary>
        Dictionary<string, ImageShowCtrl> imageCtrls = new Dictionary<string, ImageShowCtrl>();
        /// <summary>
        /// Maps each path to its decoded image. It is concurrent because ReadImageFiles adds to it
        /// from a worker task while the UI thread reads it. RemoveImageFile disposes the images it
        /// holds.
        /// </summary>
        ConcurrentDictionary<string, Image> imageFiles = new ConcurrentDictionary<string, Image>();
        static readonly Pen linep = new System.Drawing.Pen(System.Drawing.Color.FromArgb(229, 229, 230));
        /// <summary>
        /// Static, but the constructor sets it to centre text both ways; OnPaint uses it for the
        /// hint in pnlWayHint.
        /// </summary>
        static StringFormat wayHintFormat = new StringFormat();

        /// <summary>
        /// Button images and styles are set here. Texts and layout wait until OnLoad, where
        /// OnLanguageChanged and IsGuideVisible run UpdateLayOut.
        /// </summary>
        public ImageView()
        {
            InitializeComponent();
            wayHintFormat.Alignment = StringAlignment.Center;
            wayHintFormat.LineAlignment = StringAlignment.Center;
            InitFormImage();
            InitControlStyle();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Texts are loaded before anything is laid out, because UpdateLayOut measures
            // wayHintText. The same method runs again on every language switch.
            OnLanguageChanged();
            LanguageHelper.LanguageChanged += OnLanguageChanged;
            imgBtnMarquee.IsSelected = true;
            this.Font = Fonts.Font12;
            this.labPreviewHint.Visible = false;
            // isGuideVisible starts false, so this is a real change and OnIsGuideVisibleChanged
            // shows the guide screen.
            IsGuideVisible = true;
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            InterAddImageFiles();
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            btnClear.Enabled = false;
            // The ImageShowCtrls are disposed first, so none paints a bitmap disposed below.
            foreach (var ctrl in imageCtrls.Values)
            {
                ctrl.Dispose();
            }
            // The keys are copied into an array before removal. RemoveImageFile disposes each
            // image after its control was disposed above.
            foreach (var file in imageFiles.Keys.ToArray())
            {
                RemoveImageFile(file);
            }

            // The disposed ImageShowCtrls are dropped from the dictionary and the panel together
            // with the rows.
            imageCtrls.Clear();
            dgvList.Rows.Clear();
            pnlPic.Controls.Clear();
            // No image remains shown, so undo and redo are disabled here. UpdateUndoEnable and
            // UpdateRedoEnable leave the buttons unchanged when no file is selected.
            imgBtnUndo.Enabled = imgBtnReconvert.Enabled = false;
            btnClear.Enabled = true;

            ConvertValid = IsConverting || dgvList.RowCount > 0;
            IsGuideVisible = true;
        }
        /// <summary>
        /// Shows the control of the selected row, building it on first selection, and hides every
        /// other control. With no selection, key stays null and all controls are hidden.
        /// </summary>
        private void dgvList_SelectionChanged(object sender, EventArgs e)
        {
            string key = null;
            if (dgvList.SelectedRows.Count > 0)
            {
                key = dgvList.SelectedRows[0].Tag as string;
            }

            if (!string.IsNullOrEmpty(key) && !imageCtrls.ContainsKey(key))
            {
                Image image;
                // If the path is missing from imageFiles, image stays null and the control is
                // built with a null Image.
                imageFiles.TryGetValue(key, out image);
                var imageCtrl = new ImageShowCtrl
                {
                    Dock = DockStyle.Fill,
                    Visible = false,
                    Image = image,
                    PreviewImage = null,
                };
                // A change in any control's undo or redo state refreshes the buttons, but those
                // methods read only the selected file's control.
                imageCtrl.CanRedoChanged += delegate { UpdateRedoEnable(); };
                imageCtrl.CanUndoChanged += delegate { UpdateUndoEnable(); };

                pnlPic.Controls.Add(imageCtrl);
                // The ContainsKey check above keeps at most one control per path, so this Add
                // cannot meet a duplicate key.
                imageCtrls.Add(key, imageCtrl);

                // 操作提示
                if (AppConfig.AppShowImageTip)
                {
                    // The setting is cleared first, so the balloon appears only once while the
                    // setting stays false.
                    AppConfig.AppShowImageTip = false;
                    toolTip = new ToolTip
                    {
                        ShowAlways = true,
                        IsBalloon = true,
                        ToolTipIcon = ToolTipIcon.Info,
                        ToolTipTitle = LangEx.Get("Help")
                    };

                    // Placed a third of the way across the picture panel, 20 scaled pixels down,
                    // with a 300000 ms (five minute) duration unless OperationBegin hides it
                    // sooner.
                    toolTip.Show(LangEx.Get("ImageTip"),
                        this.pnlPic,
                        pnlPic.Width / 3,
                        DpiHelper.GetScaledValue(20, ScaleXY.Y),
                        300000);
                    imageCtrl.OperationBegin += delegate
                    {
                        toolTip?.Hide(this.pnlPic);
                    };
                }
            }

            // All controls are docked to fill the same panel, so only the control for key is left
            // visible.
            foreach (var item in imageCtrls)
            {
                item.Value.Visible = item.Key == key;
            }
            // The undo and redo buttons follow the shown image.
            UpdateUndoEnable();
            UpdateRedoEnable();
        }

        void ImageView_DragEnter(object sender, DragEventArgs e)
        {
            // Drops are refused during preview. Data other than a file list leaves Effect as it
            // was, so DragDrop ignores it.
            if (PreviewChecked)
            {
                e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
            else
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.Copy;
            }
        }

        private void ImageView_DragDrop(object sender, DragEventArgs e)
        {
            // Only a drop that DragEnter accepted as Copy is processed.
            if (e.Effect == DragDropEffects.Copy)
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Paths already loaded and empty entries are filtered here. A path repeated inside
                // one drop is caught later by the dictionary checks in ReadImageFiles.
                string[] images = files?.Where(f => !string.IsNullOrEmpty(f) && !imageFiles.ContainsKey(f)).ToArray();
                if (images?.Length > 0)
                {
                    // Add stays disabled until ReadImageFiles finishes and re-enables it on the UI
                    // thread.
                    btnAdd.Enabled = false;
                    Task.Factory.StartNew(o => ReadImageFiles(o as string[]), images);
                }
            }
        }
        /// <summary>
        /// Opens a multi-select dialog in the last used folder and stores the chosen folder. New
        /// paths are then loaded the same way as a drop.
        /// </summary>
        private void InterAddImageFiles()
        {
            if (IsConverting)
            {
                return;
            }

            //记录导入文件夹
            string initDir = string.Empty;
            // A stored folder that no longer exists falls back to an empty initial directory.
            if (!string.IsNullOrEmpty(AppConfig.ImagViewOpenDir) && Directory.Exists(AppConfig.ImagViewOpenDir))
                initDir = AppConfig.ImagViewOpenDir;

            string[] files = null;
            using (var dlg = new OpenFileDialog
            {
                ShowHelp = false,
                Multiselect = true,
                InitialDirectory = initDir
            })
            {
                dlg.Title = LangEx.Get("SelectFiles");
                dlg.Filter = ImageHelper.GetImageFileFilter();
                if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    files = dlg.FileNames;

                    //保存导入文件夹
                    AppConfig.ImagViewOpenDir = Path.GetDirectoryName(dlg.FileName);
                }
            }

            string[] images = files?.Where(f => !string.IsNullOrEmpty(f) && !imageFiles.ContainsKey(f)).ToArray();
            if (images?.Length > 0)
            {
                btnAdd.Enabled = false;
                Task.Factory.StartNew(o => ReadImageFiles(o as string[]), images);
            }
        }
        /// <summary>
        /// Runs on a worker task. Files that ImageHelper returns null for, and paths already
        /// present, are dropped. For example, with input [a, b, a] where a and b are readable,
        /// filesAdded becomes [a, b].
        /// </summary>
        void ReadImageFiles(string[] files)
        {
            List<string> filesAdded = new List<string>();
            if (files != null)
            {
                foreach (var file in files)
                {
                    var image = ImageHelper.ReadFromFile(file);
                    // TryAdd is the final guard. A path whose add fails does not get a row.
                    if (image != null && !imageFiles.ContainsKey(file) && imageFiles.TryAdd(file, image))
                    {
                        filesAdded.Add(file);
                    }
                }
            }

            // Rows are added on the UI thread. The last new row is made current once the list is
            // shown (showing it resets the current row), which selects it alone and raises
            // SelectionChanged, which builds its ImageShowCtrl.
            this.SafeInvokeCallback(new MethodInvoker(delegate
            {
                // Add is re-enabled even when no file was added.
                btnAdd.Enabled = true;

                foreach (var file in filesAdded)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    // The Tag holds the full path that every other method uses as the key. The
                    // cell shows only the file name, and its tooltip shows the full path.
                    row.Tag = file;
                    row.Height = DpiHelper.GetScaledValue(34, ScaleXY.Y);
                    row.CreateCells(dgvList);
                    row.Cells[0].Value = Path.GetFileName(file);
                    row.Cells[0].ToolTipText = file;
                    dgvList.Rows.Add(row);
                }
                if (dgvList.RowCount > 0)
                {
                    IsGuideVisible = false;
                }
                if (filesAdded.Count > 0)
                {
                    dgvList.CurrentCell = dgvList.Rows[dgvList.Rows.Count - 1].Cells[0];
                }
                ConvertValid = IsConverting || dgvList.RowCount > 0;
            }));
        }
        /// <summary>
        /// Removes the path from imageFiles and disposes its image; an unknown path is ignored. The
        /// path's ImageShowCtrl is left untouched here.
        /// </summary>
        void RemoveImageFile(string file)
        {
            if (imageFiles.ContainsKey(file))
            {
                Image image = null;
                imageFiles.TryRemove(file, out image);
                if (image != null)
                {
                    image.Dispose();
                }
            }
        }
        /// <summary>
        /// Ignored while a conversion runs. The job list is built on the UI thread from controls
        /// that return a mask and a positive element count.
        /// </summary>
        public void Convert()
        {
            if (IsConverting)
            {
                return;
            }

            List<ImageConvertData> convertList = new List<ImageConvertData>();
            foreach (var item in imageCtrls)
            {
                int editCount = item.Value.GetElementCounts();
                var mask = item.Value.GetExportImage();
                if (mask != null && editCount > 0)
                {
                    // Passes the control's own Image object, together with the mask exported from
                    // the drawing.
                    convertList.Add(new ImageConvertData { File = item.Key, Image = item.Value.Image, MaskImage = mask });
                }
            }

            // Reset before the run starts, so a stop requested during an earlier run does not end
            // this one at once.
            convertStopping = false;
            // Set before the task starts, so Add and Clear are disabled before any file is
            // processed.
            IsConverting = true;
            Task.Factory.StartNew(o =>
            {
                try
                {
                    string finishedFile = "";
                    foreach (var item in o as List<ImageConvertData>)
                    {
                        // Checked before each file. The return skips the finish message, but the
                        // finally block still clears IsConverting.
                        if (convertStopping)
                        {
                            return;
                        }
                        try
                        {
                            // With no trial uses left and no activation, the loop stops. Files
                            // saved before that point still lead to the finish message.
                            if (!TrialHelper.CanTryImageDelogo && !Account.IsActived) break;

                            InterDoConvert(item, ref finishedFile);
                        }
                        catch (Exception ex)
                        {
                            // An exception on one file is logged, and the loop continues with the
                            // next file.
                            log.ErrorFormat("Error in convert image file: {0}, {1}.", ex.Message, item?.File ?? "");
                        }
                    }

                    // finishedFile holds the output path of the last file saved. If it is empty,
                    // nothing was saved and no message appears.
                    if (!string.IsNullOrEmpty(finishedFile))
                    {
                        this.SafeBeginInvokeCallback(new MethodInvoker(delegate
                        {
                            var msgBox = new MessageForm();
                            var dlgRslt = msgBox.ShowMessageForm(this.ParentForm, ResMgr.Table.MsgBox_Finish, ResMgr.Table.CloseForm, LangEx.Get("ConvertFinished"),
                                LangEx.Get("Finished"), MessageFormButtons.OpenFile);
                            // The folder of the last saved file opens only when the user answers
                            // Yes and ConvertOpenFolderOnFinish is set.
                            if (dlgRslt == DialogResult.Yes && AppConfig.ConvertOpenFolderOnFinish)
                            { 
                                FileDirectoryHelper.OpenDirectory("", finishedFile);
                            }
                        }));
                    }
                }
                finally
                {
                    // Runs after a stop, a break or an exception, so OnIsConvertingChanged
                    // re-enables Add and Clear after every run.
                    IsConverting = false;
                }
            }, convertList);
        }
        /// <summary>
        /// Only raises the flag. The loop in Convert sees it before the next file.
        /// </summary>
        public void StopConvert()
        {
            convertStopping = true;
        }
        /// <summary>
        /// Codes passed to OnConvertResult are 0 after a successful save, 1 on a DelogoLib error, 2
        /// when saving fails and 3 when the output folder cannot be created. Only 0 shows as
        /// Successful.
        /// </summary>
        void InterDoConvert(ImageConvertData item, ref string finishedFile)
        {
            if (item == null)
            { 
                return;
            }

            string file = item.File;
            Image image = item.Image;
            Image maskImage = item.MaskImage;
            log.InfoFormat("Start delogo image: {0}", file);

            // 生成待输出文件名
            string outfile = FileNameHelper.GetOutputFilePath(file, "");
            var outdir = Path.GetDirectoryName(outfile);
            if (!Directory.Exists(outdir))
            {
                Utils.CreateDirectory(outdir, "");
                // Existence is checked again because the result of CreateDirectory is not used. A
                // missing folder ends this file with code 3.
                if (!Directory.Exists(outdir))
                {
                    log.ErrorFormat("Failed to create dir: {0}", outfile);
                    OnConvertResult(file, 3);
                    return;
                }
            }

            string error;
            // The image and mask are passed as Bitmap, and the result is disposed when the block
            // ends. Any non-empty error string counts as failure, whatever the result holds.
            using (var result = DelogoLib.DelogoImage(image as Bitmap, maskImage as Bitmap, out error))
            {
                if (!string.IsNullOrEmpty(error))
                {
                    log.ErrorFormat("Convert error: {0}, {1}", file, error);
                    OnConvertResult(file, 1);
                    return;
                }
                if (ImageHelper.TrySaveImageFile(result, outfile))
                {
                    OnConvertResult(file, 0);

                    // Recorded only after a successful save, so the finish message points at the
                    // last file saved.
                    finishedFile = outfile;
                    log.InfoFormat("Image finished: {0}", outfile);

                    // 免费试用记录
                    TrialHelper.SaveImageRemoveWatermarkCount();
                }
                else
                {
                    OnConvertResult(file, 2);
                    log.ErrorFormat("Save image error: {0}", outfile);
                }
            }
        }
        /// <summary>
        /// Writes into the Status cell (index 1) of each row whose Tag equals the file. It is
        /// called from the conversion task, so the update goes through SafeInvokeCallback.
        /// </summary>
        void OnConvertResult(string file, int code)
        {
            this.SafeInvokeCallback(new MethodInvoker(delegate
            {
                foreach ( DataGridViewRow row in this.dgvList.Rows)
                {
                    if (row.Tag as string == file)
                    {
                        var item = row.Cells[1] as DataGridViewTextBoxCell;
                        if (item != null)
                        {
                            item.Value = code == 0 ? LangEx.Get("Successful") : LangEx.Get("Failed");
                        }
                    }
                }
            }));
        }
        /// <summary>
        /// Each tool handler sets the drawing mode on DrawingOperHelper, then sets the other two
        /// buttons to the opposite of its own IsSelected. Selecting this button therefore deselects
        /// the others.
        /// </summary>
        private void imgBtnMarquee_Selected()
        {
            DrawingOperHelper.drawingMode = Drawing.DrawingMode.Rect;
            imgBtnBrush.IsSelected = imgBtnBrokenLine.IsSelected = !imgBtnMarquee.IsSelected;
        }
        private void imgBtnBrokenLine_Selected()
        {
            DrawingOperHelper.drawingMode = Drawing.DrawingMode.Polygon;
            imgBtnBrush.IsSelected = imgBtnMarquee.IsSelected = !imgBtnBrokenLine.IsSelected;
        }
        private void imgBtnBrush_Selected()
        {
            DrawingOperHelper.drawingMode = Drawing.DrawingMode.Brush;
            imgBtnBrokenLine.IsSelected = imgBtnMarquee.IsSelected = !imgBtnBrush.IsSelected;
        }

        /// <summary>
        /// Each brush item sets the brush size on DrawingOperHelper and checks itself. The three
        /// handlers together leave exactly one item checked.
        /// </summary>
        private void toolStripBrush1_Click(object sender, EventArgs e)
        {
            DrawingOperHelper.brushSize = Drawing.BrushSize.Brush13;
            toolStripBrush1.Checked = true;
            toolStripBrush2.Checked = toolStripBrush3.Checked = false;
        }
        private void toolStripBrush2_Click(object sender, EventArgs e)
        {
            DrawingOperHelper.brushSize = Drawing.BrushSize.Brush21;
            toolStripBrush2.Checked = true;
            toolStripBrush1.Checked = toolStripBrush3.Checked = false;
        }
        private void toolStripBrush3_Click(object sender, EventArgs e)
        {
            DrawingOperHelper.brushSize = Drawing.BrushSize.Brush29;
            toolStripBrush3.Checked = true;
            toolStripBrush2.Checked = toolStripBrush1.Checked = false;
        }

        /// <summary>
        /// When no file is selected, or its control has not been built, the button's change reaches
        /// neither PreviewChecked nor any control.
        /// </summary>
        private void chkBtnPreview_IsCheckedChanged(object sender, EventArgs e)
        {
            var key = GetSelectedFile();
            if (!string.IsNullOrEmpty(key))
            {
                ImageShowCtrl ctrl = null;
                imageCtrls.TryGetValue(key, out ctrl);
                if (ctrl != null)
                {
                    // The control's IsPreview and PreviewChecked both take the button state.
                    // OnPreviewCheckedChanged runs only if that state differs from the previous
                    // PreviewChecked.
                    PreviewChecked = ctrl.IsPreview = chkBtnPreview.IsChecked;
                }
            }
        }

        /// <summary>
        /// Disables the toolbar and the list while previewing, so the shown image cannot be edited
        /// or switched, and re-enables them when preview ends.
        /// </summary>
        void OnPreviewCheckedChanged()
        {
            this.labPreviewHint.Visible = PreviewChecked;

            this.pnlOperation.Enabled = this.dgvList.Enabled = !PreviewChecked;
            ConvertValid = !PreviewChecked;
            // pnlPreview stays enabled so the preview check can be turned off again; while
            // previewing or converting, every other child of pnlLeftBottom is disabled.
            SetCtrlEnabledState(pnlLeftBottom.Controls, PreviewChecked || IsConverting,pnlPreview.Name); 
        }
        /// <summary>
        /// The child named controlName is set enabled; every other child gets the negation of the
        /// flag. Passing true therefore disables all children except controlName.
        /// </summary>
        void SetCtrlEnabledState(Control.ControlCollection controls, bool enabled,string controlName)
        {
            this.SafeInvokeCallback(new MethodInvoker(delegate
            {
                foreach (Control item in controls)
                {
                    if (item.Name == controlName)
                    {
                        item.Enabled = true;
                    }
                    else
                    {
                        item.Enabled = !enabled;
                    }
                }
            }));
        }
        /// <summary>
        /// Forwards the click to the shown image's control. The button state then follows that
        /// control's CanUndoChanged event.
        /// </summary>
        private void imgBtnUndo_Click(object sender, System.EventArgs e)
        {
            var key = GetSelectedFile();
            if (!string.IsNullOrEmpty(key))
            {
                ImageShowCtrl ctrl = null;
                imageCtrls.TryGetValue(key, out ctrl);
                if (ctrl != null)
                {
                    ctrl.OnUndoClick();
                }
            }
        }

        /// <summary>
        /// Runs OnRedoClick on the shown image's control. The button's Enabled follows that
        /// control's CanRedo.
        /// </summary>
        private void imgBtnReconvert_Click(object sender, System.EventArgs e)
        {
            var key = GetSelectedFile();
            if (!string.IsNullOrEmpty(key))
            {
                ImageShowCtrl ctrl = null;
                imageCtrls.TryGetValue(key, out ctrl);
                if (ctrl != null)
                {
                    ctrl.OnRedoClick();
                }
            }
        }
        /// <summary>
        /// Leaves the button unchanged when no file is selected or its control has not been built.
        /// </summary>
        void UpdateRedoEnable()
        {
            var key = GetSelectedFile();
            if (!string.IsNullOrEmpty(key))
            {
                ImageShowCtrl ctrl = null;
                imageCtrls.TryGetValue(key, out ctrl);
                if (ctrl != null)
                {
                    imgBtnReconvert.Enabled = ctrl.CanRedo;
                }
            }
        }
        /// <summary>
        /// Same lookup as UpdateRedoEnable, mirroring CanUndo onto imgBtnUndo.
        /// </summary>
        void UpdateUndoEnable()
        {
            var key = GetSelectedFile();
            if (!string.IsNullOrEmpty(key))
            {
                ImageShowCtrl ctrl = null;
                imageCtrls.TryGetValue(key, out ctrl);
                if (ctrl != null)
                {
                    imgBtnUndo.Enabled = ctrl.CanUndo;
                }
            }
        }

        /// <summary>
        /// Sets DPI-scaled image sizes and state images from ResMgr.Table. It also gives Add and
        /// Clear a scaled 100x28 size, which UpadatePnlLeftBottom later evens out.
        /// </summary>
        void InitFormImage()
        {
            imgDrag.ImageSize = DpiHelper.GetScaledSize(47, 43);
            imgDrag.SetImages(ResMgr.Table.Drag, ResMgr.Table.DragHover, ResMgr.Table.DragDown);
            this.picAddImage.Image = ResMgr.Table.AddImage;
            this.picNextStep.Image = this.picNextStep2.Image = ResMgr.Table.NextStep;
            this.picSaveConvert.Image = ResMgr.Table.SaveConvert;
            this.pictCheckWaterMark.Image = ResMgr.Table.CheckWaterMark;

            this.imgBtnMarquee.ImageSize = DpiHelper.GetScaledSize(19, 19);
            this.imgBtnMarquee.SetImages(ResMgr.Table.Marquee, ResMgr.Table.MarqueeHover, ResMgr.Table.MarqueeDown);

            this.imgBtnBrokenLine.ImageSize = DpiHelper.GetScaledSize(23, 14);
            this.imgBtnBrokenLine.SetImages(ResMgr.Table.BrokenLine, ResMgr.Table.BrokenLineDown, ResMgr.Table.BrokenLineHover);

            this.imgBtnUndo.ImageSize = this.imgBtnReconvert.ImageSize = DpiHelper.GetScaledSize(18, 16);
            this.imgBtnReconvert.SetImages(ResMgr.Table.Reconvert, ResMgr.Table.ReconvertDown, ResMgr.Table.ReconvertHover);
            this.imgBtnUndo.SetImages(ResMgr.Table.Undo, ResMgr.Table.UndoDown, ResMgr.Table.UndoHover);

            this.imgBtnBrush.ImageSize = DpiHelper.GetScaledSize(20, 21);
            this.imgBtnBrush.SetImages(ResMgr.Table.Brush, ResMgr.Table.BrushDown, ResMgr.Table.BrushHover);

            this.labPreviewHint.Font = Fonts.Font9;
            this.chkBtnPreview.SetImages(ResMgr.Table.Check, ResMgr.Table.CheckDown);

            this.imgBtnDropDown.ImageSize = DpiHelper.GetScaledSize(6, 4);
            this.imgBtnDropDown.SetImages(ResMgr.Table.DropDown,
                ResMgr.Table.DropDown_Hover,
                ResMgr.Table.DropDown_Down);

            this.btnAdd.Size = this.btnClear.Size = DpiHelper.GetScaledSize(100, 28);
         }
        /// <summary>
        /// The brush menu items keep their DPI-scaled sizes (10, 14 and 20) in Tag; this class
        /// never reads them back.
        /// </summary>
        void InitControlStyle()
        {
            contextMenuStripBrush.Renderer = new ContextMenuStripMainRender();

            this.toolStripBrush1.Tag = DpiHelper.GetScaledSize(10, 10);
            this.toolStripBrush2.Tag = DpiHelper.GetScaledSize(14, 14);
            this.toolStripBrush3.Tag = DpiHelper.GetScaledSize(20, 20);

            this.btnAdd.BackColor = this.BtnColor;
            this.btnClear.BackColor = Color.White;
            this.btnClear.ForeColor = this.BtnColor;
            this.btnClear.FlatAppearance.BorderColor = this.BtnColor;
            this.pnlRight.BackColor = Color.FromArgb(245, 246, 250);

        }
        /// <summary>
        /// Draws one-pixel dividers with linep: one under the toolbar, and vertical ones beside the
        /// marquee, polygon and brush groups and the undo and redo buttons. It then draws the hint
        /// text centred in pnlWayHint's client rectangle.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(linep, this.pnlOperation.Left, pnlOperation.Height, this.pnlOperation.Width, pnlOperation.Height);
            e.Graphics.DrawLine(linep, this.imgBtnMarquee.Right, this.imgBtnMarquee.Top, this.imgBtnMarquee.Right, imgBtnMarquee.Height);
            e.Graphics.DrawLine(linep, this.imgBtnBrokenLine.Right, this.imgBtnBrokenLine.Top, this.imgBtnBrokenLine.Right, imgBtnBrokenLine.Height);
            e.Graphics.DrawLine(linep, this.pnlBrush.Right, this.pnlBrush.Top, this.pnlBrush.Right, pnlBrush.Height);
            e.Graphics.DrawLine(linep, this.imgBtnReconvert.Left, this.imgBtnReconvert.Top, this.imgBtnReconvert.Left, imgBtnReconvert.Height);
            e.Graphics.DrawLine(linep, this.imgBtnUndo.Left, this.imgBtnUndo.Top, this.imgBtnUndo.Left, imgBtnUndo.Height);
            // OnLanguageChanged sets wayHintText and invalidates the control, so a language switch
            // redraws this text.
            e.Graphics.DrawString(this.wayHintText, Fonts.Font12, Brushes.Black, this.pnlWayHint.ClientRectangle, wayHintFormat);

            e.Graphics.DrawLine(linep, pnlWayHint.Width, pnlWayHint.Top, pnlWayHint.Width, pnlWayHint.Height);
        }

        private void imgBtnDropDown_Click(object sender, EventArgs e)
        {
            // Opens the brush size menu at x -1 and two pixels above the brush button's bottom
            // edge.
            this.contextMenuStripBrush.Show(this.imgBtnBrush,-1, this.imgBtnBrush.Height - 2);
        }
        /// <summary>
        /// Switches between the guide screen and the working screen, then lays out the one now
        /// shown.
        /// </summary>
        void OnIsGuideVisibleChanged(bool guidevisiable)
        {
            if (guidevisiable)
            {
                imgDrag.Visible = pnlGuide.Visible = labImageMove.Visible = true;
                pnlGuide.Dock = DockStyle.Fill;
                pnlPic.Visible = dgvList.Visible = btnAdd.Visible = btnClear.Visible = pnlLeftBottom.Visible = false;
            }
            else
            {
                imgDrag.Visible = pnlGuide.Visible = labImageMove.Visible = false;
                pnlPic.Visible = dgvList.Visible = btnAdd.Visible = btnClear.Visible = pnlLeftBottom.Visible = true;
                this.pnlPic.Dock = DockStyle.Fill;
            }
        
            UpdateLayOut(guidevisiable);
            
        }
       /// <summary>
       /// Layout is suspended while pnlWayHint is widened to the measured hint plus 29 scaled
       /// pixels. It then either centres the guide elements or sizes the list and the bottom panel.
       /// </summary>
       void UpdateLayOut(bool guidevisiable)
        {
            this.SuspendLayout();

            // dy is the 14-pixel scaled vertical gap between stacked guide elements.
            var dy = DpiHelper.GetScaledValue(14, ScaleXY.Y);

            //操作方式
            var stringSize = TextRenderer.MeasureText(wayHintText, Font);
            pnlWayHint.Size = new Size(stringSize.Width + DpiHelper.GetScaledValue(29,ScaleXY.X), pnlWayHint.Height);
            if (guidevisiable)
            {
                // The drop icon is centred in pnlRight, with its label centred dy below it.
                imgDrag.Location = new Point((this.pnlRight.Width - imgDrag.Width) / 2, (pnlRight.Height - imgDrag.Height) / 2);
                labImageMove.Location = new Point((this.pnlRight.Width - labImageMove.Width) / 2, imgDrag.Bottom + dy);

                // The guide column is centred on pnlGuide's midline. The check picture sits at the
                // vertical centre; items after it stack downward and items before it stack upward,
                // each dy apart. For example, in a 472x216 panel a 44x47 picture is placed at
                // (214, 84).
                int pointX = pnlGuide.Width / 2;
                pictCheckWaterMark.Location = new Point(pointX - pictCheckWaterMark.Width / 2, (pnlGuide.Height - pictCheckWaterMark.Height) / 2);
                labCheckWaterMark.Location = new Point(pointX - labCheckWaterMark.Width / 2, pictCheckWaterMark.Bottom + dy);

                picNextStep2.Location = new Point(pointX - picNextStep.Width / 2, labCheckWaterMark.Bottom + dy);
                picSaveConvert.Location = new Point(pointX - picSaveConvert.Width / 2, picNextStep2.Bottom + dy);
                labConvertSave.Location = new Point(pointX - labConvertSave.Width / 2, picSaveConvert.Bottom + dy);

                picNextStep.Location = new Point(pointX - picNextStep.Width / 2, pictCheckWaterMark.Top - picNextStep.Height - dy);
                labImageAdd.Location = new Point(pointX - labImageAdd.Width / 2, picNextStep.Top - dy - labImageAdd.Height);
                picAddImage.Location = new Point(pointX - picAddImage.Width / 2, labImageAdd.Top - picAddImage.Height - dy);
            }
            else
            {
                this.dgvList.ColumnHeadersHeight = DpiHelper.GetScaledValue(34, ScaleXY.Y);
                this.colStatus.Width = DpiHelper.GetScaledValue(120, ScaleXY.X);

                // Moves both buttons into pnlLeftBottom before UpadatePnlLeftBottom positions them
                // in that panel.
                this.btnClear.Parent = this.btnAdd.Parent = this.pnlLeftBottom;

                //需要重新更新位置
                UpadatePnlLeftBottom();
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Every resize lays out again whichever screen IsGuideVisible selects.
        /// </summary>
        private void ImageView_SizeChanged(object sender, EventArgs e)
        {
            UpdateLayOut(IsGuideVisible);
        }

        /// <summary>
        /// First recomputes the preview row height, then centres the check button and labels on
        /// that row. pnlLeftBottom becomes preview row + button + 50 scaled pixels. At 96 DPI, with
        /// a 28 px row and 28 px buttons, that is 106, and y is 28 + (106 - 28 - 28) / 2 = 53.
        /// </summary>
        void UpadatePnlLeftBottom()
        {
            UpdatelabPreview();

            this.chkBtnPreview.Location = DpiHelper.GetScaledPoint(pnlPreview.Left, (this.pnlPreview.Height - this.chkBtnPreview.Height) / 2);
            this.labPreview.Location = new Point(chkBtnPreview.Right, (this.pnlPreview.Height - this.labPreview.Height) / 2);
            this.labPreviewHint.Location = new Point(this.labPreview.Right, (this.pnlPreview.Height - this.labPreviewHint.Height) / 2);

            this.pnlLeftBottom.Height = pnlPreview.Height + btnAdd.Height + DpiHelper.GetScaledValue(50, ScaleXY.Y);

            int y = pnlPreview.Bottom + (this.pnlLeftBottom.Height - this.pnlPreview.Height - btnAdd.Height) / 2;
            int x = this.pnlLeftBottom.Width / 2;

            // AutoSize lets the text change each button's width, so both take the wider one. In a
            // 267-wide panel x is 133, so 100-wide buttons go at 16 and 149.
            var maxWidth = Math.Max(btnAdd.Width, btnClear.Width);
            btnAdd.Width = btnClear.Width = maxWidth;

            btnAdd.Location = new Point((x - btnAdd.Width) / 2, y);
            btnClear.Location = new Point(x + (x - btnClear.Width) / 2, y);
        }
        /// <summary>
        /// The hint label gets the width left after the check button and preview label. Its line
        /// count is ceil(text width / label width), at least 1. A 250 px text in a 100 px label
        /// gives 3 lines of 12 px, so the label is 36 and pnlPreview is max(36, check height) plus
        /// 10 scaled pixels.
        /// </summary>
        void UpdatelabPreview()
        {
            this.labPreviewHint.Width = pnlPreview.Width - this.chkBtnPreview.Width - this.labPreview.Width;
            var stringSize = TextRenderer.MeasureText(labPreviewHint.Text, Fonts.Font9);
            double strWidth = stringSize.Width;
            var strHeight = stringSize.Height;

            var line = System.Convert.ToInt32(Math.Ceiling(strWidth / labPreviewHint.Width));
            line = Math.Max(line, 1);
            this.labPreviewHint.Height = strHeight * line;

            pnlPreview.Height = Math.Max(labPreviewHint.Height, chkBtnPreview.Height) + DpiHelper.GetScaledValue(10,ScaleXY.Y);
        }
        /// <summary>
        /// Hint text measured by UpdateLayOut and drawn by OnPaint. It stays null until
        /// OnLanguageChanged first runs in OnLoad.
        /// </summary>
        string wayHintText;
        /// <summary>
        /// Reloads every text from LangEx, then lays out again, because text widths set the hint
        /// panel width and the preview row height. Invalidate makes OnPaint redraw the hint.
        /// </summary>
        void OnLanguageChanged()
        {
            this.btnAdd.Text = LangEx.Get("AddImages");
            btnClear.Text = LangEx.Get("ClearList");
            colFile.HeaderText = LangEx.Get("File");
            colStatus.HeaderText = LangEx.Get("Status");
            labImageMove.Text = LangEx.Get("MoveAddImages");
            labImageAdd.Text = LangEx.Get("AddImages");
            labCheckWaterMark.Text = LangEx.Get("CheckWaterMark");
            labConvertSave.Text = LangEx.Get("ConvertSave");
            this.labPreview.Text = LangEx.Get("Preview");
            this.labPreviewHint.Text = LangEx.Get("PreviewHint");

            this.imgBtnBrush.SetToolTipText(LangEx.Get("Brush"));
            this.imgBtnMarquee.SetToolTipText(LangEx.Get("Marquee"));
            this.imgBtnBrokenLine.SetToolTipText(LangEx.Get("BrokenLine"));
            this.imgBtnUndo.SetToolTipText(LangEx.Get("Undo"));
            this.imgBtnReconvert.SetToolTipText(LangEx.Get("Reconvert"));

            this.wayHintText = LangEx.Get("Way");

            UpdateLayOut(IsGuideVisible);
            this.Invalidate();
        }

        /// <summary>
        /// One conversion job built on the UI thread in Convert: the path, the control's image and
        /// the exported mask. The task uses only these and never touches a control.
        /// </summary>
        private class ImageConvertData
        {
            public string File { get; set; }
            public Image Image { get; set; }
            public Image MaskImage { get; set; }
        }

        #region 组建设计器生产代码
        /// <summary>
        /// Holds designer components such as the brush context menu, which is built with this
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Disposes the designer container. base.Dispose then disposes the child controls,
        /// including any ImageShowCtrl still in pnlPic.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. pnlRight, docked right, holds the drop icon, file list and bottom
        /// panel with preview, Add and Clear. pnlLeft fills the rest with the toolbar, picture
        /// panel and guide panel. UpdateLayOut later overrides most of the positions set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.imgDrag = new Zenvitor.WatermarkRemover.Controls.ImageButton();
            this.labImageMove = new System.Windows.Forms.Label();
            this.dgvList = new Zenvitor.WatermarkRemover.Controls.DataGridViewMain();
            this.colFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlLeftBottom = new System.Windows.Forms.Panel();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.labPreview = new System.Windows.Forms.Label();
            this.labPreviewHint = new System.Windows.Forms.Label();
            this.chkBtnPreview = new Zenvitor.WatermarkRemover.Controls.CheckButton();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.pnlPic = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlOperation = new System.Windows.Forms.Panel();
            this.pnlBrush = new System.Windows.Forms.Panel();
            this.imgBtnDropDown = new Zenvitor.WatermarkRemover.Controls.ImageButton();
            this.imgBtnBrush = new Zenvitor.WatermarkRemover.Controls.ViewButton();
            this.contextMenuStripBrush = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripBrush1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBrush2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBrush3 = new System.Windows.Forms.ToolStripMenuItem();
            this.imgBtnUndo = new Zenvitor.WatermarkRemover.Controls.ImageButton();
            this.imgBtnBrokenLine = new Zenvitor.WatermarkRemover.Controls.ViewButton();
            this.imgBtnMarquee = new Zenvitor.WatermarkRemover.Controls.ViewButton();
            this.pnlWayHint = new System.Windows.Forms.Panel();
            this.imgBtnReconvert = new Zenvitor.WatermarkRemover.Controls.ImageButton();
            this.pnlGuide = new System.Windows.Forms.Panel();
            this.picSaveConvert = new System.Windows.Forms.PictureBox();
            this.pictCheckWaterMark = new System.Windows.Forms.PictureBox();
            this.picAddImage = new System.Windows.Forms.PictureBox();
            this.picNextStep2 = new System.Windows.Forms.PictureBox();
            this.picNextStep = new System.Windows.Forms.PictureBox();
            this.labCheckWaterMark = new System.Windows.Forms.Label();
            this.labConvertSave = new System.Windows.Forms.Label();
            this.labImageAdd = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.pnlLeftBottom.SuspendLayout();
            this.pnlPreview.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlOperation.SuspendLayout();
            this.pnlBrush.SuspendLayout();
            this.contextMenuStripBrush.SuspendLayout();
            this.pnlGuide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSaveConvert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictCheckWaterMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAddImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNextStep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNextStep)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.White;
            this.pnlRight.Controls.Add(this.imgDrag);
            this.pnlRight.Controls.Add(this.labImageMove);
            this.pnlRight.Controls.Add(this.dgvList);
            this.pnlRight.Controls.Add(this.pnlLeftBottom);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(598, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(267, 490);
            this.pnlRight.TabIndex = 0;
            // 
            // imgDrag
            // 
            this.imgDrag.ImageDown = null;
            this.imgDrag.ImageHover = null;
            this.imgDrag.ImageNormal = null;
            this.imgDrag.ImageSize = new System.Drawing.Size(30, 30);
            this.imgDrag.Location = new System.Drawing.Point(107, 184);
            this.imgDrag.Margin = new System.Windows.Forms.Padding(4);
            this.imgDrag.Name = "imgDrag";
            this.imgDrag.Size = new System.Drawing.Size(48, 44);
            this.imgDrag.TabIndex = 4;
            this.imgDrag.Click += new System.EventHandler(this.imgDrag_Click);
            // 
            // labImageMove
            // 
            this.labImageMove.AutoSize = true;
            this.labImageMove.BackColor = System.Drawing.Color.Transparent;
            this.labImageMove.Location = new System.Drawing.Point(94, 241);
            this.labImageMove.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labImageMove.MaximumSize = new System.Drawing.Size(200, 0);
            this.labImageMove.Name = "labImageMove";
            this.labImageMove.Size = new System.Drawing.Size(95, 12);
            this.labImageMove.TabIndex = 3;
            this.labImageMove.Text = "Move Add Images";
            this.labImageMove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeColumns = false;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.ColumnHeadersHeight = 34;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFile,
            this.colStatus});
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.GridColor = System.Drawing.Color.White;
            this.dgvList.Location = new System.Drawing.Point(0, 0);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(267, 390);
            this.dgvList.TabIndex = 1;
            this.dgvList.SelectionChanged += new System.EventHandler(this.dgvList_SelectionChanged);
            // 
            // colFile
            // 
            this.colFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFile.HeaderText = "File";
            this.colFile.Name = "colFile";
            this.colFile.ReadOnly = true;
            this.colFile.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colStatus.Width = 120;
            // 
            // pnlLeftBottom
            // 
            this.pnlLeftBottom.BackColor = System.Drawing.Color.White;
            this.pnlLeftBottom.Controls.Add(this.pnlPreview);
            this.pnlLeftBottom.Controls.Add(this.btnClear);
            this.pnlLeftBottom.Controls.Add(this.btnAdd);
            this.pnlLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLeftBottom.Location = new System.Drawing.Point(0, 390);
            this.pnlLeftBottom.Name = "pnlLeftBottom";
            this.pnlLeftBottom.Size = new System.Drawing.Size(267, 100);
            this.pnlLeftBottom.TabIndex = 0;
            // 
            // pnlPreview
            // 
            this.pnlPreview.BackColor = System.Drawing.Color.White;
            this.pnlPreview.Controls.Add(this.labPreview);
            this.pnlPreview.Controls.Add(this.labPreviewHint);
            this.pnlPreview.Controls.Add(this.chkBtnPreview);
            this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPreview.Location = new System.Drawing.Point(0, 0);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(267, 28);
            this.pnlPreview.TabIndex = 2;
            // 
            // labPreview
            // 
            this.labPreview.AutoSize = true;
            this.labPreview.Location = new System.Drawing.Point(35, 3);
            this.labPreview.Name = "labPreview";
            this.labPreview.Size = new System.Drawing.Size(65, 12);
            this.labPreview.TabIndex = 2;
            this.labPreview.Text = "labPreview";
            // 
            // labPreviewHint
            // 
            this.labPreviewHint.BackColor = System.Drawing.Color.White;
            this.labPreviewHint.Location = new System.Drawing.Point(96, 3);
            this.labPreviewHint.Name = "labPreviewHint";
            this.labPreviewHint.Size = new System.Drawing.Size(93, 12);
            this.labPreviewHint.TabIndex = 1;
            this.labPreviewHint.Text = "labPreviewHint";
            // 
            // chkBtnPreview
            // 
            this.chkBtnPreview.AutoScroll = true;
            this.chkBtnPreview.CheckText = "";
            this.chkBtnPreview.ImageDown = null;
            this.chkBtnPreview.ImageNormal = null;
            this.chkBtnPreview.Location = new System.Drawing.Point(0, 0);
            this.chkBtnPreview.Margin = new System.Windows.Forms.Padding(2);
            this.chkBtnPreview.Name = "chkBtnPreview";
            this.chkBtnPreview.Size = new System.Drawing.Size(31, 28);
            this.chkBtnPreview.TabIndex = 0;
            this.chkBtnPreview.IsCheckedChanged += new System.EventHandler(this.chkBtnPreview_IsCheckedChanged);
            // 
            // btnClear
            // 
            this.btnClear.AutoSize = true;
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.ForeColor = System.Drawing.Color.White;
            this.btnClear.Location = new System.Drawing.Point(131, 57);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 24);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "Clear list";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AutoSize = true;
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Location = new System.Drawing.Point(20, 57);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 22);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add Image";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnlPic
            // 
            this.pnlPic.BackColor = System.Drawing.Color.White;
            this.pnlPic.Location = new System.Drawing.Point(3, 74);
            this.pnlPic.Name = "pnlPic";
            this.pnlPic.Padding = new System.Windows.Forms.Padding(4);
            this.pnlPic.Size = new System.Drawing.Size(359, 201);
            this.pnlPic.TabIndex = 1;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Controls.Add(this.pnlOperation);
            this.pnlLeft.Controls.Add(this.pnlPic);
            this.pnlLeft.Controls.Add(this.pnlGuide);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(598, 490);
            this.pnlLeft.TabIndex = 1;
            // 
            // pnlOperation
            // 
            this.pnlOperation.BackColor = System.Drawing.Color.Transparent;
            this.pnlOperation.Controls.Add(this.pnlBrush);
            this.pnlOperation.Controls.Add(this.imgBtnUndo);
            this.pnlOperation.Controls.Add(this.imgBtnBrokenLine);
            this.pnlOperation.Controls.Add(this.imgBtnMarquee);
            this.pnlOperation.Controls.Add(this.pnlWayHint);
            this.pnlOperation.Controls.Add(this.imgBtnReconvert);
            this.pnlOperation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOperation.Location = new System.Drawing.Point(0, 0);
            this.pnlOperation.Name = "pnlOperation";
            this.pnlOperation.Size = new System.Drawing.Size(598, 36);
            this.pnlOperation.TabIndex = 15;
            // 
            // pnlBrush
            // 
            this.pnlBrush.Controls.Add(this.imgBtnDropDown);
            this.pnlBrush.Controls.Add(this.imgBtnBrush);
            this.pnlBrush.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBrush.Location = new System.Drawing.Point(150, 0);
            this.pnlBrush.Name = "pnlBrush";
            this.pnlBrush.Size = new System.Drawing.Size(46, 36);
            this.pnlBrush.TabIndex = 6;
            // 
            // imgBtnDropDown
            // 
            this.imgBtnDropDown.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgBtnDropDown.ImageDown = null;
            this.imgBtnDropDown.ImageHover = null;
            this.imgBtnDropDown.ImageNormal = null;
            this.imgBtnDropDown.Location = new System.Drawing.Point(31, 0);
            this.imgBtnDropDown.Name = "imgBtnDropDown";
            this.imgBtnDropDown.Size = new System.Drawing.Size(6, 36);
            this.imgBtnDropDown.TabIndex = 6;
            this.imgBtnDropDown.Click += new System.EventHandler(this.imgBtnDropDown_Click);
            // 
            // imgBtnBrush
            // 
            this.imgBtnBrush.ContextMenuStrip = this.contextMenuStripBrush;
            this.imgBtnBrush.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgBtnBrush.ImageHover = null;
            this.imgBtnBrush.ImageNormal = null;
            this.imgBtnBrush.ImageSelected = null;
            this.imgBtnBrush.IsSelected = false;
            this.imgBtnBrush.Location = new System.Drawing.Point(0, 0);
            this.imgBtnBrush.Name = "imgBtnBrush";
            this.imgBtnBrush.Size = new System.Drawing.Size(31, 36);
            this.imgBtnBrush.TabIndex = 5;
            this.imgBtnBrush.Title = "";
            this.imgBtnBrush.Selected += new System.Action(this.imgBtnBrush_Selected);
            // 
            // contextMenuStripBrush
            // 
            this.contextMenuStripBrush.AutoSize = false;
            this.contextMenuStripBrush.BackColor = System.Drawing.Color.White;
            this.contextMenuStripBrush.DropShadowEnabled = false;
            this.contextMenuStripBrush.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.contextMenuStripBrush.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBrush1,
            this.toolStripBrush2,
            this.toolStripBrush3});
            this.contextMenuStripBrush.Name = "contextMenuStrip1";
            this.contextMenuStripBrush.ShowCheckMargin = true;
            this.contextMenuStripBrush.ShowImageMargin = false;
            this.contextMenuStripBrush.Size = new System.Drawing.Size(47, 91);
            // 
            // toolStripBrush1
            // 
            this.toolStripBrush1.AutoSize = false;
            this.toolStripBrush1.BackColor = System.Drawing.Color.White;
            this.toolStripBrush1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripBrush1.CheckOnClick = true;
            this.toolStripBrush1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripBrush1.Name = "toolStripBrush1";
            this.toolStripBrush1.Size = new System.Drawing.Size(46, 28);
            this.toolStripBrush1.ToolTipText = "13px";
            this.toolStripBrush1.Click += new System.EventHandler(this.toolStripBrush1_Click);
            // 
            // toolStripBrush2
            // 
            this.toolStripBrush2.AutoSize = false;
            this.toolStripBrush2.BackColor = System.Drawing.Color.White;
            this.toolStripBrush2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripBrush2.Name = "toolStripBrush2";
            this.toolStripBrush2.Size = new System.Drawing.Size(46, 28);
            this.toolStripBrush2.ToolTipText = "21px";
            this.toolStripBrush2.Click += new System.EventHandler(this.toolStripBrush2_Click);
            // 
            // toolStripBrush3
            // 
            this.toolStripBrush3.AutoSize = false;
            this.toolStripBrush3.BackColor = System.Drawing.Color.White;
            this.toolStripBrush3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripBrush3.Name = "toolStripBrush3";
            this.toolStripBrush3.Size = new System.Drawing.Size(46, 31);
            this.toolStripBrush3.ToolTipText = "29px";
            this.toolStripBrush3.Click += new System.EventHandler(this.toolStripBrush3_Click);
            // 
            // imgBtnUndo
            // 
            this.imgBtnUndo.Dock = System.Windows.Forms.DockStyle.Right;
            this.imgBtnUndo.Enabled = false;
            this.imgBtnUndo.ImageDown = null;
            this.imgBtnUndo.ImageHover = null;
            this.imgBtnUndo.ImageNormal = null;
            this.imgBtnUndo.Location = new System.Drawing.Point(508, 0);
            this.imgBtnUndo.Name = "imgBtnUndo";
            this.imgBtnUndo.Size = new System.Drawing.Size(45, 36);
            this.imgBtnUndo.TabIndex = 3;
            this.imgBtnUndo.Click += new System.EventHandler(this.imgBtnUndo_Click);
            // 
            // imgBtnBrokenLine
            // 
            this.imgBtnBrokenLine.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgBtnBrokenLine.ImageHover = null;
            this.imgBtnBrokenLine.ImageNormal = null;
            this.imgBtnBrokenLine.ImageSelected = null;
            this.imgBtnBrokenLine.IsSelected = false;
            this.imgBtnBrokenLine.Location = new System.Drawing.Point(105, 0);
            this.imgBtnBrokenLine.Name = "imgBtnBrokenLine";
            this.imgBtnBrokenLine.Size = new System.Drawing.Size(45, 36);
            this.imgBtnBrokenLine.TabIndex = 2;
            this.imgBtnBrokenLine.Title = "";
            this.imgBtnBrokenLine.Selected += new System.Action(this.imgBtnBrokenLine_Selected);
            // 
            // imgBtnMarquee
            // 
            this.imgBtnMarquee.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgBtnMarquee.ImageHover = null;
            this.imgBtnMarquee.ImageNormal = null;
            this.imgBtnMarquee.ImageSelected = null;
            this.imgBtnMarquee.IsSelected = false;
            this.imgBtnMarquee.Location = new System.Drawing.Point(60, 0);
            this.imgBtnMarquee.Name = "imgBtnMarquee";
            this.imgBtnMarquee.Size = new System.Drawing.Size(45, 36);
            this.imgBtnMarquee.TabIndex = 1;
            this.imgBtnMarquee.Title = "";
            this.imgBtnMarquee.Selected += new System.Action(this.imgBtnMarquee_Selected);
            // 
            // pnlWayHint
            // 
            this.pnlWayHint.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlWayHint.Location = new System.Drawing.Point(0, 0);
            this.pnlWayHint.Name = "pnlWayHint";
            this.pnlWayHint.Size = new System.Drawing.Size(60, 36);
            this.pnlWayHint.TabIndex = 0;
            // 
            // imgBtnReconvert
            // 
            this.imgBtnReconvert.Dock = System.Windows.Forms.DockStyle.Right;
            this.imgBtnReconvert.Enabled = false;
            this.imgBtnReconvert.ImageDown = null;
            this.imgBtnReconvert.ImageHover = null;
            this.imgBtnReconvert.ImageNormal = null;
            this.imgBtnReconvert.Location = new System.Drawing.Point(553, 0);
            this.imgBtnReconvert.Name = "imgBtnReconvert";
            this.imgBtnReconvert.Size = new System.Drawing.Size(45, 36);
            this.imgBtnReconvert.TabIndex = 4;
            this.imgBtnReconvert.Click += new System.EventHandler(this.imgBtnReconvert_Click);
            // 
            // pnlGuide
            // 
            this.pnlGuide.Controls.Add(this.picSaveConvert);
            this.pnlGuide.Controls.Add(this.pictCheckWaterMark);
            this.pnlGuide.Controls.Add(this.picAddImage);
            this.pnlGuide.Controls.Add(this.picNextStep2);
            this.pnlGuide.Controls.Add(this.picNextStep);
            this.pnlGuide.Controls.Add(this.labCheckWaterMark);
            this.pnlGuide.Controls.Add(this.labConvertSave);
            this.pnlGuide.Controls.Add(this.labImageAdd);
            this.pnlGuide.Location = new System.Drawing.Point(3, 274);
            this.pnlGuide.Name = "pnlGuide";
            this.pnlGuide.Size = new System.Drawing.Size(472, 216);
            this.pnlGuide.TabIndex = 14;
            // 
            // picSaveConvert
            // 
            this.picSaveConvert.Location = new System.Drawing.Point(255, 361);
            this.picSaveConvert.Margin = new System.Windows.Forms.Padding(2);
            this.picSaveConvert.Name = "picSaveConvert";
            this.picSaveConvert.Size = new System.Drawing.Size(43, 49);
            this.picSaveConvert.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSaveConvert.TabIndex = 21;
            this.picSaveConvert.TabStop = false;
            // 
            // pictCheckWaterMark
            // 
            this.pictCheckWaterMark.Location = new System.Drawing.Point(254, 207);
            this.pictCheckWaterMark.Margin = new System.Windows.Forms.Padding(2);
            this.pictCheckWaterMark.Name = "pictCheckWaterMark";
            this.pictCheckWaterMark.Size = new System.Drawing.Size(44, 47);
            this.pictCheckWaterMark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictCheckWaterMark.TabIndex = 20;
            this.pictCheckWaterMark.TabStop = false;
            // 
            // picAddImage
            // 
            this.picAddImage.Location = new System.Drawing.Point(256, 50);
            this.picAddImage.Margin = new System.Windows.Forms.Padding(2);
            this.picAddImage.Name = "picAddImage";
            this.picAddImage.Size = new System.Drawing.Size(44, 45);
            this.picAddImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picAddImage.TabIndex = 19;
            this.picAddImage.TabStop = false;
            // 
            // picNextStep2
            // 
            this.picNextStep2.Location = new System.Drawing.Point(269, 301);
            this.picNextStep2.Margin = new System.Windows.Forms.Padding(2);
            this.picNextStep2.Name = "picNextStep2";
            this.picNextStep2.Size = new System.Drawing.Size(10, 45);
            this.picNextStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picNextStep2.TabIndex = 18;
            this.picNextStep2.TabStop = false;
            // 
            // picNextStep
            // 
            this.picNextStep.Location = new System.Drawing.Point(269, 150);
            this.picNextStep.Margin = new System.Windows.Forms.Padding(2);
            this.picNextStep.Name = "picNextStep";
            this.picNextStep.Size = new System.Drawing.Size(10, 45);
            this.picNextStep.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picNextStep.TabIndex = 17;
            this.picNextStep.TabStop = false;
            // 
            // labCheckWaterMark
            // 
            this.labCheckWaterMark.AutoSize = true;
            this.labCheckWaterMark.Location = new System.Drawing.Point(251, 267);
            this.labCheckWaterMark.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labCheckWaterMark.Name = "labCheckWaterMark";
            this.labCheckWaterMark.Size = new System.Drawing.Size(95, 12);
            this.labCheckWaterMark.TabIndex = 15;
            this.labCheckWaterMark.Text = "Check WaterMark";
            // 
            // labConvertSave
            // 
            this.labConvertSave.AutoSize = true;
            this.labConvertSave.Location = new System.Drawing.Point(245, 421);
            this.labConvertSave.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labConvertSave.Name = "labConvertSave";
            this.labConvertSave.Size = new System.Drawing.Size(101, 12);
            this.labConvertSave.TabIndex = 16;
            this.labConvertSave.Text = "Convert And Save";
            // 
            // labImageAdd
            // 
            this.labImageAdd.AutoSize = true;
            this.labImageAdd.Location = new System.Drawing.Point(252, 109);
            this.labImageAdd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labImageAdd.Name = "labImageAdd";
            this.labImageAdd.Size = new System.Drawing.Size(59, 12);
            this.labImageAdd.TabIndex = 14;
            this.labImageAdd.Text = "Add Image";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "File";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "Status";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 120;
            // 
            // ImageView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);
            this.DoubleBuffered = true;
            this.Name = "ImageView";
            this.Size = new System.Drawing.Size(865, 490);
            this.SizeChanged += new System.EventHandler(this.ImageView_SizeChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ImageView_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ImageView_DragEnter);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.pnlLeftBottom.ResumeLayout(false);
            this.pnlLeftBottom.PerformLayout();
            this.pnlPreview.ResumeLayout(false);
            this.pnlPreview.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlOperation.ResumeLayout(false);
            this.pnlBrush.ResumeLayout(false);
            this.contextMenuStripBrush.ResumeLayout(false);
            this.pnlGuide.ResumeLayout(false);
            this.pnlGuide.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSaveConvert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictCheckWaterMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAddImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNextStep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNextStep)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region 组建绘制变量
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlLeftBottom;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnAdd;
        /// <summary>
        /// File list: column 0 shows the name and column 1 the status written by OnConvertResult,
        /// and each row's Tag holds the full path.
        /// </summary>
        private Controls.DataGridViewMain dgvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Label labImageMove;
        private Controls.ImageButton imgDrag;
        /// <summary>
        /// Holds one docked ImageShowCtrl per selected file, with only the selected file's control
        /// visible.
        /// </summary>
        private System.Windows.Forms.Panel pnlPic;
        private System.Windows.Forms.Panel pnlLeft;
        /// <summary>
        /// Guide shown in place of pnlPic while IsGuideVisible is true.
        /// </summary>
        private Panel pnlGuide;
        private PictureBox picSaveConvert;
        private PictureBox pictCheckWaterMark;
        private PictureBox picAddImage;
        private PictureBox picNextStep2;
        private PictureBox picNextStep;
        private Label labCheckWaterMark;
        private Label labConvertSave;
        private Label labImageAdd;
        private Panel pnlOperation;
        /// <summary>
        /// Empty panel whose area OnPaint fills with the hint text; UpdateLayOut sets its width
        /// from that text.
        /// </summary>
        private Panel pnlWayHint;
        private ViewButton imgBtnMarquee;
        private ViewButton imgBtnBrokenLine;
        private ImageButton imgBtnUndo;
        private ImageButton imgBtnReconvert;
        private ViewButton imgBtnBrush;
        /// <summary>
        /// Brush size menu, opened by imgBtnDropDown and also attached as imgBtnBrush's context
        /// menu.
        /// </summary>
        private ContextMenuStrip contextMenuStripBrush;
        private ToolStripMenuItem toolStripBrush1;
        private ToolStripMenuItem toolStripBrush2;
        private ToolStripMenuItem toolStripBrush3;
        /// <summary>
        /// Preview row. SetCtrlEnabledState keeps it enabled during preview, so the preview can be
        /// turned off again.
        /// </summary>
        private Panel pnlPreview;
        private CheckButton chkBtnPreview;
        private Label labPreviewHint;
        private Label labPreview;
        private Panel pnlBrush;
        private ImageButton imgBtnDropDown;
        #endregion
    }
}
