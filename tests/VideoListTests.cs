/*
 * Tests the video list along two paths. One goes through the main window's VideoView: adding
 * files, choosing one, closing one and clearing. The other drives VideoListCtrl and
 * BurstOperationCtrl directly: the order in which thumbnails pass on the selection, and the events
 * a section editor raises as sections are added, picked, retimed and deleted. SectionDataMgr holds
 * section data per file and is shared by all tests, so tests use their own file paths and remove
 * what they add. The section tests show a throwaway form, so that focus changes can raise events,
 * and close it when done.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zenvitor.WatermarkRemover.Controls;
using Zenvitor.WatermarkRemover.WXFFMPEG;

namespace Zenvitor.WatermarkRemover.Tests
{
    public class VideoListTests
    {
        /// <summary>
        /// A directory with a unique name, so these files never collide with those of other test
        /// runs.
        /// </summary>
        private static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vl" + Guid.NewGuid().ToString("N"))).FullName;
        private static readonly string A = Ui.MakeVideo(2);
        private static readonly string B = Ui.MakeVideo(1);
        /// <summary>
        /// Named with a video extension but holding text, so only its content can make it fail.
        /// </summary>
        private static readonly string Text = Path.Combine(Dir, "notes.mp4");

        static VideoListTests()
        {
            File.WriteAllText(Text, "not a video");
        }

        [Fact]
        public void VideosAreAddedShownClosedAndCleared()
        {
            var form = Ui.ShowMainForm();
            var view = Ui.Find<VideoView>(form, "videoView");
            var list = Ui.Find<VideoListCtrl>(view, "videoListCtrl");
            Ui.Run(() => Ui.Call(form, "btnVideoView_Selected"));
            // As the open dialog's worker does: the text file is skipped, the last video is shown.
            Ui.Call(view, "ReadVideoFiles", (object)new[] { A, Text, B });
            // Only the two real videos are listed, in the order they were given.
            Assert.Equal(new[] { A, B }, Ui.Run(() => list.videoList.Select(v => v.Key).ToArray()));
            Assert.True(Ui.Run(() => list.videoList.All(v => v.Value.BackImage.Width == 320)));
            Assert.Equal(B, Ui.Run(() => view.GetSelectedFile()));
            // Each first section reaches SectionDataMgr, though it was made before VideoView subscribed.
            Assert.Single(SectionDataMgr.GetSectionDataOfFile(A));
            // The first section of the 1 s video spans its whole length: 1000 ms.
            Assert.Equal(1000, SectionDataMgr.GetSectionDataOfFile(B).Single().EndTime);

            Ui.Run(() => Ui.Call(list.videoList[0].Value, "OnClick", EventArgs.Empty));
            Assert.Equal(A, Ui.Run(() => view.GetSelectedFile()));
            // A is at index 0, so closing it passes the selection to the next thumbnail, B, and
            // drops A's section data.
            Ui.Run(() => Ui.Call(list.videoList[0].Value, "btnClose_Click", null, EventArgs.Empty));
            Assert.Equal(B, Ui.Run(() => view.GetSelectedFile()));
            Assert.Empty(SectionDataMgr.GetSectionDataOfFile(A));

            Ui.Run(() => Ui.Call(view, "btnClear_Click", null, EventArgs.Empty));
            // After clearing, the guide is shown again, the list is empty and nothing is selected.
            Assert.True(Ui.Run(() => view.IsGuideVisible && list.VideoListCount == 0 && view.GetSelectedFile() == null));
            // A cleared file added again starts with one section, not two.
            Ui.Call(view, "ReadVideoFiles", (object)new[] { B });
            Assert.Single(SectionDataMgr.GetSectionDataOfFile(B));
            // The list is cleared again and the image view restored, so the window is left as the
            // other tests expect it.
            Ui.Run(() => Ui.Call(view, "btnClear_Click", null, EventArgs.Empty));
            Ui.Run(() => Ui.Call(form, "btnImageView_Selected"));
        }

        [Fact]
        public void RemovingAThumbnailNamesTheNextElseThePrevious()
        {
            Ui.Run(() =>
            {
                var list = new VideoListCtrl();
                // Each key is also the control's FilePath.
                foreach (var file in new[] { "a", "b", "c" })
                {
                    list.AddVideoCtrl(file, new VideoCtrl { FilePath = file });
                }
                // Removal returns the key that takes the selection. Removing b from a, b, c gives
                // the next key, c. Removing the last key gives the previous one. Removing the only
                // key gives null.
                Assert.Equal("c", list.RemoveVideoCtrl("b"));
                list.AddVideoCtrl("d", new VideoCtrl());
                Assert.Equal(new[] { "a", "c", "d" }, list.videoList.Select(v => v.Key));
                Assert.Equal("d", list.RemoveVideoCtrl("c"));
                Assert.Equal("a", list.RemoveVideoCtrl("d"));
                Assert.Null(list.RemoveVideoCtrl("a"));
                Assert.Equal(0, list.VideoListCount);
            });
        }

        [Fact]
        public void SectionDataIsKeptPerFileAndFoundById()
        {
            var file = Path.Combine(Dir, "s.mp4");
            // Three sections with IDs 0, 1 and 2, each spanning 0 to 1000 ms.
            for (int id = 0; id < 3; id++)
            {
                SectionDataMgr.AddData(file, new Section { ID = id, EndTime = 1000 });
            }
            var box = new[] { new RectangleF(0.1f, 0.2f, 0.3f, 0.4f) };
            SectionDataMgr.RemoveData(file, 0);
            SectionDataMgr.UpdateData(file, 1, box);
            SectionDataMgr.UpdateData(file, 2, 500, 900);
            Assert.Equal(box, SectionDataMgr.GetSelectorRects(file, 1));
            // Section 2 got new times but no boxes, so it has no selector rectangles.
            Assert.Empty(SectionDataMgr.GetSelectorRects(file, 2));
            var sections = SectionDataMgr.GetDataForConvert().Single(d => d.File == file).Sections;
            // Section 0 was removed, section 1 kept its times, and section 2 now runs from 500 to
            // 900 ms.
            Assert.Equal(new[] { "1:0-1000", "2:500-900" }, sections.Select(s => s.ID + ":" + s.StartTime + "-" + s.EndTime));
            // Without an ID, the whole file is removed from the data used for conversion.
            SectionDataMgr.RemoveData(file);
            Assert.DoesNotContain(SectionDataMgr.GetDataForConvert(), d => d.File == file);
        }

        /// <summary>
        /// A shown BurstOperationCtrl over a 4 s video, logging its events.
        /// </summary>
        private static BurstOperationCtrl ShowSections(List<string> log)
        {
            var boc = new BurstOperationCtrl { VideoFile = "v", Duration = 4000 };
            boc.AddFileSectionData += (s, section) => log.Add("add " + section.ID + " " + section.StartTime + "-" + section.EndTime);
            boc.DeleteFileSectionData += (s, id) => log.Add("delete " + id);
            boc.SelectedSectionChanging += (s, old, id) => log.Add("changing " + old + ">" + id);
            boc.SelectedSectionTimeChanged += (s, id, begin, end) => log.Add("time " + id + " " + begin + "-" + end);
            var form = new Form();
            form.Controls.Add(boc);
            // The form is shown because the section events below are raised by focus changes, and
            // focus needs a visible form.
            form.Show();
            // Adds a second section, making two rows, with the new one selected.
            Ui.Call(boc, "btnAddSection_Click", null, EventArgs.Empty);
            return boc;
        }

        private static Control Row(BurstOperationCtrl boc, int index)
        {
            // Row index equals section ID here, because no section has been deleted before these
            // lookups.
            return boc.Controls["pnlSections"].Controls[index];
        }

        [Fact]
        public void ChoosingAnotherSectionRaisesChangingThenItsTimes()
        {
            var log = new List<string>();
            Ui.Run(() =>
            {
                var boc = ShowSections(log);
                // Focusing a row's text box selects that row's section.
                Row(boc, 0).Controls["txtEnd"].Focus();
                boc.FindForm().Close();
            });
            // The first section exists before the button click. Both additions raise their event
            // before the selection moves to the new section and its times are reported.
            Assert.Equal(new[] { "add 0 0-4000", "add 1 0-4000", "changing 0>1", "time 1 0-4000", "changing 1>0", "time 0 0-4000" }, log);
        }

        [Fact]
        public void TimesStayInsideTheVideoWithTheBeginFirst()
        {
            var log = new List<string>();
            var texts = Ui.Run(() =>
            {
                var boc = ShowSections(log);
                // Only the events raised after setup are logged from here on.
                log.Clear();
                // Setting values from code raises no events. The log holds only the two raised by
                // focus changes.
                boc.SetEndTimeValue(1, 9000);
                boc.SetBeginTimeValue(1, 5000);
                var txtEnd = Row(boc, 1).Controls["txtEnd"];
                txtEnd.Focus();
                // Typed past the 4000 ms duration; the value is taken when the box loses focus.
                txtEnd.Text = "00:00:04.500";
                Row(boc, 1).Controls["txtBegin"].Focus();
                var shown = Row(boc, 1).Controls["txtBegin"].Text + " " + txtEnd.Text;
                // Whole seconds need no fraction.
                Row(boc, 1).Controls["txtBegin"].Text = "00:00:02";
                txtEnd.Focus();
                boc.FindForm().Close();
                return shown;
            });
            // On leaving the end box, the end is capped at 4000, and the earlier begin of 5000 is
            // moved to 3999 to stay before the end. The begin of 2000 typed later is kept as
            // typed.
            Assert.Equal(new[] { "time 1 3999-4000", "time 1 2000-4000" }, log);
            Assert.Equal("00:00:03.999 00:00:04.000", texts);
        }

        [Fact]
        public void DeletingTheSelectedSectionSelectsAnotherAndKeepsTheLast()
        {
            var log = new List<string>();
            Ui.Run(() =>
            {
                var boc = ShowSections(log);
                log.Clear();
                ((Button)Row(boc, 1).Controls["btnDelete"]).PerformClick();
                ((Button)Row(boc, 0).Controls["btnDelete"]).PerformClick();
                Assert.Single(boc.Controls["pnlSections"].Controls.Cast<Control>());
                boc.FindForm().Close();
            });
            Assert.Equal(new[] { "changing 1>0", "time 0 0-4000", "delete 1" }, log);
        }
    }
}
