using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace Zenvitor.WatermarkRemover.WXFFMPEG
{
    /// <summary>
    /// Reads a video's size, duration and frames through the ffprobe and ffmpeg programs.
    /// </summary>
    public class VideoInfo : IDisposable
    {
        private readonly string file;

        public VideoInfo(string file)
        {
            this.file = file;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public long Duration { get; private set; }

        /// <summary>
        /// Reads the duration and the first video stream's size; false when the file has no video.
        /// </summary>
        public bool Initialize()
        {
            var output = Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=width,height:format=duration -of default=noprint_wrappers=1 " + Quote(file));
            foreach (var line in output.Split('\n'))
            {
                var parts = line.Trim().Split('=');
                if (parts.Length != 2)
                {
                    continue;
                }
                double value;
                double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                switch (parts[0])
                {
                    case "width": Width = (int)value; break;
                    case "height": Height = (int)value; break;
                    case "duration": Duration = (long)(value * 1000); break;
                }
            }
            return Width > 0 && Height > 0;
        }

        /// <summary>
        /// Writes the first frame to a temporary PNG file and returns its path; null when the file is
        /// not a video. The file outlives this object: the caller deletes it.
        /// </summary>
        public string GetFirstImage()
        {
            var image = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            Run("ffmpeg", "-v error -y -i " + Quote(file) + " -frames:v 1 " + Quote(image));
            return File.Exists(image) ? image : null;
        }

        /// <summary>
        /// The duration in milliseconds, 0 when it cannot be read.
        /// </summary>
        public static long GetFileDuration(string file)
        {
            using (var info = new VideoInfo(file))
            {
                info.Initialize();
                return info.Duration;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Starts ffmpeg decoding the file from ms on, with the file's own timestamps (filters that
        /// test t see the file's time), through filter and scaled to width x height, as raw BGRA
        /// frames on its output; frames 0 decodes to the end.
        /// </summary>
        internal static Process StartFrames(string file, long ms, string filter, int width, int height, int frames)
        {
            var process = Start("ffmpeg", string.Format(CultureInfo.InvariantCulture,
                "-v error -nostdin -ss {0:0.###} -copyts -i {1} -an {2}-vf \"{3},scale={4}:{5}\" -pix_fmt bgra -f rawvideo -",
                ms / 1000.0, Quote(file), frames > 0 ? "-frames:v " + frames + " " : "", filter, width, height));
            process.StandardInput.Close();
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            return process;
        }

        /// <summary>
        /// Reads the next raw BGRA frame of width x height from output; null at its end.
        /// </summary>
        internal static Bitmap ReadFrame(Stream output, int width, int height)
        {
            var data = new byte[width * height * 4];
            for (int read = 0, n; read < data.Length; read += n)
            {
                n = output.Read(data, read, data.Length - read);
                if (n <= 0)
                {
                    return null;
                }
            }
            var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            var bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            Marshal.Copy(data, 0, bits.Scan0, data.Length);
            bitmap.UnlockBits(bits);
            return bitmap;
        }

        /// <summary>
        /// Starts a program with its input and output redirected.
        /// </summary>
        internal static Process Start(string program, string args)
        {
            return Process.Start(new ProcessStartInfo(program, args)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
        }

        internal static string Quote(string file)
        {
            return "\"" + file.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Runs the program to its end and returns what it printed. The end of its output is its
        /// end: under Mono, WaitForExit also waits for every pending finalizer to run, which the UI
        /// thread that calls this must not.
        /// </summary>
        private static string Run(string program, string args)
        {
            using (var process = Start(program, args))
            using (var reader = process.StandardOutput)
            {
                process.StandardInput.Close();
                process.ErrorDataReceived += (s, e) => { };
                process.BeginErrorReadLine();
                return reader.ReadToEnd();
            }
        }
    }
}
