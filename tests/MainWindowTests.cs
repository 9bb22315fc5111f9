using System.Windows.Forms;
using Xunit;

namespace Zenvitor.WatermarkRemover.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensOnTheImageView()
        {
            var form = Ui.ShowMainForm();
            Assert.Equal(App.Name, Ui.Run(() => form.Text));
            Assert.True(Ui.Run(() => Ui.Find<ImageView>(form, "imageView").Visible));
            Assert.False(Ui.Run(() => Ui.Find<VideoView>(form, "videoView").Visible));
        }
    }
}
