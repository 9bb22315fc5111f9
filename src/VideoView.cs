/*
 * Loads user-chosen video files, lets the user mark regions and time sections on each one, and
 * runs batch conversion of the marked files. Every added file gets a VideoShowCtrl stacked in
 * pnlVideo, a BurstOperationCtrl stacked in pnlBurstOperation and a thumbnail entry in
 * videoListCtrl, all keyed by the file path; showing one file means making its two stacked
 * controls visible and hiding the rest. Region rectangles and section times live in
 * SectionDataMgr, and the visible show control's rectangles are written back there before it is
 * hidden, before a section switch, before preview and before converting. Convert gathers that data
 * and hands it to a background task, which starts VideoConverter instances under a concurrency
 * limit. Converter callbacks update progress marks in the list and recompute IsConverting, which
 * in turn locks or unlocks the panels through a UI-thread handler.
 */
namespace Zenvitor.WatermarkRemover {
	using Zenvitor.WatermarkRemover.Controls;
	using Zenvitor.WatermarkRemover.WXFFMPEG;
	using Zenvitor.CommUtilities;
	using log4net;
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using System.Threading.Tasks;

	public partial class VideoView : UserControl
	{
		#region Events
		/// <summary>
		/// Starts with an empty handler so it can be raised without a null check;
		/// OnIsConvertingChanged raises it on the UI thread.
		/// </summary>
		public event Action IsConvertingChanged = () => { };
		/// <summary>
		/// Raised synchronously from the ConvertValid setter, and only when the value actually
		/// changes.
		/// </summary>
		public event Action ConvertValidChanged = () => { };
		public event Action<double, double> ProgressSectionChanged = (c, e) => { };
		#endregion

		#region Memebers
		/// <summary>
		/// Set by StopConvert and read by the DoConvert loop, which breaks before starting the next
		/// file, and by OnConvertStateChanged; each DoConvert task resets it to false.
		/// </summary>
		private bool convertStopping = false;
		private bool isConverting = false;
		/// <summary>
		/// True while converting or while the list has files; preview mode or video playback sets
		/// it to false.
		/// </summary>
		private bool convertValid = false;

		private readonly ILog log = LogManager.GetLogger(typeof(VideoView));
		/// <summary>
		/// Shared pen for the divider lines drawn in pnlVideo_Paint and pnlBtn_Paint.
		/// </summary>
		private readonly Pen linep = new Pen(Color.FromArgb(229, 229, 230));
		/// <summary>
		/// Converters of the current run, keyed by source path; the background loop adds to it and
		/// counts running entries while state callbacks read it. Each DoConvert run and
		/// btnClear_Click dispose the old ones before clearing.
		/// </summary>
		private ConcurrentDictionary<string, VideoConverter> convertors = new ConcurrentDictionary<string, VideoConverter>();
		/// <summary>
		/// First-frame thumbnails keyed by file path, filled from the background task in
		/// ReadVideoFiles; entries are disposed when their file is closed or the list is cleared.
		/// </summary>
		private ConcurrentDictionary<string, Image> videoImgList = new ConcurrentDictionary<string, Image>();

		/// <summary>
		/// One show control per loaded file; the single visible entry is the selected file, as read
		/// by getDisplayVideoShowCtrl and GetSelectedFile. Its keys also act as the "already
		/// loaded" test when adding files.
		/// </summary>
		private Dictionary<string, VideoShowCtrl> videoShowCtrlList = new Dictionary<string, VideoShowCtrl>();
		/// <summary>
		/// One operation control per file, keyed like videoShowCtrlList; OnVideoFileSelected keeps
		/// the visible one matched to the visible show control.
		/// </summary>
		private Dictionary<string, BurstOperationCtrl> burstOperationList = new Dictionary<string, BurstOperationCtrl>();

		private bool isGuideVisible = false;
		/// <summary>
		/// Mirrors the preview checkbox; while it is true, ConvertValid is off and OnDragEnter
		/// refuses drops.
		/// </summary>
		private bool previewChecked = false;
		/// <summary>
		/// DstFile of the most recently completed converter; its folder is opened from the finish
		/// dialog.
		/// </summary>
		private string lastFinishedFile = "";

		/// <summary>
		/// Gates the finish dialog: set when a completion arrives after no file is left to start,
		/// or when stopping after at least one file already completed.
		/// </summary>
		private bool isLastConvertItem = false;
		/// <summary>
		/// Completed conversions in the current run, reset by Convert and checked by StopConvert.
		/// </summary>
		private int convertCompleteCount = 0;
		/// <summary>
		/// Files of the batch not yet started: set to the list count in DoConvert, decremented
		/// after each InterDoConvert call returns (early returns included), and zeroed in the
		/// finally block.
		/// </summary>
		private int convertCount = 0;
		#endregion

		#region Constructors
		/// <summary>
		/// AllowDrop is set by InitializeComponent, so subscribing here is enough for files to be
		/// dropped onto the whole view.
		/// </summary>
		public VideoView()
		{
			this.InitializeComponent();
			this.DragDrop += OnDragDrop;
			this.DragEnter += OnDragEnter;
		}
		#endregion

		#region protected methods
		/// <summary>
		/// Texts are applied before styles and layout so label widths are final when positions are
		/// computed. Because isGuideVisible starts false, setting IsGuideVisible to true fires
		/// OnGuideVisibleChanged and runs the first UpdateLayout.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.OnLanguageChanged();
			LanguageHelper.LanguageChanged += this.OnLanguageChanged;
			this.pnlVideo.BackColor = Color.FromArgb(245, 246, 250);
			LoadVisualStyles();
			this.IsGuideVisible = true;

		}
		/// <summary>
		/// Selectors are drawn only when this view and the show control are both visible and the
		/// control is not previewing, so hiding the view hides every selector.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			foreach (var vc in videoShowCtrlList)
			{
				vc.Value.ShowSelectors(this.Visible && vc.Value.Visible && !vc.Value.IsPreview);
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// The setter is private and runs from the UI thread in Convert, and from the DoConvert
		/// task and converter callbacks. OnIsConvertingChanged therefore marshals its work to the
		/// UI thread, and it fires only on a real change.
		/// </summary>
		public bool IsConverting
		{
			get { return isConverting; }
			private set
			{
				if (isConverting != value)
				{
					isConverting = value;
					this.OnIsConvertingChanged();
				}
			}
		}

		/// <summary>
		/// The setter is public; ConvertValidChanged is raised only when the value differs from the
		/// stored one.
		/// </summary>
		public bool ConvertValid
		{
			get { return convertValid; }
			set
			{
				if (convertValid != value)
				{
					this.convertValid = value;
					this.ConvertValidChanged();
				}
			}
		}
		/// <summary>
		/// A change swaps between guide mode and list mode via OnGuideVisibleChanged; setting the
		/// same value again does nothing.
		/// </summary>
		public bool IsGuideVisible
		{
			get { return isGuideVisible; }
			set
			{
				if (isGuideVisible != value)
				{
					isGuideVisible = value;
					OnGuideVisibleChanged(value);
				}
			}
		}
		/// <summary>
		/// Forces ConvertValid to the opposite of the new value, whether or not the list has files.
		/// For example, turning preview off on an empty list sets ConvertValid to true.
		/// </summary>
		public bool PreviewChecked
		{
			get { return previewChecked; }
			set
			{
				if (previewChecked != value)
				{
					previewChecked = value;
					this.ConvertValid = !value;
				}
			}
		}
		#endregion

		#region Private Methods
		#region Control events
		/// <summary>
		/// InitializeComponent also wires imgBtnDrag to this handler, so both buttons open the same
		/// file dialog.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			this.InterSelectFiles();
		}

		/// <summary>
		/// Tears down all per-file state: converters, list entries, show controls, operation
		/// controls with their SectionDataMgr data, and thumbnails. The button is disabled for the
		/// duration; labClear is wired here too. Each show control is removed from pnlVideo before
		/// ClearUp and Dispose, and both dictionaries are cleared only after their loops finish,
		/// because removing entries while enumerating a Dictionary throws.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			this.btnClear.Enabled = false;
			foreach (var item in this.convertors)
			{
				item.Value.Dispose();
			}
			this.convertors.Clear();
			this.videoListCtrl.VideoListClear();
			foreach (var vsc in this.videoShowCtrlList)
			{
				vsc.Value?.ShowSelectors(false);
				this.pnlVideo.Controls.Remove(vsc.Value);
				vsc.Value?.ClearUp();
				vsc.Value?.Dispose();
			}
			foreach (var boc in this.burstOperationList)
			{
				SectionDataMgr.RemoveData(boc.Key);
				this.pnlBurstOperation.Controls.Remove(boc.Value);
				boc.Value.Dispose();
			}
			this.burstOperationList.Clear();
			this.videoShowCtrlList.Clear();
			foreach (var image in this.videoImgList.Values)
			{
				image.Dispose();
			}
			this.videoImgList.Clear();
			// Recomputed rather than set to false, using the same formula as every other list
			// change.
			this.ConvertValid = this.IsConverting || this.videoListCtrl.VideoListCount > 0;
			this.btnClear.Enabled = true;
			this.IsGuideVisible = true;
		}

		/// <summary>
		/// One-pixel vertical divider at pnlVideo's right edge, next to the guide or operation
		/// panel.
		/// </summary>
		private void pnlVideo_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawLine(linep, this.pnlVideo.Width - 1, 0, this.pnlVideo.Width - 1, this.pnlVideo.Height);
		}

		/// <summary>
		/// pnlBtn.Top is relative to pnlBottom and is 0 in the designer layout, so the line is
		/// drawn at y = 1 across the full width.
		/// </summary>
		private void pnlBtn_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawLine(linep, 0, this.pnlBtn.Top + 1, this.pnlBtn.Width, this.pnlBtn.Top + 1);
		}
		#endregion

		#region Convert 
		/// <summary>
		/// Runs on the UI thread because IsConverting changes from background threads. It passes
		/// the state to the visible show control, disables both panels while converting, raises
		/// IsConvertingChanged, and then recomputes ConvertValid.
		/// </summary>
		private void OnIsConvertingChanged()
		{
			this.SafeInvokeCallback(() =>
			{
				string displayShowCtrl = getDisplayVideoShowCtrl();
				if (!string.IsNullOrEmpty(displayShowCtrl))
				{
					this.videoShowCtrlList[displayShowCtrl].IsConverting = this.IsConverting;
				}
				pnlTop.Enabled = pnlBottom.Enabled = !this.IsConverting;
				this.IsConvertingChanged();
				this.ConvertValid = this.IsConverting || this.videoListCtrl.VideoListCount > 0;
			});
		}

		/// <summary>
		/// Returns at once while a run is active. Unstored rectangles of the visible file are saved
		/// first so they are part of the data. Only files with at least one rectangle get a video
		/// size from their show control and a duration from their operation control. If no file
		/// qualifies, a message is shown and the conversion state stays untouched. Example: with
		/// three files where one has no rectangles, two are passed to DoConvert.
		/// </summary>
		public void Convert()
		{
			if (this.IsConverting)
			{
				return;
			}
			this.convertCount = this.convertCompleteCount = 0;
			saveShowingDataRects();
			var hasSelectors = false;
			var dataList = SectionDataMgr.GetDataForConvert();
			foreach (var data in dataList)
			{
				// A file is skipped when it has no sections, or when every section has an empty
				// Rects array.
				if (data.Sections.Length == 0 || data.Sections.All(s => s.Rects.Length == 0))
				{
					continue;
				}
				hasSelectors = true;
				this.GetVideoSize(data.File, out int width, out int height);
				data.VideoWidth = width;
				data.VideoHeight = height;
				if (this.burstOperationList.ContainsKey(data.File))
				{
					data.Duration = burstOperationList[data.File].Duration;
				}
			}
			if (!hasSelectors)
			{
				var msg = new MessageForm();
				msg.ShowMessageForm(this.FindForm(), ResMgr.Table.MsgBox_Info, ResMgr.Table.CloseForm, LangEx.Get("SetWatermarkRegionTip"), App.Name, MessageFormButtons.OK);
				return;
			}
			// Files without boxes are dropped, so DoConvert counts only files that start, and the
			// finish dialog still comes when a file without boxes is last in the list.
			dataList.RemoveAll(d => d.Sections.All(s => s.Rects.Length == 0));
			// Set on the UI thread before the task starts, so the panels are locked before the
			// first converter begins.
			this.IsConverting = true;
			this.DoConvert(dataList);
		}
		/// <summary>
		/// Stops the loop from starting further files and asks each running converter to stop. If
		/// at least one file has already completed, isLastConvertItem is set so the finish dialog
		/// can still appear once the stopped converters report.
		/// </summary>
		public void StopConvert()
		{
			if (this.IsConverting)
			{
				log.Info("Stop convertng...");
				this.convertStopping = true;
				foreach (var convertor in this.convertors.Values)
				{
					if (convertor.State == VideoConverter.ConvertState.Coverting)
					{
						convertor.StopConvert();
						if (convertCompleteCount > 0)
						{
							isLastConvertItem = true;
						}
					}
				}
			}
		}
		#endregion

		#region Select files
		/// <summary>
		/// Public entry to the same multi-select dialog that btnAdd opens.
		/// </summary>
		public void SelectFile()
		{
			this.InterSelectFiles();
		}

		/// <summary>
		/// Returns the key of the first visible show control, or null when none is visible;
		/// getDisplayVideoShowCtrl does the same but returns an empty string.
		/// </summary>
		public string GetSelectedFile()
		{
			foreach (var vsc in videoShowCtrlList)
			{
				if (vsc.Value.Visible)
				{
					return vsc.Key;
				}
			}
			return null;
		}
		#endregion

		#region AddFileInVideoList
		/// <summary>
		/// The cached thumbnail becomes the list item's background when ReadVideoFiles stored one
		/// for this path; Close and Click are routed back into this view.
		/// </summary>
		private void AddFileInVideoList(string filePath)
		{
			var videoCtrl = new VideoCtrl
			{
				FilePath = filePath
			};
			if (this.videoImgList.TryGetValue(filePath, out Image image))
			{
				videoCtrl.BackImage = image;
			}
			videoCtrl.Close += OnVideoCtrlClose;
			videoCtrl.Click += OnVideoCtrlClick;
			this.videoListCtrl.AddVideoCtrl(filePath, videoCtrl);
		}
		/// <summary>
		/// Removes one file's state everywhere: section data, thumbnail, list item, show control
		/// and operation control. When the closed file is the one being shown, RemoveVideoCtrl's
		/// return value names another file, and that file is selected so the video area is not left
		/// empty.
		/// </summary>
		private void OnVideoCtrlClose(object sender, EventArgs e)
		{
			var filePath = (sender as VideoCtrl)?.FilePath;
			if (string.IsNullOrEmpty(filePath))
			{
				return;
			}
			SectionDataMgr.RemoveData(filePath);
			this.videoImgList.TryRemove(filePath, out Image thumbnail);
			var displayShowCtrl = getDisplayVideoShowCtrl();
			// need to show other 
			if (!string.IsNullOrEmpty(displayShowCtrl) && displayShowCtrl.CompareTo(filePath) == 0)
			{
				var result = this.videoListCtrl.RemoveVideoCtrl(filePath);
				if (!string.IsNullOrEmpty(result))
				{
					OnVideoFileSelected(result);
				}
			}
			// just remove from the list
			else
			{
				this.videoListCtrl.RemoveVideoCtrl(filePath);
			}
			// The thumbnail is disposed only after the list entry that displayed it has been
			// removed.
			thumbnail?.Dispose();
			if (this.videoShowCtrlList.ContainsKey(filePath))
			{
				var videoShowCtrl = this.videoShowCtrlList[filePath];
				this.pnlVideo.Controls.Remove(videoShowCtrl);
				this.videoShowCtrlList.Remove(filePath);
				videoShowCtrl.ClearUp();
				videoShowCtrl.Dispose();
			}
			if (this.burstOperationList.ContainsKey(filePath))
			{
				var burstOperationCtrl = this.burstOperationList[filePath];
				this.pnlBurstOperation.Controls.Remove(burstOperationCtrl);
				this.burstOperationList.Remove(filePath);
				burstOperationCtrl.Dispose();
			}
			// When the last file is closed, ConvertValid drops (unless converting) and the guide
			// returns.
			this.ConvertValid = this.IsConverting || this.videoListCtrl.VideoListCount > 0;
			if (this.videoListCtrl.VideoListCount <= 0)
			{
				this.IsGuideVisible = true;
			}
		}

		/// <summary>
		/// Returns an empty string, not null, when no show control is visible; callers test it with
		/// IsNullOrEmpty.
		/// </summary>
		private string getDisplayVideoShowCtrl()
		{
			string videofile = string.Empty;
			foreach (var vsc in this.videoShowCtrlList)
			{
				if (vsc.Value.Visible)
				{
					videofile = vsc.Key;
					break;
				}
			}
			return videofile;
		}

		/// <summary>
		/// Stops playback on every other file's show control before switching, so at most the
		/// clicked file keeps playing.
		/// </summary>
		private void OnVideoCtrlClick(object sender, EventArgs e)
		{
			if (sender is VideoCtrl videoCtrl)
			{
				foreach (var vsc in this.videoShowCtrlList)
				{
					if (vsc.Key != videoCtrl.FilePath && vsc.Value.IsPlaying)
					{
						vsc.Value.StopVideoPlayer();
					}
				}
				this.OnVideoFileSelected(videoCtrl.FilePath);
			}
		}

		/// <summary>
		/// Before the visible control is hidden, its selector rectangles are saved under its
		/// RelatedSectionID; without that step, unsaved edits would be lost on switching. Then only
		/// the matching show and operation controls stay visible. A path that is not a key hides
		/// them all.
		/// </summary>
		private void OnVideoFileSelected(string selectedFile)
		{
			foreach (var vsc in this.videoShowCtrlList)
			{
				var videoShowCtrl = vsc.Value;
				if (videoShowCtrl.Visible)
				{
					SectionDataMgr.UpdateData(videoShowCtrl.VideoFile, videoShowCtrl.RelatedSectionID, videoShowCtrl.SelectorRects);
				}
				videoShowCtrl.Visible = vsc.Key == selectedFile;
				if (videoShowCtrl.Visible && !videoShowCtrl.IsPreview)
				{
					videoShowCtrl.ShowSelectors(true);
				}
			}
			foreach (var burstCtrl in this.burstOperationList)
			{
				burstCtrl.Value.Visible = selectedFile == burstCtrl.Key;
			}
		}
		#endregion

		#region BurstOperation
		/// <summary>
		/// Called after AddFileVideoShow in ReadVideoFiles, so the show control already exists and
		/// can be linked to the default section below. The duration comes from
		/// VideoInfo.GetFileDuration and is later copied into the convert data.
		/// </summary>
		private void AddFileBurstOperation(string filePath)
		{
			// remove old 
			if (this.burstOperationList.ContainsKey(filePath))
			{
				this.burstOperationList.Remove(filePath);
			}
			// add new 
			var burstOperationCtrl = new BurstOperationCtrl
			{
				VideoFile = filePath,
				Dock = DockStyle.Fill,
				Duration = VideoInfo.GetFileDuration(filePath)
			};
			burstOperationCtrl.SelectorClick += OnBurstOperationCtrlSelectorClick;
			burstOperationCtrl.PreviewCheckedChanged += OnBurstOperationCtrlPreviewCheckedChanged;
			burstOperationCtrl.SelectedSectionChanging += OnBurstOperationCtrlSelectedSectionChanging;
			burstOperationCtrl.SelectedSectionTimeChanged += OnBurstOperationCtrlSelectedSectionTimeChanged;
			burstOperationCtrl.AddFileSectionData += OnAddFileSectionData;
			burstOperationCtrl.DeleteFileSectionData += OnDeleteFileSectionData;
			this.burstOperationList.Add(filePath, burstOperationCtrl);
			this.pnlBurstOperation.Controls.Add(burstOperationCtrl);
			// Links the show control to the operation control's default section, so rectangle
			// saves land in that section.
			if (this.videoShowCtrlList.ContainsKey(filePath))
			{
				this.videoShowCtrlList[filePath].RelatedSectionID = burstOperationCtrl.DefaultSectionID;
			}
		}
		/// <summary>
		/// The UI work is marshalled to the UI thread. Preview locks everything except the preview
		/// toggle: the show control's bottom controls except lblTime, the whole bottom panel, and
		/// the operation control's children except pnlPreview.
		/// </summary>
		private void OnBurstOperationCtrlPreviewCheckedChanged(object sender, EventArgs e)
		{
			if (sender is BurstOperationCtrl boc)
			{
				var filePath = boc.VideoFile;
				if (!string.IsNullOrEmpty(filePath) && this.videoShowCtrlList.ContainsKey(filePath))
				{
					this.SafeInvokeCallback(() =>
					{
						var isPreview = this.videoShowCtrlList[filePath].IsPreview = boc.PreviewChecked;
						this.PreviewChecked = isPreview;
						SetlblEnabledState(this.videoShowCtrlList[filePath].Controls, !isPreview);
						this.pnlBottom.Enabled = !isPreview;
						SetButtonEnabledState(this.burstOperationList[filePath].Controls, !isPreview);
						this.Focus();
					});
				}
			}
		}

		/// <summary>
		/// Order matters: the current rectangles are stored under the old index before the show
		/// control is pointed at the new index and loaded with that section's rectangles.
		/// </summary>
		private void OnBurstOperationCtrlSelectedSectionChanging(BurstOperationCtrl sender, int oldSecionIndex, int newSectionIndex)
		{
			string filePath = sender.VideoFile;
			if (!string.IsNullOrEmpty(filePath) && this.videoShowCtrlList.ContainsKey(filePath))
			{
				var videoShowCtrl = this.videoShowCtrlList[filePath];
				// save old data
				SectionDataMgr.UpdateData(filePath, oldSecionIndex, videoShowCtrl.SelectorRects);
				// change rect data of videoshow
				videoShowCtrl.RelatedSectionID = newSectionIndex;
				videoShowCtrl.SelectorRects = SectionDataMgr.GetSelectorRects(filePath, newSectionIndex);
			}
		}

		/// <summary>
		/// Only the section currently linked to the show control is updated; time changes for other
		/// indexes are ignored here.
		/// </summary>
		private void OnBurstOperationCtrlSelectedSectionTimeChanged(BurstOperationCtrl sender, int index, long timeBegin, long timeEnd)
		{
			string filePath = sender.VideoFile;
			if (!string.IsNullOrEmpty(filePath) && this.videoShowCtrlList.ContainsKey(filePath))
			{
				var videoShowCtrl = this.videoShowCtrlList[filePath];
				if (videoShowCtrl.RelatedSectionID == index)
				{
					// update videoshow 
					videoShowCtrl.SetSelectionTime(timeBegin, timeEnd);
					// save 
					SectionDataMgr.UpdateData(sender.VideoFile, index, timeBegin, timeEnd);
				}
			}
		}

		/// <summary>
		/// Forwards a new section of this operation control's file to SectionDataMgr.
		/// </summary>
		private void OnAddFileSectionData(BurstOperationCtrl sender, Section section)
		{
			SectionDataMgr.AddData(sender.VideoFile, section);
		}
		/// <summary>
		/// Forwards the deletion of a section index of this operation control's file to
		/// SectionDataMgr.
		/// </summary>
		private void OnDeleteFileSectionData(BurstOperationCtrl sender, int index)
		{
			SectionDataMgr.RemoveData(sender.VideoFile, index);
		}
		/// <summary>
		/// The first click on a file with no rectangles adds a default selector; later clicks only
		/// show the selector tip.
		/// </summary>
		private void OnBurstOperationCtrlSelectorClick(object sender, EventArgs e)
		{
			string filePath = (sender as BurstOperationCtrl)?.VideoFile;
			if (!string.IsNullOrEmpty(filePath) && this.videoShowCtrlList.ContainsKey(filePath))
			{
				var videoShowCtrl = this.videoShowCtrlList[filePath];
				if (videoShowCtrl.SelectorRects.Length == 0)
				{
					videoShowCtrl.AddDefaultSelector();
				}
				else
				{
					videoShowCtrl.ShowSelectorTip();
				}
			}
		}

		/// <summary>
		/// Enables or disables every direct child except the one named "pnlPreview"; the match is
		/// on the control name string, so renaming that panel changes the result.
		/// </summary>
		private void SetButtonEnabledState(Control.ControlCollection controls,bool enabled)
		{
			this.SafeInvokeCallback(() =>
			{
				foreach (Control item in controls)
				{
					if (item.Name != "pnlPreview")
					{
						item.Enabled = enabled;
					}
				}
			});
		}
		/// <summary>
		/// Looks only inside a child named "pnlBottom" and toggles all of its children except
		/// "lblTime"; both names are matched as strings.
		/// </summary>
		private void SetlblEnabledState(Control.ControlCollection controls, bool enabled)
		{
			this.SafeInvokeCallback(() =>
			{
				foreach (Control item in controls)
				{
					if (item.Name == "pnlBottom")
					{
						foreach (Control c in item.Controls)
						{
							if (c.Name != "lblTime")
							{
								c.Enabled = enabled;
							}
						}
					}
				}
			});
		}
		#endregion

		#region AddFileVideoShow
		/// <summary>
		/// Every show control is docked to fill pnlVideo, so they overlap and visibility alone
		/// decides which one is seen. An existing key is replaced in the dictionary.
		/// </summary>
		private void AddFileVideoShow(string file)
		{
			var videoShowCtrl = new VideoShowCtrl(file)
			{
				BackColor = Color.LightGray,
				Dock = DockStyle.Fill,
			};
			// Gives the show control every section of its file, read from SectionDataMgr on each
			// call.
			videoShowCtrl.GetAllSectionsCallback = OnVideoShowCtrlGetAllSectionsCallback;
			videoShowCtrl.IsVideoPlayingChanged += OnVideoPlayingChanged;
			videoShowCtrl.IsPreviewChanged += OnVideoShowCtrlIsPreviewChanged;
			videoShowCtrl.SelectionProgressChanged += OnVideoShowCtrlSelectionProgressChanged;
			this.pnlVideo.Controls.Add(videoShowCtrl);
			if (this.videoShowCtrlList.ContainsKey(file))
			{
				this.videoShowCtrlList.Remove(file);
			}
			this.videoShowCtrlList.Add(file, videoShowCtrl);
		}

		private Section[] OnVideoShowCtrlGetAllSectionsCallback(string videoFile)
		{
			return SectionDataMgr.GetSectionDataOfFile(videoFile);
		}

		/// <summary>
		/// When preview starts, the current rectangles are saved first; the operation control's
		/// checkbox is then synced to the show control's state.
		/// </summary>
		private void OnVideoShowCtrlIsPreviewChanged(VideoShowCtrl sender)
		{
			if (sender.IsPreview)
			{
				SectionDataMgr.UpdateData(sender.VideoFile, sender.RelatedSectionID, sender.SelectorRects);
			}
			string filePath = sender?.VideoFile;
			if (!string.IsNullOrEmpty(filePath) && this.burstOperationList.ContainsKey(filePath))
			{
				this.burstOperationList[filePath].PreviewChecked = sender.IsPreview;
			}
		}
		/// <summary>
		/// isStart chooses whether the show control's start or end time is written into its linked
		/// section of the operation control.
		/// </summary>
		private void OnVideoShowCtrlSelectionProgressChanged(VideoShowCtrl sender, bool isStart)
		{
			string filePath = sender?.VideoFile;
			if (!string.IsNullOrEmpty(filePath) && this.burstOperationList.ContainsKey(filePath))
			{
				if (isStart)
				{
					this.burstOperationList[filePath].SetBeginTimeValue(sender.RelatedSectionID, sender.SelectionStartMs);
				}
				else
				{
					this.burstOperationList[filePath].SetEndTimeValue(sender.RelatedSectionID, sender.SelectionEndMs);
				}
			}
		}

		/// <summary>
		/// Same save step as in OnVideoFileSelected; Convert uses it so the visible file's latest
		/// rectangles are included.
		/// </summary>
		private void saveShowingDataRects()
		{
			foreach (var vsc in this.videoShowCtrlList)
			{
				var videoShowCtrl = vsc.Value;
				if (videoShowCtrl.Visible)
				{
					SectionDataMgr.UpdateData(videoShowCtrl.VideoFile, videoShowCtrl.RelatedSectionID, videoShowCtrl.SelectorRects);
				}
			}
		}

		/// <summary>
		/// Playback turns ConvertValid off, and stopping turns it back on.
		/// </summary>
		private void OnVideoPlayingChanged(VideoShowCtrl sender)
		{
			this.ConvertValid = !sender.PlayingVideo;
		}
		#endregion

		/// <summary>
		/// Reuses the last folder only when it still exists, and stores the folder of
		/// dialog.FileName for next time. Paths already in videoShowCtrlList are dropped. btnAdd
		/// stays disabled until ReadVideoFiles finishes its UI callback, and files are read on a
		/// background task.
		/// </summary>
		private void InterSelectFiles()
		{
			string[] fileNames = null;
			var lastOpenDir = string.Empty;
			if (!string.IsNullOrEmpty(AppConfig.VideoViewOpenDir) && Directory.Exists(AppConfig.VideoViewOpenDir))
			{
				lastOpenDir = AppConfig.VideoViewOpenDir;
			}
			using (var dialog = new OpenFileDialog()
			{
				ShowHelp = false,
				Multiselect = true,
				InitialDirectory = lastOpenDir
			})
			{
				dialog.Title = LangEx.Get("SelectFiles");
				dialog.Filter = VideoFileHelper.GetVideoFileFilter();
				if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					fileNames = dialog.FileNames;
					AppConfig.VideoViewOpenDir = Path.GetDirectoryName(dialog.FileName);
				}
			}
			if (fileNames != null && fileNames.Length > 0)
			{
				// Example: choosing a.mp4 and b.mp4 while a.mp4 is loaded reads only b.mp4.
				string[] filesToRead = fileNames.Where((f) => { return !string.IsNullOrEmpty(f) && !this.videoShowCtrlList.ContainsKey(f); }).ToArray();
				if (filesToRead.Length > 0)
				{
					this.btnAdd.Enabled = false; 
					Task.Factory.StartNew((o) =>
					{
						this.ReadVideoFiles(o as string[]);
					}, filesToRead);
				}
			}
		}

		/// <summary>
		/// Runs on a background task. Each file is opened, its first frame is taken as a thumbnail,
		/// and a file whose image is null or whose path is already cached is skipped; a repeated
		/// path therefore yields one entry. The controls are then created on the UI thread in the
		/// order show control, operation control, list item. That order is needed because
		/// AddFileBurstOperation links to the show control.
		/// </summary>
		private void ReadVideoFiles(string[] files)
		{
			var videosToAdded = new List<string>();
			if (files?.Length > 0)
			{
				foreach (var file in files)
				{
					string firstimg = null;
					// Each file is read through its own VideoInfo, which is disposed after the
					// file. Only the thumbnail path is kept.
					using (var videoInfo = new VideoInfo(file))
					{
						videoInfo.Initialize();
						firstimg = videoInfo.GetFirstImage();
					}
					Image img = ImageHelper.ReadFromFile(firstimg);
					if (img != null && !this.videoImgList.ContainsKey(file))
					{
						this.videoImgList.TryAdd(file, img);
						videosToAdded.Add(file);
					}
				}
			}
			this.SafeInvokeCallback(() =>
			{
				// Computed before the new controls are added; if any loaded file is previewing or
				// playing, the new files are added without changing the selection.
				var previewChecked = videoShowCtrlList.Any(vsc => vsc.Value.IsPreview || vsc.Value.IsPlaying);
				this.btnAdd.Enabled = true;
				for (int i = 0; i < videosToAdded.Count; i++)
				{
					var filePath = videosToAdded[i];
					// The file is checked again at add time; one that has vanished since it was
					// read gets no controls.
					if (File.Exists(filePath))
					{
						AddFileVideoShow(filePath);
						AddFileBurstOperation(filePath);
						AddFileInVideoList(filePath);
						if (!previewChecked && i == (videosToAdded.Count - 1))
						{
							OnVideoFileSelected(filePath);
						}
					}
				}
				this.ConvertValid = this.IsConverting || this.videoListCtrl.VideoListCount > 0;
				// The guide hides once at least one operation control exists.
				this.IsGuideVisible = this.burstOperationList.Count <= 0;
			});
		}

		/// <summary>
		/// Acts only when OnDragEnter allowed Copy, then follows the same filter and background
		/// read as the file dialog.
		/// </summary>
		private void OnDragDrop(object sender, DragEventArgs e)
		{
			if (e.Effect == DragDropEffects.Copy)
			{
				var fileNames = e.Data.GetData(DataFormats.FileDrop) as string[];
				if (fileNames?.Length > 0)
				{
					string[] filesToRead = fileNames.Where((f) =>
					{
						return !string.IsNullOrEmpty(f) && !this.videoShowCtrlList.ContainsKey(f);
					}).ToArray();
					if (filesToRead.Length > 0)
					{
						this.btnAdd.Enabled = false; 
						Task.Factory.StartNew((o) =>
						{
							this.ReadVideoFiles(o as string[]);

						}, filesToRead);
					}
				}
			}
		}

		/// <summary>
		/// Drops are refused while preview is on; other data formats leave the effect unchanged.
		/// </summary>
		private void OnDragEnter(object sender, DragEventArgs e)
		{
			if (this.PreviewChecked)
			{
				e.Effect = DragDropEffects.None;
			}
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// Both outputs stay 0 when the file has no show control; InterDoConvert treats a zero size
		/// as unknown and skips the file.
		/// </summary>
		private void GetVideoSize(string file, out int width, out int height)
		{
			width = height = 0;
			if (!string.IsNullOrEmpty(file) && this.videoShowCtrlList.ContainsKey(file))
			{
				var videoShowCtrl = this.videoShowCtrlList[file];
				if (videoShowCtrl != null)
				{
					width = videoShowCtrl.VideoWidth;
					height = videoShowCtrl.VideoHeight;
				}
			}
		}
		#region Convert
		/// <summary>
		/// Background loop over the batch. Before starting each file it polls every 500 ms until
		/// fewer converters than AppConfig.ConvertConcurrent (at least 1) are in the Coverting
		/// state. Example: with a limit of 2 and three files, the third waits until one of the
		/// first two leaves Coverting.
		/// </summary>
		private void DoConvert(List<VideoConvertData> dataList)
		{
			Task.Factory.StartNew((o) =>
			{
				foreach (var item in this.convertors)
				{
					item.Value.Dispose();
				}
				this.convertors.Clear();
				this.convertStopping = false;
				this.lastFinishedFile = "";
				convertCount = dataList.Count;
				isLastConvertItem = false;
				try
				{
					foreach (var data in o as List<VideoConvertData>)
					{
						try
						{
							var concurrent = Math.Max(1, AppConfig.ConvertConcurrent);
							while (concurrent > 0 && this.convertors.Count(c => c.Value.State == VideoConverter.ConvertState.Coverting) >= concurrent)
							{
								System.Threading.Thread.Sleep(500);
							}
							if (this.convertStopping)
							{
								break;
							}
							InterDoConvert(data);
							convertCount--;
						}
						catch (Exception ex)
						{
							// A failing file is logged and the loop moves on to the next one.
							this.log.ErrorFormat("Error in convert image file: {0}, {1}.", ex.Message, data?.File ?? "");
							continue;
						}
					}
				}
				finally
				{
					// Converters run on their own after StartConvert returns, so this only clears
					// IsConverting if none is still running. Otherwise the state-change handler
					// clears it when the last one ends, as no file is left to start.
					convertCount = 0;
					this.IsConverting = !this.CheckAllConvertFinished();
				}
			}, dataList);
		}

		/// <summary>
		/// Missing files, files without sections and files of unknown size are skipped without a
		/// progress mark; a failed directory creation marks the file with "!".
		/// </summary>
		private void InterDoConvert(VideoConvertData data)
		{
			if (!File.Exists(data.File) || data.Sections.Length == 0)
			{
				return;
			}
			var width = data.VideoWidth;
			var height = data.VideoHeight;
			if (width == 0 || height == 0)
			{
				this.log.WarnFormat("Video size unknown, will not convert, {0}.", data.File);
				return;
			}
			var duration = data.Duration;
			// Example: Duration 100000 becomes 30000, while 500000 gives 150000, which the cap
			// lowers to 60000.
			if (!Account.IsActived)
			{
				duration = Math.Min((data.Duration * 3) / 10, 60000);
			}
			var dstFile = FileNameHelper.GetOutputFilePath(data.File, "mp4");
			var dir = Path.GetDirectoryName(dstFile);
			if (!Directory.Exists(dir))
			{
				Utils.CreateDirectory(dir, "");
				if (!Directory.Exists(dir))
				{
					this.log.ErrorFormat("Failed to create dir: {0}", dstFile);
					this.OnVideoConvertFailed(data.File);
					return;
				}
			}
			// An empty file holds the name, so the next file of the batch is numbered past it;
			// ffmpeg writes over it.
			File.Create(dstFile).Dispose();
			// The converter covers the range from 0 to the possibly shortened duration. Handlers
			// are attached and the converter is stored before StartConvert, so
			// CheckAllConvertFinished and the state handler can see it.
			var videoConverter = new VideoConverter
			{
				SrcFile = data.File,
				DstFile = dstFile,
				StartTime = 0,
				EndTime = duration,
				VideoWidth = data.VideoWidth,
				VideoHeight = data.VideoHeight,
				Sections = data.Sections,
			};
			videoConverter.ConvertTick += this.OnConvertTick;
			videoConverter.ConvertStateChanged += this.OnConvertStateChanged;
			this.convertors.TryAdd(data.File, videoConverter);
			this.IsConverting = true;
			videoConverter.StartConvert();
		}
		/// <summary>
		/// Maps each final state to a list mark: Errored gives "!", Completed gives "√", Stopped
		/// clears the mark. Example with two files and a limit of 1: the first completes while
		/// convertCount is 1, so IsConverting stays true. The second starts, convertCount drops to
		/// 0, and its completion sets isLastConvertItem, which opens the finish dialog.
		/// </summary>
		private void OnConvertStateChanged(VideoConverter converter)
		{
			if (converter == null)
			{
				return;
			}
			VideoConverter.ConvertState state = converter.State;
			if (state != VideoConverter.ConvertState.Coverting)
			{
				this.log.InfoFormat("Video convert state: {0}, {1}.", state, converter.LastError);
			}
			switch (state)
			{
				case VideoConverter.ConvertState.Errored:
					this.OnVideoConvertFailed(converter.SrcFile);
					break;

				case VideoConverter.ConvertState.Completed:
					convertCompleteCount++;
					if (convertCount == 0)
					{
						isLastConvertItem = true;
					}
					this.OnVideoConvertFinished(converter.SrcFile);
					this.lastFinishedFile = converter.DstFile;
					break;

				case VideoConverter.ConvertState.Stopped:
					this.OnVideoConvertStopped(converter.SrcFile);
					break;
			}
			// Runs after every state change, including Errored and Stopped, so IsConverting drops
			// as soon as no converter is still in the Coverting state and no file is left to start.
			this.IsConverting = (!this.convertStopping && this.convertCount > 0) || !this.CheckAllConvertFinished();
			// The dialog is queued with BeginInvoke; choosing its open button opens the folder of
			// lastFinishedFile.
			if (!this.IsConverting && AppConfig.ConvertOpenFolderOnFinish && isLastConvertItem)
			{
				this.SafeBeginInvokeCallback(() =>
				{
					var msgBox = new MessageForm();
					if (msgBox.ShowMessageForm(this.ParentForm, ResMgr.Table.MsgBox_Finish, ResMgr.Table.CloseForm, LangEx.Get("ConvertFinished"), LangEx.Get("Finished"), MessageFormButtons.OpenFile) == DialogResult.Yes)
					{
						FileDirectoryHelper.OpenDirectory("", this.lastFinishedFile);
					}
				});
			}
		}
		/// <summary>
		/// Returns true when no converter is in the Coverting state, including when the dictionary
		/// is empty.
		/// </summary>
		private bool CheckAllConvertFinished()
		{
			foreach (var item in convertors.Values)
			{
				if (item.State == VideoConverter.ConvertState.Coverting)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Marks the matching list item "√" and stops at the first key match.
		/// </summary>
		private void OnVideoConvertFinished(string srcFile)
		{
			this.SafeInvokeCallback(() =>
			{
				foreach (var item in this.videoListCtrl.videoList)
				{
					if (item.Key == srcFile)
					{
						item.Value.Progress = "√";
						return;
					}
				}
			});
		}
		/// <summary>
		/// Clears the progress text of the matching list item.
		/// </summary>
		private void OnVideoConvertStopped(string srcFile)
		{
			this.SafeInvokeCallback(() =>
			{
				foreach (var item in this.videoListCtrl.videoList)
				{
					if (item.Key == srcFile)
					{
						item.Value.Progress = "";
						return;
					}
				}
			});
		}
		/// <summary>
		/// Marks the matching list item "!".
		/// </summary>
		private void OnVideoConvertFailed(string srcFile)
		{
			this.SafeInvokeCallback(() =>
			{
				foreach (var item in this.videoListCtrl.videoList)
				{
					if (item.Key == srcFile)
					{
						item.Value.Progress = "!";
						return;
					}
				}
			});
		}
		/// <summary>
		/// Ticks with a zero duration are ignored. Example: curTime 15000 with duration 60000 shows
		/// "25.00 %". The update is queued with BeginInvoke, so the caller does not wait for the
		/// UI.
		/// </summary>
		private void OnConvertTick(VideoConverter videoConvert, long curTime, long duration)
		{
			if (duration > 0)
			{
				var percent = (double)curTime / duration * 100;

				this.SafeBeginInvokeCallback(() =>
				{
					foreach (var item in this.videoListCtrl.videoList)
					{
						if (item.Key == videoConvert.SrcFile)
						{
							item.Value.Progress = string.Format("{0:f2} %", percent);
							return;
						}
					}
				});
			}
		}
		#endregion
		#endregion


		#region Visual styles
		/// <summary>
		/// Sizes are scaled through DpiHelper; btnAdd's size is set here and set again in every
		/// UpdateLayout.
		/// </summary>
		public void LoadVisualStyles()
		{
			this.Font = Fonts.Font12;
			// img btns
			this.btnAdd.ImageSize = DpiHelper.GetScaledSize(17, 17);
			this.btnAdd.SetImages(ResMgr.Table.Increase, ResMgr.Table.IncreaseHover, ResMgr.Table.IncreaseDown);
            this.btnAdd.BackColor = Color.FromArgb(99, 231, 231, 231);

			// guide 
			// adding video
			this.picAdd.Image = ResMgr.Table.AddVideo;
			this.picSaveConvert.Image = ResMgr.Table.VideoSaveConvert;
			this.picNextStep.Image = this.picNextStep2.Image = ResMgr.Table.NextStep;
			this.picCheckWaterMark.Image = ResMgr.Table.VideoCheckWaterMark;

			// drag 
			this.imgBtnDrag.ImageSize = DpiHelper.GetScaledSize(47, 43);
			this.imgBtnDrag.SetImages(ResMgr.Table.Drag, ResMgr.Table.DragHover, ResMgr.Table.DragDown);
			// clear 
			this.btnClear.ImageSize = DpiHelper.GetScaledSize(15, 17);
			this.btnClear.SetImages(ResMgr.Table.Garbage, ResMgr.Table.GarbageHover, ResMgr.Table.GarbageDown);
			
			// size set 
			this.btnAdd.Size = DpiHelper.GetScaledSize(65, 48);
		}

		/// <summary>
		/// Relayout follows the new texts because auto-sized labels are centred using their new
		/// widths.
		/// </summary>
		private void OnLanguageChanged()
		{
			this.labDrag.Text = LangEx.Get("MoveAddVideos");
			this.labAdd.Text = LangEx.Get("AddVideos");
			this.labClear.Text = LangEx.Get("ClearList");
			this.labCheckWaterMark.Text = LangEx.Get("CheckWaterMark");
			this.labSaveConvert.Text = LangEx.Get("ConvertSave");
			this.labSelectVideo.Text = LangEx.Get("SelectVideo");
			this.UpdateLayout(this.IsGuideVisible);
		}

		/// <summary>
		/// Guide mode shows the drag button, drag label, guide panel and btnAdd; list mode hides
		/// those guide items and shows the video list with the clear button and label.
		/// </summary>
		private void OnGuideVisibleChanged(bool guidevisiable)
		{
			// pnlGuide
			if (guidevisiable)
			{
				// pnlTop
				this.labDrag.Visible = this.imgBtnDrag.Visible = this.btnAdd.Visible = this.pnlBtn.Visible = this.pnlGuide.Visible = true;
				this.labClear.Visible = this.btnClear.Visible = this.videoListCtrl.Visible = false;
			}
			else
			{
				// pnlTop
				this.labDrag.Visible = this.imgBtnDrag.Visible = this.pnlGuide.Visible = false;
				this.labClear.Visible = this.pnlBtn.Visible = this.videoListCtrl.Visible = this.btnAdd.Visible = this.btnClear.Visible = true;
			}
			this.UpdateLayout(guidevisiable);
		}
		/// <summary>
		/// Guide mode puts btnAdd and labSelectVideo in pnlBtn and centres the drag button in
		/// pnlVideo. The guide items hang from pnlGuide's vertical centre: the watermark picture
		/// starts at the centre, the next three items chain downward, and picNextStep, labAdd and
		/// picAdd chain upward. Example: a height of 370 puts the watermark picture's top at 185.
		/// </summary>
		private void UpdateLayout(bool guidevisiable)
		{
			this.SuspendLayout();
			// pnlTop
			if (guidevisiable)
			{
				var vmargin = DpiHelper.GetScaledValue(10, ScaleXY.Y);

				// pnlBtn
				this.labSelectVideo.Parent = this.btnAdd.Parent = this.pnlBtn;
				this.btnAdd.Size = DpiHelper.GetScaledSize(65, 48);
				this.btnAdd.Location = new Point(this.pnlBtn.Left + vmargin * 4, (this.pnlBtn.Height - this.btnAdd.Height) / 2);
				this.labSelectVideo.Location = new Point(this.pnlBtn.Left + vmargin * 4, this.btnAdd.Bottom );
				this.imgBtnDrag.Location = new Point((this.pnlVideo.Width - this.imgBtnDrag.Width) / 2, this.pnlVideo.Top + (this.pnlVideo.Height - this.imgBtnDrag.Height) / 2);
				this.labDrag.Location = new Point((this.pnlVideo.Width - this.labDrag.Width) / 2, this.imgBtnDrag.Bottom + vmargin);

				// pnlGuide
				var ctrlx = this.pnlGuide.Width / 2;
				var ctrly = this.pnlGuide.Height / 2;

				// adding video
				this.picCheckWaterMark.Location = new Point(ctrlx - this.picCheckWaterMark.Width / 2, ctrly);
				this.labCheckWaterMark.Location = new Point(ctrlx - this.labCheckWaterMark.Width / 2, this.picCheckWaterMark.Bottom + vmargin);
				this.picNextStep2.Location = new Point(ctrlx - this.picNextStep2.Width / 2, this.labCheckWaterMark.Bottom + vmargin);
				this.picSaveConvert.Location = new Point(ctrlx - this.picSaveConvert.Width / 2, this.picNextStep2.Bottom + vmargin);
				this.labSaveConvert.Location = new Point(ctrlx - this.labSaveConvert.Width / 2, this.picSaveConvert.Bottom + vmargin);
				this.picNextStep.Location = new Point(ctrlx - this.picNextStep.Width / 2, ctrly - this.picNextStep.Height - vmargin);
				this.labAdd.Location = new Point(ctrlx - this.labAdd.Width / 2, this.picNextStep.Top - this.labAdd.Height - vmargin);
				this.picAdd.Location = new Point(ctrlx - this.picAdd.Width / 2, this.labAdd.Top - this.picAdd.Height - vmargin);
			}
			else
			{
				var vmargin = DpiHelper.GetScaledValue(7, ScaleXY.Y);

				// labelSelectVideo
				this.labSelectVideo.Parent = this.btnAdd.Parent = this.videoListCtrl.pnlBtn;
				this.btnAdd.Size = DpiHelper.GetScaledSize(65, 48);
				this.btnClear.Parent = this.pnlBtn;
				this.labClear.Parent = this.pnlBtn;
				this.labSelectVideo.Parent = this.videoListCtrl.pnlBtn;
				this.btnAdd.Location = new Point(0, vmargin);
				this.labSelectVideo.Location = new Point(0, this.btnAdd.Bottom);
				this.btnClear.Location = new Point(this.pnlBtn.Left + 15, (this.pnlBtn.Height - this.btnClear.Height) / 2);
				this.labClear.Location = new Point(this.btnClear.Right + 7, (this.pnlBtn.Height - this.labClear.Height) / 2);
			}
			// Runs after reparenting because the label's width follows its current parent.
			this.UpdatelabSelectVideo();
			this.ResumeLayout();
		}
		/// <summary>
		/// Height is the text height times ceil(text width / label width), at least one line;
		/// Math.Max guards against a zero width. Example: text 130 wide in a 65-wide label gives
		/// two lines.
		/// </summary>
		private void UpdatelabSelectVideo()
		{
			this.labSelectVideo.Width = this.labSelectVideo.Parent.Width;
			var size = TextRenderer.MeasureText(this.labSelectVideo.Text, Fonts.Font12);
			var width = size.Width;
			var height = size.Height;
			int numberOfLines = Math.Max(System.Convert.ToInt32(Math.Ceiling(width / (double)Math.Max(this.labSelectVideo.Width, 1))), 1);
			this.labSelectVideo.Height = height * numberOfLines;
		}
		/// <summary>
		/// Repositions controls for the current mode on every resize.
		/// </summary>
		private void VideoView_SizeChanged(object sender, EventArgs e)
		{
			UpdateLayout(this.IsGuideVisible);
		}
		#endregion
	}
}
