/*
 * Drives the main window through its public controls and private handlers, checking the start
 * state, view switching, close confirmation, menu settings, language switching and the show-window
 * message. Each test reads and changes the form only inside Ui.Run calls. Dialog titles are read
 * back from Ui.Dialogs and Ui.StartDialogs. Tests that change a persisted AppConfig value, or a
 * dialog answer, put it back in a finally block so that later tests start from the defaults they
 * assert.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Zenvitor.WatermarkRemover.Controls;
using Zenvitor.WinAPI;

namespace Zenvitor.WatermarkRemover.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so this initializer runs once per test.
        /// </summary>
        private readonly MainForm form = Ui.ShowMainForm();

        [Fact]
        public void MainWindowOpensOnTheImageViewAfterTheTrialReminder()
        {
            Assert.Equal(App.Name, Ui.Run(() => form.Text));
            // The start dialogs must include the trial reminder, and the window must still open on
            // the image view after it.
            Assert.Contains("Trial", Ui.StartDialogs);
            Assert.True(Ui.Run(() => Ui.Find<ImageView>(form, "imageView").Visible));
            Assert.False(Ui.Run(() => Ui.Find<VideoView>(form, "videoView").Visible));
        }

        [Fact]
        public void ViewButtonsSwitchTheViews()
        {
            // Selecting the video button must hide the image view and unselect the image button,
            // so the two buttons behave as an exclusive pair.
            Ui.Run(() => Ui.Find<ViewButton>(form, "btnVideoView").IsSelected = true);
            Assert.True(Ui.Run(() => Ui.Find<VideoView>(form, "videoView").Visible && !Ui.Find<ImageView>(form, "imageView").Visible));
            Assert.False(Ui.Run(() => Ui.Find<ViewButton>(form, "btnImageView").IsSelected));
            Ui.Run(() => Ui.Find<ViewButton>(form, "btnImageView").IsSelected = true);
            Assert.True(Ui.Run(() => Ui.Find<ImageView>(form, "imageView").Visible && !Ui.Find<VideoView>(form, "videoView").Visible));
        }

        [Fact]
        public void ClosingAsksAndNoKeepsTheWindow()
        {
            // With the confirmation answered No, the close must be cancelled, so the form stays
            // visible.
            Ui.DialogAnswer = DialogResult.No;
            try
            {
                Ui.Run(() => form.Close());
                Assert.True(Ui.Run(() => form.Visible));
                // The newest entry in Ui.Dialogs is the one raised by this close.
                Assert.Equal("Confirm", Ui.Dialogs[Ui.Dialogs.Count - 1]);
            }
            finally
            {
                // Restored even when an assertion fails, so later closes and dialogs are not
                // refused.
                Ui.DialogAnswer = DialogResult.OK;
            }
        }

        [Fact]
        public void TheConcurrencyMarksFollowTheSetting()
        {
            try
            {
                // Choosing the two-conversion item must check it and uncheck the one-conversion
                // item.
                Ui.Run(() => Ui.Field<ToolStripMenuItem>(form, "tsmiConvertCount2").PerformClick());
                Assert.True(Ui.Run(() => Ui.Field<ToolStripMenuItem>(form, "tsmiConvertCount2").Checked
                    && !Ui.Field<ToolStripMenuItem>(form, "tsmiConvertCount1").Checked));
            }
            finally
            {
                // The click changes the saved setting, so it is reset to one concurrent conversion
                // whatever the outcome.
                AppConfig.ConvertConcurrent = 1;
            }
        }

        [Fact]
        public void OutputFolderButtonsActAsOneRadioPair()
        {
            // Checking either button must update AppConfig.OutputInSameDir and uncheck the other.
            var custom = Ui.Find<CheckButton>(form, "rbtnCustom");
            Ui.Run(() => custom.IsChecked = true);
            Assert.False(AppConfig.OutputInSameDir);
            Assert.False(Ui.Run(() => Ui.Find<CheckButton>(form, "rbtnSame").IsChecked));
            Ui.Run(() => Ui.Find<CheckButton>(form, "rbtnSame").IsChecked = true);
            Assert.True(AppConfig.OutputInSameDir);
            Assert.False(Ui.Run(() => custom.IsChecked));
        }

        [Fact]
        public void ChoosingALanguageSwitchesTheTextsAndIsKept()
        {
            var menu = Ui.Field<ToolStripMenuItem>(form, "tsmiMainLang");
            // Finds a language item by comparing its Tag with a culture name, and returns null
            // when no item matches.
            Func<string, ToolStripItem> item = lang => Ui.Run(() => { foreach (ToolStripItem i in menu.DropDownItems) if ((string)i.Tag == lang) return i; return null; });
            try
            {
                // The switch must reach the main menu and also the nested image view's Add button,
                // and the choice must be stored in AppConfig.Language.
                Ui.Run(() => item("zh-CN").PerformClick());
                Assert.Equal("zh-CN", AppConfig.Language);
                Assert.Equal("文件", Ui.Run(() => form.MainMenuStrip.Items[0].Text));
                Assert.Equal("添加图片", Ui.Run(() => Ui.Field<Button>(Ui.Field<ImageView>(form, "imageView"), "btnAdd").Text));
            }
            finally
            {
                // Switching back in finally keeps the English texts for later tests; the check
                // after the block confirms that the switch back worked.
                Ui.Run(() => item("en-US").PerformClick());
            }
            Assert.Equal("File", Ui.Run(() => form.MainMenuStrip.Items[0].Text));
        }

        [Fact]
        public void CopyDataShowMainWindowShowsTheHiddenWindow()
        {
            // Hidden first, so that only the message can make the window visible again.
            Ui.Run(() => form.Hide());
            // UTF-16 text with a terminating null: 17 characters, 2 bytes each, gives 34 bytes,
            // and that byte count goes into cbData.
            var text = Encoding.Unicode.GetBytes("SHOW_MAIN_WINDOW\0");
            var data = Marshal.AllocHGlobal(text.Length);
            // The struct and its text are placed in unmanaged memory, because the message's LParam
            // carries only a pointer to the struct.
            var cds = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Win32.CopyDataStruct)));
            try
            {
                Marshal.Copy(text, 0, data, text.Length);
                Marshal.StructureToPtr(new Win32.CopyDataStruct { dwData = IntPtr.Zero, cbData = text.Length, lpData = data }, cds, false);
                Ui.Run(() =>
                {
                    var m = Message.Create(form.Handle, Win32.WM_COPYDATA, IntPtr.Zero, cds);
                    // The message is passed straight to the form's WndProc rather than sent
                    // through Windows.
                    Ui.Call(form, "WndProc", m);
                });
                // The buffers are freed only after the window is back and no longer minimized, so
                // they stay valid while the message is handled.
                Ui.WaitFor(() => form.Visible && form.WindowState == FormWindowState.Normal);
            }
            finally
            {
                Marshal.FreeHGlobal(cds);
                Marshal.FreeHGlobal(data);
            }
        }
    }
}
