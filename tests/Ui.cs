using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenvitor.WatermarkRemover.Tests
{
    /// <summary>
    /// Runs the tests' windows on one UI thread with its own message loop, and answers every modal
    /// dialog that opens there with DialogAnswer, noting its title in Dialogs.
    /// </summary>
    public static class Ui
    {
        private static Control host;

        public static DialogResult DialogAnswer = DialogResult.OK;
        public static readonly List<string> Dialogs = new List<string>();

        /// <summary>
        /// The dialogs that came while the main window first opened.
        /// </summary>
        public static List<string> StartDialogs;

        /// <summary>
        /// Started by the first call, outside the type's initializer, which the UI thread would
        /// otherwise wait for.
        /// </summary>
        private static Control Host
        {
            get
            {
                lock (Dialogs)
                {
                    if (host == null)
                    {
                        Start();
                    }
                }
                return host;
            }
        }

        private static void Start()
        {
            Control created = null;
            Exception failed = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                try
                {
                    created = new Control();
                }
                catch (Exception e)
                {
                    // Such as no display: the tests fail instead of waiting for ready.
                    failed = e;
                    ready.Set();
                    return;
                }
                created.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        Dialogs.Add(form.Text);
                        form.DialogResult = DialogAnswer;
                    }
                };
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            if (failed != null)
            {
                throw new InvalidOperationException("The UI thread did not start.", failed);
            }
            host = created;
        }

        public static void Run(Action action)
        {
            Host.Invoke(action);
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)Host.Invoke(func);
        }

        /// <summary>
        /// Starts the action on the UI thread without waiting for it, for actions that open a dialog.
        /// </summary>
        public static void Post(Action action)
        {
            Host.BeginInvoke(action);
        }

        /// <summary>
        /// Polls the condition on the UI thread until it holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!Run(condition))
            {
                Assert.True(DateTime.Now < end, "Timed out waiting.");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The main window, shown as Program shows it, with its start-up reminder answered.
        /// </summary>
        public static MainForm ShowMainForm()
        {
            var form = Run(() => MainForm.Instance);
            int dialogs = Dialogs.Count;
            Run(() => form.Show());
            WaitFor(() => form.Visible && Application.OpenForms.Cast<Form>().All(f => !f.Modal));
            if (StartDialogs == null)
            {
                StartDialogs = Dialogs.Skip(dialogs).ToList();
            }
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return Run(() => (T)parent.Controls.Find(name, true)[0]);
        }

        /// <summary>
        /// Calls a private method of the target, such as an event handler.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// Runs ffmpeg with the arguments and waits for it to end.
        /// </summary>
        public static void Ffmpeg(string args)
        {
            using (var ffmpeg = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ffmpeg", "-v error -y " + args) { UseShellExecute = false }))
            {
                ffmpeg.WaitForExit();
            }
        }

        /// <summary>
        /// A video of the given seconds, made by ffmpeg from a lavfi source through a filter.
        /// </summary>
        public static string MakeVideo(int seconds, string source = "testsrc=size=320x240:rate=25", string filter = "null")
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
            Ffmpeg("-f lavfi -i " + source + " -t " + seconds + " -vf \"" + filter + "\" -pix_fmt yuv420p " + file);
            return file;
        }

        /// <summary>
        /// A private field of the owner, such as a menu item or a child control.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
