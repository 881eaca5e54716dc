/*
 * xUnit tests that run the main window's bracketing and interval series against the camera folder.
 * They check the shutter speed at each shot, the time between shots, stopping early, failures, and
 * whether the pictures also reach the images folder. Connect starts the main window connected.
 * Series then opens the series window from its menu, fills its number fields, presses Start and
 * closes the window once Start is enabled again. A watch callback runs first on each round, and by
 * returning true it takes that round over, which the stop and failure tests use to act at chosen
 * moments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CameraConnect.Tests
{
    public class AutoShootTests
    {
        [Fact]
        public void Bracketing_ThreeShotsOneStepApart_AtSpeedsAroundSelected_Transferred()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = Connect(camera);
                ComboBox speed = Ui.Find<ComboBox>(main, "comboBoxShutterSpeed");
                speed.SelectedItem = "333";
                List<string> speeds = new List<string>();
                // Records the camera's exposure time whenever a new file appears, and returns
                // false so that Series still starts and closes the window itself.
                Series(main, "bracketing", "Shots=3 Step=1", f =>
                {
                    if (Files(camera).Length > speeds.Count)
                        speeds.Add(Speed(main));
                    return false;
                });
                // The camera's exposure time list runs ..., 667, 333, 167, ..., so one step either
                // side of 333 gives 667, 333, 167; afterwards both the camera and the combo box
                // must be back at 333.
                Assert.Equal(new[] { "667", "333", "167" }, speeds);
                Assert.Equal("333", Speed(main));
                Assert.Equal("333", speed.Text);
                Assert.Equal(Files(camera), Files(images));
            });
        }

        [Fact]
        public void Interval_ThreeShotsASecondApart_Transferred_ThenSingleShotsAgain()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = Connect(camera);
                Series(main, "intervall", "Interval=1 Shots=3", null);
                // Names sort as IMG_0001 to IMG_0003, so the times come in shot order and each gap
                // is measured between neighbouring shots.
                DateTime[] times = Files(camera).Select(n => File.GetLastWriteTime(Path.Combine(camera, n))).ToArray();
                Assert.Equal(3, times.Length);
                for (int i = 1; i < 3; i++)
                    Assert.InRange((times[i] - times[i - 1]).TotalSeconds, 0.7, 1.8);
                Assert.Equal(Files(camera), Files(images));

                Ui.Find<Button>(main, "button_Shutter").PerformClick();
                Assert.True(Ui.PumpUntil(() => Files(images).Length == 4), "later shot transferred at once");
            });
        }

        [Fact]
        public void Stop_EndsBracketingEarly_SpeedSetBack_AutoTransferOffKeepsThemOnCamera()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = Connect(camera);
                Ui.Find<ComboBox>(main, "comboBoxShutterSpeed").SelectedItem = "333";
                Ui.Find<CheckBox>(main, "CheckBox_AutoTransfer").Checked = false;
                DateTime? stopped = null;
                Series(main, "bracketing", "Shots=3", f =>
                {
                    if (stopped == null && Files(camera).Length == 1)
                    {
                        stopped = DateTime.Now;
                        Ui.Find<Button>(f, "button_Stop").PerformClick();
                    }
                    // For two seconds after Stop, returning true keeps Series from closing the
                    // window, so a shot taken after Stop would still reach the camera folder
                    // before the count is checked.
                    return stopped != null && DateTime.Now < stopped.Value.AddSeconds(2);
                });
                Assert.Single(Files(camera));
                Assert.Equal("333", Speed(main));
                Assert.Empty(Files(images));
            });
        }

        [Fact]
        public void Interval_ShotFailingOrCameraUnplugged_SaysSoAndTakesNothing()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = Connect(camera);
                // Directory.GetFiles skips directories, so the camera still numbers its shot
                // IMG_0001.JPG, and saving the JPEG onto this directory's path fails.
                Directory.CreateDirectory(Path.Combine(camera, "IMG_0001.JPG"));   // the camera can't save its next picture
                int phase = 0;
                string afterFailure = null;
                Label progress = null;
                // Phase 0 waits for the progress line ending in " taken." after the failed shot,
                // keeps that line and unplugs the camera by deleting its folder. Phase 1 holds the
                // window open until the main window shows Disconnected. Phase 2 presses Start once
                // more, which must give the no-camera message and leave the progress unchanged.
                // After that, Series closes the window.
                Series(main, "intervall", "Interval=1 Shots=3", f =>
                {
                    progress = Ui.Find<Label>(f, "label_Progress");
                    if (phase == 0 && progress.Text.EndsWith(" taken."))
                    {
                        afterFailure = progress.Text;
                        Directory.Delete(camera, true);
                        phase = 1;
                    }
                    else if (phase == 1 && Ui.Find<Label>(main, "label_Status").Text == "Status: Disconnected")
                    {
                        phase = 2;
                        Ui.Find<Button>(f, "button_Start").PerformClick();
                        return true;
                    }
                    return phase == 1;
                });
                Assert.Equal("0 of 3 pictures taken.", afterFailure);
                // Messages starting with THIS IS A DEMO VERSION are left out; exactly these two
                // must remain, in this order.
                Assert.Equal(new[] { "Picture could not be taken!", "No camera connected. Click camera 'Select' in main window" },
                    Ui.Messages().Where(m => !m.StartsWith("THIS IS A DEMO VERSION")));
                Assert.Equal(afterFailure, progress.Text);
                Assert.Empty(Files(images));
            });
        }

        private static MainWindow Connect(string camera)
        {
            MainWindow main = ConnectionTests.StartConnected(camera);
            Assert.Equal("Status: Connected", Ui.Find<Label>(main, "label_Status").Text);
            return main;
        }

        // Opens the window, sets its fields ("Shots=3"), starts, closes when done; watch may act instead (true).
        // Acts outside the closer's timer tick, so that message boxes get closed.
        private static void Series(MainWindow main, string menu, string fields, Func<Form, bool> watch)
        {
            // started marks that the fields are filled and Start is pressed; busy keeps a second
            // round from being queued while one posted with BeginInvoke is still pending.
            bool started = false, busy = false;
            Ui.OnModal = f =>
            {
                if (!(f is BracketingWindow || f is IntervalWindow))
                    return false;
                if (!busy)
                {
                    busy = true;
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        Button start = Ui.Find<Button>(f, "button_Start");
                        if (watch?.Invoke(f) == true)
                        { }
                        else if (!started)
                        {
                            // "Interval=1 Shots=3" sets numericUpDown_Interval to 1 and
                            // numericUpDown_Shots to 3.
                            foreach (string[] field in fields.Split(' ').Select(x => x.Split('=')))
                                Ui.Find<NumericUpDown>(f, "numericUpDown_" + field[0]).Value = int.Parse(field[1]);
                            started = true;
                            start.PerformClick();
                        }
                        else if (start.Enabled)
                            f.Close();
                        busy = false;
                    }));
                }
                return true;
            };
            Ui.Field<ToolStripMenuItem>(main, menu + "ToolStripMenuItem").PerformClick();
        }

        private static string[] Files(string folder) => Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        private static string Speed(MainWindow main) => main.CamController.GetPropertyValue(main.Dev, "Exposure Time");
    }
}
