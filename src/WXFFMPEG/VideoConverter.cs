using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Zenvitor.WatermarkRemover.WXFFMPEG
{
    /// <summary>
    /// One conversion by the ffmpeg program: the boxes of each section are removed with ffmpeg's
    /// delogo filter within that section's time range, and the result is written as an H.264 mp4.
    /// </summary>
    public class VideoConverter : IDisposable
    {
        public enum ConvertState
        {
            None,
            Coverting,
            Completed,
            Stopped,
            Errored
        }

        private Process process;
        private volatile bool stopping;
        private readonly Queue<string> errorLines = new Queue<string>();

        public string SrcFile { get; set; }
        public string DstFile { get; set; }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public long StartTime { get; set; }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public long EndTime { get; set; }

        public int VideoWidth { get; set; }
        public int VideoHeight { get; set; }
        public Section[] Sections { get; set; }
        public ConvertState State { get; private set; }

        /// <summary>
        /// ffmpeg's last error lines.
        /// </summary>
        public string LastError { get; private set; } = "";

        /// <summary>
        /// Milliseconds done and in all; raised on ffmpeg's thread.
        /// </summary>
        public event Action<VideoConverter, long, long> ConvertTick = delegate { };
        public event Action<VideoConverter> ConvertStateChanged = delegate { };

        /// <summary>
        /// Starts ffmpeg and returns at once, in the Coverting state.
        /// </summary>
        public void StartConvert()
        {
            var args = string.Format(CultureInfo.InvariantCulture,
                "-y -v error -nostats -progress pipe:1 -i {0} -ss {1:0.###} -to {2:0.###} -vf \"{3},scale=trunc(iw/2)*2:trunc(ih/2)*2\" -c:v libx264 -preset veryfast -pix_fmt yuv420p -c:a aac {4}",
                VideoInfo.Quote(SrcFile), StartTime / 1000.0, EndTime / 1000.0, BuildDelogoFilter(Sections, VideoWidth, VideoHeight), VideoInfo.Quote(DstFile));
            stopping = false;
            SetState(ConvertState.Coverting);
            try
            {
                process = VideoInfo.Start("ffmpeg", args);
            }
            catch (Exception e)
            {
                LastError = e.Message;
                SetState(ConvertState.Errored);
                return;
            }
            process.ErrorDataReceived += (s, e) =>
            {
                if (e.Data != null)
                {
                    lock (errorLines)
                    {
                        errorLines.Enqueue(e.Data);
                        if (errorLines.Count > 5)
                        {
                            errorLines.Dequeue();
                        }
                    }
                }
            };
            process.BeginErrorReadLine();
            new Thread(ReadProgress) { IsBackground = true }.Start(process);
        }

        /// <summary>
        /// Ends ffmpeg; the state becomes Stopped once it has exited.
        /// </summary>
        public void StopConvert()
        {
            if (State != ConvertState.Coverting)
            {
                return;
            }
            stopping = true;
            try
            {
                process?.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void Dispose()
        {
            StopConvert();
        }

        /// <summary>
        /// One delogo filter per box, enabled within its section's time range; each box is kept inside
        /// the frame with one pixel to spare, as the filter requires. "null" when there is no box.
        /// </summary>
        public static string BuildDelogoFilter(IEnumerable<Section> sections, int width, int height)
        {
            var filters = new List<string>();
            foreach (var section in sections ?? Enumerable.Empty<Section>())
            {
                foreach (var r in section.Rects)
                {
                    int x = Math.Max(1, Math.Min(width - 2, (int)(r.Left * width)));
                    int y = Math.Max(1, Math.Min(height - 2, (int)(r.Top * height)));
                    int w = Math.Max(1, Math.Min(width - 1 - x, (int)(r.Width * width)));
                    int h = Math.Max(1, Math.Min(height - 1 - y, (int)(r.Height * height)));
                    filters.Add(string.Format(CultureInfo.InvariantCulture, "delogo=x={0}:y={1}:w={2}:h={3}:enable='between(t,{4:0.###},{5:0.###})'",
                        x, y, w, h, section.StartTime / 1000.0, section.EndTime / 1000.0));
                }
            }
            return filters.Count > 0 ? string.Join(",", filters) : "null";
        }

        private void ReadProgress(object state)
        {
            var ffmpeg = (Process)state;
            string line;
            while ((line = ffmpeg.StandardOutput.ReadLine()) != null)
            {
                long us;
                if (line.StartsWith("out_time_us=") && long.TryParse(line.Substring(12), out us))
                {
                    ConvertTick(this, Math.Max(0, us / 1000), EndTime - StartTime);
                }
            }
            ffmpeg.WaitForExit();
            lock (errorLines)
            {
                LastError = string.Join(Environment.NewLine, errorLines);
            }
            if (stopping || ffmpeg.ExitCode != 0)
            {
                File.Delete(DstFile);
            }
            SetState(stopping ? ConvertState.Stopped : ffmpeg.ExitCode == 0 ? ConvertState.Completed : ConvertState.Errored);
            ffmpeg.StandardOutput.Dispose();
            ffmpeg.Dispose();
        }

        private void SetState(ConvertState state)
        {
            State = state;
            ConvertStateChanged(this);
        }
    }
}
