using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.WatermarkRemover.Controls;
using Zenvitor.WatermarkRemover.Drawing;
using Zenvitor.WatermarkRemover.Images;

namespace Zenvitor.WatermarkRemover.Tests
{
    public class ImageViewTests
    {
        /// <summary>
        /// Presses, moves and releases the mouse on the overlay at fractions of its size.
        /// </summary>
        private static void Mouse(Control c, string what, float fx, float fy, int clicks = 1)
        {
            Ui.Call(c, "OnMouse" + what, new MouseEventArgs(MouseButtons.Left, clicks, (int)(fx * c.Width), (int)(fy * c.Height), 0));
        }

        private static void Drag(Control c, float x0, float y0, float x1, float y1)
        {
            Mouse(c, "Down", x0, y0);
            Mouse(c, "Move", (x0 + x1) / 2, (y0 + y1) / 2);
            Mouse(c, "Move", x1, y1);
            Mouse(c, "Up", x1, y1);
        }

        /// <summary>
        /// A box at the left, a triangle at the top right and a 13 px stroke along the bottom.
        /// </summary>
        private static SelectCtrlNew DrawAll()
        {
            var c = new SelectCtrlNew { Size = new Size(200, 100) };
            DrawingOperHelper.drawingMode = DrawingMode.Rect;
            Drag(c, 0.05f, 0.1f, 0.3f, 0.6f);
            DrawingOperHelper.drawingMode = DrawingMode.Polygon;
            foreach (var p in new[] { new PointF(0.5f, 0.1f), new PointF(0.9f, 0.1f), new PointF(0.9f, 0.5f) })
            {
                Mouse(c, "Down", p.X, p.Y);
                Mouse(c, "Up", p.X, p.Y);
            }
            Mouse(c, "Down", 0.9f, 0.5f, 2);
            DrawingOperHelper.drawingMode = DrawingMode.Brush;
            DrawingOperHelper.brushSize = BrushSize.Brush13;
            Drag(c, 0.1f, 0.85f, 0.9f, 0.85f);
            return c;
        }

        private static bool Marked(Bitmap mask, int x, int y)
        {
            return mask.GetPixel(x, y).B > 128;
        }

        [Fact]
        public void ExportMarksTheBoxPolygonAndStroke()
        {
            Ui.Run(() =>
            {
                var c = DrawAll();
                Assert.Equal(3, c.GetElementCounts());
                var mask = (Bitmap)c.Export(new Size(400, 200));
                Assert.True(Marked(mask, 70, 60));
                Assert.True(Marked(mask, 340, 40));
                Assert.True(Marked(mask, 200, 170));
                Assert.False(Marked(mask, 260, 80));
                Assert.False(Marked(mask, 200, 140));
                Assert.False(Marked(mask, 380, 190));
            });
        }

        [Fact]
        public void UndoTakesBackTheLastElementAndRedoPutsItAgain()
        {
            Ui.Run(() =>
            {
                var c = DrawAll();
                int changes = 0;
                c.CanRedoChanged += () => changes++;
                c.Undo();
                Assert.Equal(2, c.GetElementCounts());
                Assert.True(c.CanRedo);
                Assert.False(Marked((Bitmap)c.Export(new Size(400, 200)), 200, 170));
                c.Redo();
                Assert.Equal(3, c.GetElementCounts());
                Assert.False(c.CanRedo);
                Assert.Equal(2, changes);
                Assert.True(Marked((Bitmap)c.Export(new Size(400, 200)), 200, 170));
            });
        }

        /// <summary>
        /// A smooth gradient: red follows x, green follows y.
        /// </summary>
        private static Bitmap Gradient(int w, int h)
        {
            var b = new Bitmap(w, h);
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    b.SetPixel(x, y, Color.FromArgb(40 + x, 30 + y, 120));
                }
            }
            return b;
        }

        [Fact]
        public void OutputPathFollowsTheFolderSettingAndSkipsExistingNames()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var src = Path.Combine(dir, "logo.jpg");
            try
            {
                AppConfig.OutputInSameDir = true;
                Assert.Equal(Path.Combine(dir, "logo_removed.jpg"), FileNameHelper.GetOutputFilePath(src, ""));
                File.WriteAllText(Path.Combine(dir, "logo_removed.jpg"), "");
                var next = FileNameHelper.GetOutputFilePath(src, "");
                Assert.False(File.Exists(next));
                Assert.Equal(dir, Path.GetDirectoryName(next));
                AppConfig.OutputInSameDir = false;
                AppConfig.OutputDir = Path.Combine(dir, "out");
                Assert.Equal(Path.Combine(dir, "out", "logo_removed.mp4"), FileNameHelper.GetOutputFilePath(src, "mp4"));
            }
            finally
            {
                AppConfig.OutputInSameDir = true;
            }
        }

        /// <summary>
        /// A gradient photo with a red logo, written to a new folder and opened in the main window's
        /// image view with the logo boxed.
        /// </summary>
        private static ImageView OpenBoxedPhoto(MainForm form)
        {
            var file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, "photo.png");
            var image = Gradient(200, 100);
            using (var g = Graphics.FromImage(image))
            {
                g.FillRectangle(Brushes.Red, 140, 20, 30, 20);
            }
            image.Save(file);
            AppConfig.OutputInSameDir = true;

            var view = Ui.Find<ImageView>(form, "imageView");
            Ui.Run(() => Ui.Call(form, "btnImageView_Selected"));
            Ui.Call(view, "ReadImageFiles", (object)new[] { file, file + ".txt" });
            Ui.WaitFor(() => view.GetSelectedFile() == file);
            Ui.Run(() =>
            {
                DrawingOperHelper.drawingMode = DrawingMode.Rect;
                Drag(Ui.Field<Control>(Ui.Field<Dictionary<string, ImageShowCtrl>>(view, "imageCtrls")[file], "selectCtrl"), 0.66f, 0.15f, 0.9f, 0.45f);
            });
            return view;
        }

        [Fact]
        public void ConvertRemovesTheBoxedLogoAndSavesNextToTheImage()
        {
            var view = OpenBoxedPhoto(Ui.ShowMainForm());
            var file = Ui.Run(() => view.GetSelectedFile());
            Ui.Run(() => view.Convert());
            var grid = Ui.Find<DataGridView>(view, "dgvList");
            Ui.WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Any(r => r.Tag as string == file && LangEx.Get("Successful").Equals(r.Cells[1].Value)));

            var result = new Bitmap(Path.Combine(Path.GetDirectoryName(file), "photo_removed.png"));
            var logo = result.GetPixel(155, 30);
            Assert.InRange(logo.R - 195, -6, 6);
            Assert.InRange(logo.G - 60, -6, 6);
            Assert.Equal(new Bitmap(file).GetPixel(40, 70), result.GetPixel(40, 70));
        }

        /// <summary>
        /// Preview with no picture yet makes none; preview turned off during a conversion keeps
        /// adding and clearing locked.
        /// </summary>
        [Fact]
        public void PreviewNeedsAPictureAndKeepsAConversionsLock()
        {
            Ui.Run(() => Assert.Null(new ImageShowCtrl { IsPreview = true }.PreviewImage));
            var view = OpenBoxedPhoto(Ui.ShowMainForm());
            var preview = Ui.Find<CheckButton>(view, "chkBtnPreview");
            var buttons = new[] { Ui.Find<Control>(view, "btnAdd"), Ui.Find<Control>(view, "btnClear") };
            try
            {
                Ui.Run(() =>
                {
                    view.IsConverting = true;
                    preview.IsChecked = true;
                    preview.IsChecked = false;
                });
                Assert.False(Ui.Run(() => buttons.Any(b => b.Enabled)));
            }
            finally
            {
                Ui.Run(() =>
                {
                    view.IsConverting = false;
                    Ui.Call(view, "btnClear_Click", null, EventArgs.Empty);
                });
            }
        }

        /// <summary>
        /// After three saved images the main window's Convert only shows the trial reminder.
        /// </summary>
        [Fact]
        public void ConvertPastTheTrialShowsTheReminderAndSavesNothing()
        {
            var trial = typeof(App).Assembly.GetType("Zenvitor.WatermarkRemover.TrialHelper");
            var stored = Utils.GetRegistry(App.CommonName, "ImageRemoveWatermark", "");
            var form = Ui.ShowMainForm();
            var view = OpenBoxedPhoto(form);
            var file = Ui.Run(() => view.GetSelectedFile());
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    trial.GetMethod("SaveImageRemoveWatermarkCount").Invoke(null, null);
                }
                int dialogs = Ui.Dialogs.Count;
                Ui.Post(() => Ui.Call(form, "btnConvert_Click", null, EventArgs.Empty));
                Ui.WaitFor(() => Ui.Dialogs.Skip(dialogs).Contains("Trial"));
                // A conversion would have saved the photo by now.
                Thread.Sleep(1000);
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(file), "photo_removed.png")));
            }
            finally
            {
                // TrialHelper reads the count once: the stored value is put back and read again.
                Utils.WriteRegistry(App.CommonName, "ImageRemoveWatermark", stored);
                trial.TypeInitializer.Invoke(null, null);
                Ui.Run(() => Ui.Call(view, "btnClear_Click", null, EventArgs.Empty));
            }
        }
    }
}
