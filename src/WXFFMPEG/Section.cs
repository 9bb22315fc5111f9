using System.Drawing;

namespace Zenvitor.WatermarkRemover.WXFFMPEG
{
    /// <summary>
    /// A time range of a video with its own watermark boxes.
    /// </summary>
    public class Section
    {
        /// <summary>
        /// Names the section within its video; kept when other sections are deleted.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public long StartTime { get; set; }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public long EndTime { get; set; }

        /// <summary>
        /// The boxes as fractions (0..1) of the frame.
        /// </summary>
        public RectangleF[] Rects { get; set; } = new RectangleF[0];
    }
}
