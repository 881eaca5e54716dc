using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CameraConnect.Tests
{
    /// <summary>
    /// Runs test bodies on a Windows Forms thread, closes the modal windows that the program opens, and
    /// reads the messages that Utils showed from the log.
    /// </summary>
    static class Ui
    {
        private static readonly MemoryAppender messages = new MemoryAppender();
        /// <summary>Called for each modal window seen; returns true when it handled the window.</summary>
        public static Func<Form, bool> OnModal;

        static Ui()
        {
            log4net.Config.BasicConfigurator.Configure(messages);
        }

        /// <summary>
        /// Runs the body on a new STA thread with fresh folders: the image folder (set in the settings)
        /// and the camera folder (set for the WIA stand-in, not yet created).
        /// </summary>
        public static void Run(Action<string, string> body)
        {
            string root = Path.Combine(Path.GetTempPath(), "cc-test-" + Guid.NewGuid().ToString("N"));
            string images = Path.Combine(root, "images");
            string camera = Path.Combine(root, "camera");
            Directory.CreateDirectory(images);
            Environment.SetEnvironmentVariable("WIA_CAMERA_FOLDER", camera);
            Properties.Settings.Default.Reset();
            Properties.Settings.Default.UserImagePath = images;
            Properties.Settings.Default.LAaccepted = true;
            messages.Clear();
            OnModal = null;
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                // Mono's WindowsFormsSynchronizationContext posts to the first UI thread, which ends with its test.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new ThreadContext());
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += (s, e) => CloseModals();
                closer.Start();
                try
                {
                    body(images, camera);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                closer.Stop();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    f.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(120000), "test body timed out");
            try { Directory.Delete(root, true); } catch (IOException) { }
            if (failure != null)
                throw new Exception("UI thread failed", failure);
        }

        /// <summary>Posts to the thread that created it, as Windows Forms does on Windows.</summary>
        private sealed class ThreadContext : SynchronizationContext
        {
            private readonly Control control = new Control();

            public ThreadContext() { control.Handle.ToString(); }
            public override void Post(SendOrPostCallback d, object state) { control.BeginInvoke(d, state); }
            public override void Send(SendOrPostCallback d, object state) { control.Invoke(d, state); }
            public override SynchronizationContext CreateCopy() { return this; }
        }

        private static void CloseModals()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.Visible)
                    continue;
                if (OnModal != null && OnModal(f))
                    continue;
                if (f.GetType().Name.Contains("MessageBox"))
                    f.Close();
            }
        }

        /// <summary>Pumps messages until the condition holds or the time is up; returns the condition.</summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        /// <summary>Texts of the message boxes that Utils showed.</summary>
        public static List<string> Messages()
        {
            return messages.GetEvents().Where(e => e.LoggerName == typeof(Utils).FullName && e.RenderedMessage.Contains("MessageBox: "))
                .Select(e => e.RenderedMessage.Substring(e.RenderedMessage.IndexOf("MessageBox: ") + 12)).ToList();
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>A new main window, shown as the program shows it.</summary>
        public static MainWindow Start()
        {
            MainWindow main = new MainWindow();
            main.Show();
            Pump(300);
            return main;
        }
    }
}
