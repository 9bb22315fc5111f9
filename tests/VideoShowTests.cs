/*
 * Tests VideoShowCtrl: the player control that shows a video, with a play button, time label,
 * progress bar, selection grippers and a box drawing layer. Show places the control in a shown
 * 500x440 form, and each test closes that form. The tests set times and boxes, play and stop, drag
 * out new boxes through the mouse handlers, and read the frame on show to check that preview mode
 * cleans the box of the section at the current time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Zenvitor.WatermarkRemover.Controls;
using Zenvitor.WatermarkRemover.WXFFMPEG;

namespace Zenvitor.WatermarkRemover.Tests
{
    public class VideoShowTests
    {
        private static VideoShowCtrl Show(string file)
        {
            return Ui.Run(() =>
            {
                var ctrl = new VideoShowCtrl(file) { Dock = DockStyle.Fill };
                var form = new Form { Size = new Size(500, 440) };
                form.Controls.Add(ctrl);
                form.Show();
                return ctrl;
            });
        }


        private static Bitmap Frame(VideoShowCtrl ctrl)
        {
            // The private bitmap of the frame on show.
            return Ui.Field<Bitmap>(ctrl, "frame");
        }

        [Fact]
        public void SetSelectionTimeSetsTheGrippersWithoutRaisingTheirEvent()
        {
            var ctrl = Show(Ui.MakeVideo(10));
            int raised = 0;
            Ui.Run(() =>
            {
                ctrl.SelectionProgressChanged += (s, isStart) => raised++;
                // The grippers are set from code, so SelectionProgressChanged must not be raised.
                ctrl.SetSelectionTime(2000, 7500);
            });
            Assert.Equal(2000, Ui.Run(() => ctrl.SelectionStartMs));
            Assert.Equal(7500, Ui.Run(() => ctrl.SelectionEndMs));
            Assert.Equal(0, raised);
            Ui.Run(() => ctrl.FindForm().Close());
        }

        [Fact]
        public void PlayShowsFramesUntilStopVideoPlayer()
        {
            var ctrl = Show(Ui.MakeVideo(10));
            int changes = 0;
            var lblTime = Ui.Find<Label>(ctrl, "lblTime");
            Ui.Run(() =>
            {
                ctrl.IsVideoPlayingChanged += s => changes++;
                Ui.Call(ctrl, "btnPlay_Click", null, EventArgs.Empty);
            });
            Assert.True(Ui.Run(() => ctrl.IsPlaying));
            // The label shows one second in, which proves frames advance during playback.
            Ui.WaitFor(() => lblTime.Text.StartsWith("00:00:01"));
            Ui.Run(() => ctrl.StopVideoPlayer());
            // IsVideoPlayingChanged is raised once on start and once on stop.
            Assert.Equal(2, changes);
            Assert.False(Ui.Run(() => ctrl.PlayingVideo));
            Ui.Run(() => ctrl.FindForm().Close());
        }

        [Fact]
        public void PlayAfterTheEndStartsAgainFromTheBeginning()
        {
            var ctrl = Show(Ui.MakeVideo(10));
            var lblTime = Ui.Find<Label>(ctrl, "lblTime");
            Ui.Run(() =>
            {
                // Moves to 0.97 of the 10 s video, 9.7 s, so playback reaches the end quickly.
                Ui.Call(ctrl, "progressBar_ProcessScroll", 0.97);
                Ui.Call(ctrl, "btnPlay_Click", null, EventArgs.Empty);
            });
            Ui.WaitFor(() => !ctrl.IsPlaying);
            // At the end, playback stops by itself and the label shows the full length against the
            // duration.
            Assert.Equal("00:00:10 / 00:00:10", Ui.Run(() => lblTime.Text));
            // Play at the end must restart from 00:00:00 instead of stopping at once.
            Ui.Run(() => Ui.Call(ctrl, "btnPlay_Click", null, EventArgs.Empty));
            Ui.WaitFor(() => lblTime.Text.StartsWith("00:00:00"));
            Assert.True(Ui.Run(() => ctrl.IsPlaying));
            Ui.Run(() => ctrl.FindForm().Close());
        }

        [Fact]
        public void NoBoxPastTheLimitAndTheTrialIsTold()
        {
            var ctrl = Show(Ui.MakeVideo(10));
            var select = Ui.Find<SelectCtrl>(ctrl, "selectCtrl");
            // Fills the control with App.MaxSelectorNum boxes, the limit.
            var rects = new RectangleF[App.MaxSelectorNum];
            for (int i = 0; i < rects.Length; i++)
            {
                rects[i] = new RectangleF(0.1f * i, 0.1f, 0.05f, 0.05f);
            }
            Ui.Run(() => ctrl.SelectorRects = rects);
            int dialogs = Ui.Dialogs.Count;
            // Posted instead of run, since this press brings up a dialog, and the test waits for
            // that dialog before releasing.
            Ui.Post(() => Ui.Call(select, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 150, 0)));
            Ui.WaitFor(() => Ui.Dialogs.Count > dialogs);
            Ui.Run(() => Ui.Call(select, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 120, 200, 0)));
            // The first new dialog has the application's name as its title.
            Assert.Equal(App.Name, Ui.Dialogs[dialogs]);
            // The box list must be unchanged after the drag.
            Assert.Equal(rects, Ui.Run(() => ctrl.SelectorRects));
            Ui.Run(() => ctrl.FindForm().Close());
        }

        /// <summary>
        /// A new box dragged up and left past the edge, then back down and right past the press point.
        /// </summary>
        [Fact]
        public void ANewBoxReachesFromThePressPointToThePointer()
        {
            var ctrl = Show(Ui.MakeVideo(2));
            var select = Ui.Find<SelectCtrl>(ctrl, "selectCtrl");
            var boxes = Ui.Run(() =>
            {
                Func<Rectangle> box = () =>
                {
                    var r = select.GetSelectorRects()[0];
                    // Converts the first box from fractions of the control to rounded pixels.
                    return Rectangle.Round(new RectangleF(r.X * select.Width, r.Y * select.Height, r.Width * select.Width, r.Height * select.Height));
                };
                Ui.Call(select, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 80, 0));
                // Dragging up and left past the top-left corner keeps the box inside the control,
                // from (0,0) to the press point (100,80).
                Ui.Call(select, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, -30, -20, 0));
                var pastTheEdge = box();
                // Dragging back to (160,120) puts the press point at the top-left corner, so the
                // box becomes 60 by 40.
                Ui.Call(select, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 160, 120, 0));
                Ui.Call(select, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 160, 120, 0));
                return new[] { pastTheEdge, box() };
            });
            Assert.Equal(new[] { new Rectangle(0, 0, 100, 80), new Rectangle(100, 80, 60, 40) }, boxes);
            Ui.Run(() => ctrl.FindForm().Close());
        }

        [Fact]
        public void PreviewFrameLosesTheLogoOfTheSectionAtThatTime()
        {
            // A 10 s video with a white square at (40,40) before 5 s and at (220,150) from 5 s on;
            // each square is 48 pixels wide.
            var file = Ui.MakeVideo(10, "color=c=0x3050a0:size=320x240:rate=25",
                "drawbox=x=40:y=40:w=48:h=48:color=white:t=fill:enable='lt(t,5)',drawbox=x=220:y=150:w=48:h=48:color=white:t=fill:enable='gte(t,5)'");
            SectionDataMgr.AddData(file, new Section { ID = 0, StartTime = 0, EndTime = 5000, Rects = new[] { new RectangleF(0.1f, 0.15f, 0.18f, 0.23f) } });
            // The second section's box covers about x 211 to 269 and y 144 to 199 on 320x240,
            // which encloses the second square.
            SectionDataMgr.AddData(file, new Section { ID = 1, StartTime = 5000, EndTime = 10000, Rects = new[] { new RectangleF(0.66f, 0.6f, 0.18f, 0.23f) } });
            var ctrl = Show(file);
            Ui.Run(() =>
            {
                // The control reads sections through this callback, which here returns
                // SectionDataMgr's data for the file.
                ctrl.GetAllSectionsCallback = SectionDataMgr.GetSectionDataOfFile;
                // Moves to 0.7 of 10 s, 7 s, inside the second section.
                Ui.Call(ctrl, "progressBar_ProcessScroll", 0.7);
            });
            // Without preview, the centre of the second square, (244,174), is white.
            Assert.Equal(Color.White.ToArgb(), Ui.Run(() => Frame(ctrl).GetPixel(244, 174).ToArgb()));
            Ui.Run(() => ctrl.IsPreview = true);
            var logo = Ui.Run(() => Frame(ctrl).GetPixel(244, 174));
            // With preview on, that pixel must have low red and high blue, which a white pixel
            // never has.
            Assert.True(logo.R < 100 && logo.B > 120, "logo still there: " + logo);
            // Removes the shared section data this test added.
            SectionDataMgr.RemoveData(file);
            Ui.Run(() => ctrl.FindForm().Close());
        }
    }
}
