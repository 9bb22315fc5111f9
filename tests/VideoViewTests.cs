/*
 * Runs a full conversion from the main window and checks the output frames. VideoView gets a logo
 * video with one box and a plain video with none. The logo video's section is ended early through
 * its progress bar, and the Convert button is pressed. The test waits for the Finished dialog,
 * then checks the list's progress marks, the output's duration, and pixels extracted with ffmpeg
 * inside and after the section. It also checks that the video without boxes produced no output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;
using Zenvitor.WatermarkRemover.Controls;
using Zenvitor.WatermarkRemover.WXFFMPEG;

namespace Zenvitor.WatermarkRemover.Tests
{
    public class VideoViewTests
    {
        private static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vv" + Guid.NewGuid().ToString("N"))).FullName;

        private static Color Pixel(string file, string time, int x, int y)
        {
            // Each frame goes to a new PNG file with a unique name in a test-owned directory.
            var png = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".png");
            // Seeking before the input grabs the single frame at the given time in seconds.
            Ui.Ffmpeg("-ss " + time + " -i \"" + file + "\" -frames:v 1 " + png);
            using (var bitmap = new Bitmap(png))
            {
                return bitmap.GetPixel(x, y);
            }
        }


        /// <summary>
        /// A logo video with a box whose section ends at 1.5 s by its end gripper, then a video without
        /// boxes, converted one at a time from the main window's Convert button.
        /// </summary>
        [Fact]
        public void ConvertCleansTheBoxInItsSectionAndOffersTheFolderAfterTheLastFile()
        {
            // A 10 s video with a white 48-pixel square at (40,40), centred at (64,64).
            var logo = Ui.MakeVideo(10, "color=c=0x3050a0:size=320x240:rate=25", "drawbox=x=40:y=40:w=48:h=48:color=white:t=fill");
            var plain = Ui.MakeVideo(2);
            // One conversion at a time, with the output folder offered after the last file.
            AppConfig.ConvertConcurrent = 1;
            AppConfig.ConvertOpenFolderOnFinish = true;
            var form = Ui.ShowMainForm();
            var view = Ui.Find<VideoView>(form, "videoView");
            var list = Ui.Find<VideoListCtrl>(view, "videoListCtrl");
            Ui.Run(() => Ui.Call(form, "btnVideoView_Selected"));
            Ui.Call(view, "ReadVideoFiles", (object)new[] { logo, plain });
            Ui.Run(() => Ui.Call(list.videoList[0].Value, "OnClick", EventArgs.Empty));
            var show = Ui.Run(() => Ui.Field<Dictionary<string, VideoShowCtrl>>(view, "videoShowCtrlList")[logo]);
            var boc = Ui.Run(() => Ui.Field<Dictionary<string, BurstOperationCtrl>>(view, "burstOperationList")[logo]);
            var bar = Ui.Find<PlayerProgressBar>(show, "progressBar");
            Ui.Run(() =>
            {
                // The box covers x 32 to 96 and y about 31 to 96 on 320x240, enclosing the square.
                show.SelectorRects = new[] { new RectangleF(0.1f, 0.13f, 0.2f, 0.27f) };
                // As a drag of the end gripper sets it.
                Ui.Call(bar, "set_SelectionEndPercent", 0.15);
            });
            Assert.Equal("00:00:01.500", Ui.Run(() => boc.Controls["pnlSections"].Controls[0].Controls["txtEnd"].Text));
            Assert.Equal(1500, SectionDataMgr.GetSectionDataOfFile(logo).Single().EndTime);

            int dialogs = Ui.Dialogs.Count;
            // Posted because the conversion ends in a dialog, and the test waits for that Finished
            // dialog.
            Ui.Post(() => Ui.Call(form, "btnConvert_Click", null, EventArgs.Empty));
            Ui.WaitFor(() => Ui.Dialogs.Skip(dialogs).Contains(LangEx.Get("Finished")));
            // Only the logo video is marked done; the video without boxes is left unconverted.
            Assert.Equal(new[] { "√", null }, Ui.Run(() => list.videoList.Select(v => v.Value.Progress).ToArray()));
            var output = Ui.Run(() => Ui.Field<string>(view, "lastFinishedFile"));
            // The output's duration must lie between 2900 and 3100 ms.
            Assert.InRange(VideoInfo.GetFileDuration(output), 2900, 3100);
            // At 0.5 s, inside the section, the square's centre must no longer be white.
            var cleaned = Pixel(output, "0.5", 64, 64);
            Assert.True(cleaned.R < 100 && cleaned.B > 120, "logo still there: " + cleaned);
            // At 2.5 s, after the 1.5 s section end, the square must still be white.
            var after = Pixel(output, "2.5", 64, 64);
            Assert.True(after.R > 240 && after.B > 240, "logo gone outside its section: " + after);
            Assert.False(File.Exists(Path.ChangeExtension(plain, null) + "_removed.mp4"));
            // The list is cleared and the image view restored, so the window is left as the other
            // tests expect it.
            Ui.Run(() => Ui.Call(view, "btnClear_Click", null, EventArgs.Empty));
            Ui.Run(() => Ui.Call(form, "btnImageView_Selected"));
        }
    }
}
