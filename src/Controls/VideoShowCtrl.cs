using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Zenvitor.WatermarkRemover.WXFFMPEG;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// Shows and plays one video, letterboxed, with its selection boxes laid over the picture and a
    /// play button, a progress bar whose grippers are the section's time range, and the time.
    /// </summary>
    public class VideoShowCtrl : UserControl
    {
        /// <summary>
        /// Frames a second while playing.
        /// </summary>
        private const int Fps = 25;

        private System.ComponentModel.IContainer components = null;
        private SelectCtrl selectCtrl;
        private Panel pnlBottom;
        private Button btnPlay;
        private PlayerProgressBar progressBar;
        private Label lblTime;
        private ToolTip toolTip;

        private readonly long duration;
        private long currentMs;
        private Bitmap frame;
        private bool isPreview;

        /// <summary>
        /// The ffmpeg of the running playback; null when stopped.
        /// </summary>
        private Process player;

        /// <summary>
        /// Set while SetSelectionTime moves the grippers, which then raise no SelectionProgressChanged.
        /// </summary>
        private bool settingSelection;

        public VideoShowCtrl(string videoFile)
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Almost transparent, so the picture painted by this control shows through while the
            // overlay still receives the mouse.
            selectCtrl.BackColor = Color.FromArgb(1, 255, 255, 255);
            VideoFile = videoFile;
            using (var info = new VideoInfo(videoFile))
            {
                info.Initialize();
                VideoWidth = info.Width;
                VideoHeight = info.Height;
                duration = info.Duration;
            }
            SetSelectionTime(0, duration);
            ShowFrame(0);
        }

        public string VideoFile { get; }
        public int VideoWidth { get; }
        public int VideoHeight { get; }

        /// <summary>
        /// Shows the current frame with the boxes of every section removed where its time range
        /// covers that time, as the conversion will; playback stops and the overlay hides.
        /// </summary>
        public bool IsPreview
        {
            get { return isPreview; }
            set
            {
                if (isPreview != value)
                {
                    isPreview = value;
                    StopVideoPlayer();
                    // Subscribers save the boxes shown before the preview is made from them.
                    IsPreviewChanged(this);
                    selectCtrl.Visible = !value;
                    ShowFrame(currentMs);
                }
            }
        }

        public bool IsConverting
        {
            set { pnlBottom.Enabled = selectCtrl.Enabled = !value; }
        }

        public bool IsPlaying
        {
            get { return player != null; }
        }

        public bool PlayingVideo
        {
            get { return player != null; }
        }

        /// <summary>
        /// The section whose boxes and time range are shown.
        /// </summary>
        public int RelatedSectionID { get; set; }

        /// <summary>
        /// The boxes as fractions of the picture.
        /// </summary>
        public RectangleF[] SelectorRects
        {
            get { return selectCtrl.GetSelectorRects(); }
            set { selectCtrl.SetSelectorRects(value); }
        }

        public long SelectionStartMs
        {
            get { return (long)Math.Round(progressBar.SelectionStartPercent * duration); }
        }

        public long SelectionEndMs
        {
            get { return (long)Math.Round(progressBar.SelectionEndPercent * duration); }
        }

        public Func<string, Section[]> GetAllSectionsCallback { get; set; }
        public event Action<VideoShowCtrl> IsVideoPlayingChanged = delegate { };
        public event Action<VideoShowCtrl> IsPreviewChanged = delegate { };
        public event Action<VideoShowCtrl, bool> SelectionProgressChanged = delegate { };

        public void ShowSelectors(bool show)
        {
            selectCtrl.Visible = show;
            Invalidate();
        }

        public void ShowSelectorTip()
        {
            toolTip.Show(LangEx.Get("SelectorTip"), this, selectCtrl.Left + 10, selectCtrl.Top + 10, 3000);
        }

        public void AddDefaultSelector()
        {
            SelectorRects = SelectorRects.Concat(new[] { new RectangleF(0.4f, 0.4f, 0.2f, 0.2f) }).ToArray();
        }

        /// <summary>
        /// Sets the grippers to the range in milliseconds.
        /// </summary>
        public void SetSelectionTime(long timeBegin, long timeEnd)
        {
            if (duration > 0)
            {
                settingSelection = true;
                progressBar.SetSelectionPercent((double)timeBegin / duration, (double)timeEnd / duration);
                settingSelection = false;
            }
        }

        public void StopVideoPlayer()
        {
            if (player != null)
            {
                KillPlayer();
                OnPlayingChanged();
            }
        }

        /// <summary>
        /// Stops playback and frees the frame.
        /// </summary>
        public void ClearUp()
        {
            StopVideoPlayer();
            frame?.Dispose();
            frame = null;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateSelectCtrlBounds();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (frame != null)
            {
                e.Graphics.DrawImage(frame, selectCtrl.Bounds);
            }
        }

        /// <summary>
        /// Lays the overlay over the letterboxed picture, above the bottom panel.
        /// </summary>
        private void UpdateSelectCtrlBounds()
        {
            int width = ClientSize.Width, height = ClientSize.Height - pnlBottom.Height;
            if (VideoWidth == 0 || VideoHeight == 0 || width <= 0 || height <= 0)
            {
                return;
            }
            double videoRatio = (double)VideoWidth / VideoHeight;
            if (videoRatio > (double)width / height)
            {
                var h = (int)(width / videoRatio);
                selectCtrl.Bounds = new Rectangle(0, (height - h) / 2, width, h);
            }
            else
            {
                var w = (int)(height * videoRatio);
                selectCtrl.Bounds = new Rectangle((width - w) / 2, 0, w, height);
            }
        }

        /// <summary>
        /// Decodes and shows the frame at ms, through the sections' delogo filters while previewing.
        /// </summary>
        private void ShowFrame(long ms)
        {
            var filter = isPreview ? VideoConverter.BuildDelogoFilter(GetAllSectionsCallback?.Invoke(VideoFile), VideoWidth, VideoHeight) : "null";
            using (var ffmpeg = VideoInfo.StartFrames(VideoFile, ms, filter, VideoWidth, VideoHeight, 1))
            using (var output = ffmpeg.StandardOutput)
            {
                var bitmap = VideoInfo.ReadFrame(output.BaseStream, VideoWidth, VideoHeight);
                // Past the last frame there is none: the last one shown stays.
                SetFrame(bitmap ?? frame, ms);
            }
        }

        /// <summary>
        /// Shows the frame at ms and moves the bar and the time to it.
        /// </summary>
        private void SetFrame(Bitmap bitmap, long ms)
        {
            if (frame != bitmap)
            {
                frame?.Dispose();
                frame = bitmap;
            }
            currentMs = ms;
            progressBar.SetPlayingProgress(duration > 0 ? (double)ms / duration : 0);
            lblTime.Text = TimeHelper.SecondToFormattedTime(ms / 1000, true) + " / " + TimeHelper.SecondToFormattedTime(duration / 1000, true);
            Invalidate(true);
        }

        /// <summary>
        /// Plays from ms, replacing a running playback.
        /// </summary>
        private void StartPlayer(long ms)
        {
            var wasPlaying = player != null;
            KillPlayer();
            int width = Math.Max(2, selectCtrl.Width), height = Math.Max(2, selectCtrl.Height);
            player = VideoInfo.StartFrames(VideoFile, ms, "fps=" + Fps, width, height, 0);
            var ffmpeg = player;
            new Thread(() => ReadFrames(ffmpeg, ms, width, height)) { IsBackground = true }.Start();
            if (!wasPlaying)
            {
                OnPlayingChanged();
            }
        }

        private void KillPlayer()
        {
            try
            {
                player?.Kill();
            }
            catch (Exception e) when (e is InvalidOperationException || e is Win32Exception)
            {
                // It has already ended.
            }
            player = null;
        }

        /// <summary>
        /// On its own thread: hands the frames to the UI thread at their times, until the video ends
        /// or this ffmpeg is no longer the player.
        /// </summary>
        private void ReadFrames(Process ffmpeg, long startMs, int width, int height)
        {
            var clock = Stopwatch.StartNew();
            try
            {
                Bitmap bitmap;
                for (int i = 0; (bitmap = VideoInfo.ReadFrame(ffmpeg.StandardOutput.BaseStream, width, height)) != null; i++)
                {
                    var wait = i * 1000 / Fps - clock.ElapsedMilliseconds;
                    if (wait > 0)
                    {
                        Thread.Sleep((int)wait);
                    }
                    bool shown = false;
                    Invoke((MethodInvoker)delegate
                    {
                        if (player == ffmpeg)
                        {
                            SetFrame(bitmap, Math.Min(duration, startMs + i * 1000 / Fps));
                            shown = true;
                        }
                    });
                    if (!shown)
                    {
                        bitmap.Dispose();
                        return;
                    }
                }
                Invoke((MethodInvoker)delegate
                {
                    if (player == ffmpeg)
                    {
                        // At the end: the bar and the time go to the end, and Play starts again
                        // from the beginning.
                        SetFrame(frame, duration);
                        StopVideoPlayer();
                    }
                });
            }
            catch (Exception e) when (e is InvalidOperationException || e is System.IO.IOException)
            {
                // The control was disposed or ffmpeg was killed while reading.
            }
            finally
            {
                ffmpeg.StandardOutput.Dispose();
                ffmpeg.Dispose();
            }
        }

        private void OnPlayingChanged()
        {
            btnPlay.Text = LangEx.Get(IsPlaying ? "Stop" : "Play");
            IsVideoPlayingChanged(this);
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (IsPlaying)
            {
                StopVideoPlayer();
            }
            else
            {
                // At the end, playing starts again from the beginning.
                StartPlayer(currentMs >= duration - 1000 / Fps ? 0 : currentMs);
            }
        }

        private void progressBar_ProcessScroll(double fraction)
        {
            var ms = (long)(Math.Max(0, Math.Min(1, fraction)) * duration);
            if (IsPlaying)
            {
                StartPlayer(ms);
            }
            else
            {
                ShowFrame(ms);
            }
        }

        private void progressBar_SelectionChanged(bool isStart)
        {
            if (!settingSelection)
            {
                SelectionProgressChanged(this, isStart);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearUp();
                toolTip.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.selectCtrl = new SelectCtrl();
            this.pnlBottom = new Panel();
            this.btnPlay = new Button();
            this.progressBar = new PlayerProgressBar();
            this.lblTime = new Label();
            this.toolTip = new ToolTip();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            this.selectCtrl.Location = new Point(0, 0);
            this.selectCtrl.Name = "selectCtrl";
            this.selectCtrl.Size = new Size(120, 84);
            this.selectCtrl.TabIndex = 0;
            this.btnPlay.Dock = DockStyle.Left;
            this.btnPlay.FlatStyle = FlatStyle.Flat;
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new Size(70, 36);
            this.btnPlay.TabIndex = 0;
            this.btnPlay.Text = LangEx.Get("Play");
            this.btnPlay.Click += new EventHandler(this.btnPlay_Click);
            this.progressBar.Dock = DockStyle.Fill;
            this.progressBar.Name = "progressBar";
            this.progressBar.TabIndex = 1;
            this.progressBar.ProcessScroll += this.progressBar_ProcessScroll;
            this.progressBar.SelectionChanged += this.progressBar_SelectionChanged;
            this.lblTime.Dock = DockStyle.Right;
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(150, 36);
            this.lblTime.TabIndex = 2;
            this.lblTime.TextAlign = ContentAlignment.MiddleCenter;
            this.pnlBottom.Controls.Add(this.progressBar);
            this.pnlBottom.Controls.Add(this.btnPlay);
            this.pnlBottom.Controls.Add(this.lblTime);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(500, 36);
            this.pnlBottom.TabIndex = 1;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.selectCtrl);
            this.Controls.Add(this.pnlBottom);
            this.DoubleBuffered = true;
            this.Name = "VideoShowCtrl";
            this.Size = new Size(500, 400);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
