namespace Zenvitor.WatermarkRemover {
	partial class VideoView
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.pnlRight = new System.Windows.Forms.Panel();
			this.pnlBurstOperation = new System.Windows.Forms.Panel();
			this.pnlGuide = new System.Windows.Forms.Panel();
			this.labSaveConvert = new System.Windows.Forms.Label();
			this.labCheckWaterMark = new System.Windows.Forms.Label();
			this.labAdd = new System.Windows.Forms.Label();
			this.picSaveConvert = new System.Windows.Forms.PictureBox();
			this.picNextStep2 = new System.Windows.Forms.PictureBox();
			this.picCheckWaterMark = new System.Windows.Forms.PictureBox();
			this.picNextStep = new System.Windows.Forms.PictureBox();
			this.picAdd = new System.Windows.Forms.PictureBox();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlVideo = new System.Windows.Forms.Panel();
			this.labDrag = new System.Windows.Forms.Label();
			this.imgBtnDrag = new Zenvitor.WatermarkRemover.Controls.ImageButton();
			this.pnlBtn = new System.Windows.Forms.Panel();
			this.labSelectVideo = new System.Windows.Forms.Label();
			this.labClear = new System.Windows.Forms.Label();
			this.btnClear = new Zenvitor.WatermarkRemover.Controls.ImageButton();
			this.btnAdd = new Zenvitor.WatermarkRemover.Controls.ImageButton();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.videoListCtrl = new Zenvitor.WatermarkRemover.Controls.VideoListCtrl();
			this.pnlRight.SuspendLayout();
			this.pnlBurstOperation.SuspendLayout();
			this.pnlGuide.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSaveConvert)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picNextStep2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCheckWaterMark)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picNextStep)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picAdd)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlVideo.SuspendLayout();
			this.pnlBtn.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlRight
			// 
			this.pnlRight.BackColor = System.Drawing.Color.Transparent;
			this.pnlRight.Controls.Add(this.pnlBurstOperation);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Location = new System.Drawing.Point(550, 0);
			this.pnlRight.Margin = new System.Windows.Forms.Padding(2);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(314, 370);
			this.pnlRight.TabIndex = 3;
			// 
			// pnlBurstOperation
			// 
			this.pnlBurstOperation.Controls.Add(this.pnlGuide);
			this.pnlBurstOperation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBurstOperation.Location = new System.Drawing.Point(0, 0);
			this.pnlBurstOperation.Margin = new System.Windows.Forms.Padding(2);
			this.pnlBurstOperation.Name = "pnlBurstOperation";
			this.pnlBurstOperation.Size = new System.Drawing.Size(314, 370);
			this.pnlBurstOperation.TabIndex = 2;
			// 
			// pnlGuide
			// 
			this.pnlGuide.BackColor = System.Drawing.Color.White;
			this.pnlGuide.Controls.Add(this.labSaveConvert);
			this.pnlGuide.Controls.Add(this.labCheckWaterMark);
			this.pnlGuide.Controls.Add(this.labAdd);
			this.pnlGuide.Controls.Add(this.picSaveConvert);
			this.pnlGuide.Controls.Add(this.picNextStep2);
			this.pnlGuide.Controls.Add(this.picCheckWaterMark);
			this.pnlGuide.Controls.Add(this.picNextStep);
			this.pnlGuide.Controls.Add(this.picAdd);
			this.pnlGuide.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGuide.Location = new System.Drawing.Point(0, 0);
			this.pnlGuide.Margin = new System.Windows.Forms.Padding(2);
			this.pnlGuide.Name = "pnlGuide";
			this.pnlGuide.Size = new System.Drawing.Size(314, 370);
			this.pnlGuide.TabIndex = 3;
			// 
			// labSaveConvert
			// 
			this.labSaveConvert.AutoSize = true;
			this.labSaveConvert.BackColor = System.Drawing.Color.Transparent;
			this.labSaveConvert.Location = new System.Drawing.Point(122, 351);
			this.labSaveConvert.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labSaveConvert.Name = "labSaveConvert";
			this.labSaveConvert.Size = new System.Drawing.Size(101, 12);
			this.labSaveConvert.TabIndex = 7;
			this.labSaveConvert.Text = "Convert And Save";
			// 
			// labCheckWaterMark
			// 
			this.labCheckWaterMark.AutoSize = true;
			this.labCheckWaterMark.BackColor = System.Drawing.Color.Transparent;
			this.labCheckWaterMark.Location = new System.Drawing.Point(126, 220);
			this.labCheckWaterMark.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labCheckWaterMark.Name = "labCheckWaterMark";
			this.labCheckWaterMark.Size = new System.Drawing.Size(95, 12);
			this.labCheckWaterMark.TabIndex = 6;
			this.labCheckWaterMark.Text = "Check WaterMark";
			// 
			// labAdd
			// 
			this.labAdd.AutoSize = true;
			this.labAdd.BackColor = System.Drawing.Color.Transparent;
			this.labAdd.Location = new System.Drawing.Point(127, 95);
			this.labAdd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labAdd.Name = "labAdd";
			this.labAdd.Size = new System.Drawing.Size(41, 12);
			this.labAdd.TabIndex = 5;
			this.labAdd.Text = "labAdd";
			// 
			// picSaveConvert
			// 
			this.picSaveConvert.Location = new System.Drawing.Point(128, 303);
			this.picSaveConvert.Margin = new System.Windows.Forms.Padding(2);
			this.picSaveConvert.Name = "picSaveConvert";
			this.picSaveConvert.Size = new System.Drawing.Size(42, 31);
			this.picSaveConvert.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picSaveConvert.TabIndex = 4;
			this.picSaveConvert.TabStop = false;
			// 
			// picNextStep2
			// 
			this.picNextStep2.Location = new System.Drawing.Point(147, 251);
			this.picNextStep2.Margin = new System.Windows.Forms.Padding(2);
			this.picNextStep2.Name = "picNextStep2";
			this.picNextStep2.Size = new System.Drawing.Size(7, 33);
			this.picNextStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picNextStep2.TabIndex = 3;
			this.picNextStep2.TabStop = false;
			// 
			// picCheckWaterMark
			// 
			this.picCheckWaterMark.Location = new System.Drawing.Point(128, 175);
			this.picCheckWaterMark.Margin = new System.Windows.Forms.Padding(2);
			this.picCheckWaterMark.Name = "picCheckWaterMark";
			this.picCheckWaterMark.Size = new System.Drawing.Size(41, 30);
			this.picCheckWaterMark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picCheckWaterMark.TabIndex = 2;
			this.picCheckWaterMark.TabStop = false;
			// 
			// picNextStep
			// 
			this.picNextStep.Location = new System.Drawing.Point(147, 123);
			this.picNextStep.Margin = new System.Windows.Forms.Padding(2);
			this.picNextStep.Name = "picNextStep";
			this.picNextStep.Size = new System.Drawing.Size(7, 33);
			this.picNextStep.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picNextStep.TabIndex = 1;
			this.picNextStep.TabStop = false;
			// 
			// picAdd
			// 
			this.picAdd.Location = new System.Drawing.Point(130, 49);
			this.picAdd.Margin = new System.Windows.Forms.Padding(2);
			this.picAdd.Name = "picAdd";
			this.picAdd.Size = new System.Drawing.Size(41, 28);
			this.picAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picAdd.TabIndex = 0;
			this.picAdd.TabStop = false;
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.Controls.Add(this.pnlVideo);
			this.pnlTop.Controls.Add(this.pnlRight);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Margin = new System.Windows.Forms.Padding(2);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(864, 370);
			this.pnlTop.TabIndex = 3;
			// 
			// pnlVideo
			// 
			this.pnlVideo.Controls.Add(this.labDrag);
			this.pnlVideo.Controls.Add(this.imgBtnDrag);
			this.pnlVideo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlVideo.Location = new System.Drawing.Point(0, 0);
			this.pnlVideo.Name = "pnlVideo";
			this.pnlVideo.Padding = new System.Windows.Forms.Padding(4);
			this.pnlVideo.Size = new System.Drawing.Size(550, 370);
			this.pnlVideo.TabIndex = 1;
			this.pnlVideo.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlVideo_Paint);
			// 
			// labDrag
			// 
			this.labDrag.AutoSize = true;
			this.labDrag.Location = new System.Drawing.Point(240, 224);
			this.labDrag.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labDrag.Name = "labDrag";
			this.labDrag.Size = new System.Drawing.Size(47, 12);
			this.labDrag.TabIndex = 1;
			this.labDrag.Text = "labDrag";
			// 
			// imgBtnDrag
			// 
			this.imgBtnDrag.ImageDown = null;
			this.imgBtnDrag.ImageHover = null;
			this.imgBtnDrag.ImageNormal = null;
			this.imgBtnDrag.ImageSize = new System.Drawing.Size(30, 30);
			this.imgBtnDrag.Location = new System.Drawing.Point(252, 167);
			this.imgBtnDrag.Name = "imgBtnDrag";
			this.imgBtnDrag.Size = new System.Drawing.Size(47, 43);
			this.imgBtnDrag.TabIndex = 0;
			this.imgBtnDrag.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// pnlBtn
			// 
			this.pnlBtn.Controls.Add(this.labSelectVideo);
			this.pnlBtn.Controls.Add(this.labClear);
			this.pnlBtn.Controls.Add(this.btnClear);
			this.pnlBtn.Controls.Add(this.btnAdd);
			this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBtn.Location = new System.Drawing.Point(0, 0);
			this.pnlBtn.Margin = new System.Windows.Forms.Padding(2);
			this.pnlBtn.Name = "pnlBtn";
			this.pnlBtn.Size = new System.Drawing.Size(864, 32);
			this.pnlBtn.TabIndex = 4;
			this.pnlBtn.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBtn_Paint);
			// 
			// labSelectVideo
			// 
			this.labSelectVideo.Location = new System.Drawing.Point(53, 94);
			this.labSelectVideo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labSelectVideo.Name = "labSelectVideo";
			this.labSelectVideo.Size = new System.Drawing.Size(71, 12);
			this.labSelectVideo.TabIndex = 3;
			this.labSelectVideo.Text = "SelectVideo";
			// 
			// labClear
			// 
			this.labClear.AutoSize = true;
			this.labClear.Location = new System.Drawing.Point(40, 11);
			this.labClear.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labClear.Name = "labClear";
			this.labClear.Size = new System.Drawing.Size(53, 12);
			this.labClear.TabIndex = 2;
			this.labClear.Text = "labClear";
			this.labClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnClear
			// 
			this.btnClear.ImageDown = null;
			this.btnClear.ImageHover = null;
			this.btnClear.ImageNormal = null;
			this.btnClear.ImageSize = new System.Drawing.Size(30, 30);
			this.btnClear.Location = new System.Drawing.Point(14, 4);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(24, 24);
			this.btnClear.TabIndex = 1;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.ImageDown = null;
			this.btnAdd.ImageHover = null;
			this.btnAdd.ImageNormal = null;
			this.btnAdd.ImageSize = new System.Drawing.Size(30, 30);
			this.btnAdd.Location = new System.Drawing.Point(44, 41);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(52, 38);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.pnlBtn);
			this.pnlBottom.Controls.Add(this.videoListCtrl);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 370);
			this.pnlBottom.Margin = new System.Windows.Forms.Padding(2);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(864, 120);
			this.pnlBottom.TabIndex = 1;
			// 
			// videoListCtrl
			// 
			this.videoListCtrl.BackColor = System.Drawing.Color.Transparent;
			this.videoListCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.videoListCtrl.IsImgBtnShow = false;
			this.videoListCtrl.Location = new System.Drawing.Point(0, 32);
			this.videoListCtrl.Margin = new System.Windows.Forms.Padding(2);
			this.videoListCtrl.Name = "videoListCtrl";
			this.videoListCtrl.Size = new System.Drawing.Size(864, 88);
			this.videoListCtrl.TabIndex = 3;
			this.videoListCtrl.VideoListCount = 0;
			this.videoListCtrl.VideoListCountChanged = false;
			// 
			// VideoView
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlBottom);
			this.Name = "VideoView";
			this.Size = new System.Drawing.Size(864, 490);
			this.SizeChanged += new System.EventHandler(this.VideoView_SizeChanged);
			this.pnlRight.ResumeLayout(false);
			this.pnlBurstOperation.ResumeLayout(false);
			this.pnlGuide.ResumeLayout(false);
			this.pnlGuide.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSaveConvert)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picNextStep2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCheckWaterMark)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picNextStep)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picAdd)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlVideo.ResumeLayout(false);
			this.pnlVideo.PerformLayout();
			this.pnlBtn.ResumeLayout(false);
			this.pnlBtn.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Panel pnlGuide;
		private System.Windows.Forms.Label labSaveConvert;
		private System.Windows.Forms.Label labCheckWaterMark;
		private System.Windows.Forms.Label labAdd;
		private System.Windows.Forms.PictureBox picSaveConvert;
		private System.Windows.Forms.PictureBox picNextStep2;
		private System.Windows.Forms.PictureBox picCheckWaterMark;
		private System.Windows.Forms.PictureBox picNextStep;
		private System.Windows.Forms.PictureBox picAdd;
		private System.Windows.Forms.Panel pnlBurstOperation;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlVideo;
		private System.Windows.Forms.Label labDrag;
		private Zenvitor.WatermarkRemover.Controls.ImageButton imgBtnDrag;
		private Zenvitor.WatermarkRemover.Controls.VideoListCtrl videoListCtrl;
		private System.Windows.Forms.Panel pnlBtn;
		private System.Windows.Forms.Label labClear;
		private Zenvitor.WatermarkRemover.Controls.ImageButton btnClear;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Label labSelectVideo;
		private Zenvitor.WatermarkRemover.Controls.ImageButton btnAdd;
	}
}
