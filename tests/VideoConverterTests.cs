/*
 * Tests VideoConverter in two ways. First, the delogo filter text it builds from the timed
 * sections, checked against exact pixel and time values. Second, the state a conversion ends in
 * when it is stopped or when its input is not a video. Converter builds a 320x240 job with one
 * section that spans the whole run, and both run tests wait for the state to leave Coverting
 * before they assert.
 */
using System.Drawing;
using System.IO;
using Xunit;
using Zenvitor.WatermarkRemover.WXFFMPEG;

namespace Zenvitor.WatermarkRemover.Tests
{
    public class VideoConverterTests
    {
        /// <summary>
        /// The output path is the source path with its extension changed to ".out.mp4". The single
        /// section's box is given as fractions of the frame.
        /// </summary>
        private static VideoConverter Converter(string src, long endTime)
        {
            return new VideoConverter
            {
                SrcFile = src,
                DstFile = Path.ChangeExtension(src, ".out.mp4"),
                EndTime = endTime,
                VideoWidth = 320,
                VideoHeight = 240,
                Sections = new[] { new Section { EndTime = endTime, Rects = new[] { new RectangleF(0.1F, 0.1F, 0.2F, 0.2F) } } }
            };
        }

        [Fact]
        public void DelogoFilterCoversEachBoxInItsSectionAndStaysInsideTheFrame()
        {
            var filter = VideoConverter.BuildDelogoFilter(new[]
            {
                new Section { StartTime = 0, EndTime = 1500, Rects = new[] { new RectangleF(0.5F, 0.25F, 0.25F, 0.5F) } },
                new Section { StartTime = 1500, EndTime = 3000, Rects = new[] { new RectangleF(0F, 0.9F, 1F, 0.2F) } }
            }, 320, 240);
            // Fractions times frame size give pixels, and milliseconds become seconds:
            // 0.5*320=160, 0.25*240=60, 1500 ms gives 1.5. A full-width box is expected as x=1,
            // w=318, and the second box starts at y=216, so its height is cut to 23 instead of 48
            // to stay inside the frame.
            Assert.Equal("delogo=x=160:y=60:w=80:h=120:enable='between(t,0,1.5)',"
                + "delogo=x=1:y=216:w=318:h=23:enable='between(t,1.5,3)'", filter);
            // A section with no boxes yields ffmpeg's pass-through filter "null".
            Assert.Equal("null", VideoConverter.BuildDelogoFilter(new[] { new Section() }, 320, 240));
        }

        [Fact]
        public void StopEndsTheConversionAsStoppedWithoutItsOutput()
        {
            var converter = Converter(Ui.MakeVideo(20), 20000);
            // The name is held by an empty file, as VideoView does.
            File.Create(converter.DstFile).Dispose();
            // Stop is called straight after start, so the run is stopped while it is still
            // converting.
            converter.StartConvert();
            converter.StopConvert();
            Ui.WaitFor(() => converter.State != VideoConverter.ConvertState.Coverting);
            Assert.Equal(VideoConverter.ConvertState.Stopped, converter.State);
            // Stopping must also remove the file held at the output name.
            Assert.False(File.Exists(converter.DstFile));
        }

        [Fact]
        public void AFileThatIsNotAVideoEndsAsErroredWithFfmpegsError()
        {
            var src = Path.GetTempFileName();
            File.WriteAllText(src, "not a video");
            var converter = Converter(src, 1000);
            converter.StartConvert();
            Ui.WaitFor(() => converter.State != VideoConverter.ConvertState.Coverting);
            Assert.Equal(VideoConverter.ConvertState.Errored, converter.State);
            // A source that is not a video must end in Errored and leave a non-empty LastError.
            Assert.NotEmpty(converter.LastError);
        }
    }
}
