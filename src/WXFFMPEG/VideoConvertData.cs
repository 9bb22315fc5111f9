namespace Zenvitor.WatermarkRemover.WXFFMPEG
{
    /// <summary>
    /// One video to convert, with its sections.
    /// </summary>
    public class VideoConvertData
    {
        public string File { get; set; }
        public Section[] Sections { get; set; }
        public int VideoWidth { get; set; }
        public int VideoHeight { get; set; }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public long Duration { get; set; }
    }
}
