/*
 * Checks the license flow: the agreement shown at a first start, and the license, purchase and
 * about windows opened from the options menu. Modal windows are answered through Ui.OnModal, which
 * Ui's closer timer calls for every visible modal form. Each handler marks a form through its Tag
 * so it answers it only once. It queues the button click with BeginInvoke so the click runs inside
 * that window's own modal loop.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CameraConnect.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void FirstStart_ShowsAgreement_DecliningEndsProgram_AcceptingIsSaved()
        {
            Ui.Run((images, camera) =>
            {
                // Declining closes or hides the main window before Ui.Start returns.
                MainWindow declined = FirstStart("button_Decline");
                Assert.True(declined.IsDisposed || !declined.Visible, "declined: program ends");

                MainWindow main = FirstStart("button_Accept");
                Assert.True(main.Visible);
                Assert.Equal("cameraCONNECT - DEMO VERSION", main.Text);
                // Reload rereads the stored settings, so LAaccepted being true shows that
                // accepting saved it and did not only set it in memory.
                Properties.Settings.Default.Reload();
                Assert.True(Properties.Settings.Default.LAaccepted);
            });
        }

        [Fact]
        public void OptionsMenu_LicenseInfoSavesLicenseButStaysDemo_BuyAndAboutOpenAndClose()
        {
            // The license file is deleted in finally, whether the test passes or not, so a saved
            // license cannot reach other tests.
            string file = LicenseWindow.GetFullLicenseFilename();
            try
            {
                Ui.Run((images, camera) =>
                {
                    MainWindow main = Ui.Start();
                    List<string> seen = new List<string>();
                    Ui.OnModal = f =>
                    {
                        // Each of the three window types is answered once. Any other modal form,
                        // such as a message box, falls through to Ui's default closing.
                        if (f.Tag != null || !(f is LicenseWindow || f is BuyLicenseWindow || f is AboutDialog))
                            return false;
                        f.Tag = f.Text;
                        string button = "button_OK";
                        if (f is LicenseWindow)
                        {
                            seen.Add(Ui.Find<Label>(f, "label_Status").Text);
                            Ui.Find<TextBox>(f, "textBox_License").Text = "LICENSE-1";
                            button = "button_Save";
                        }
                        else
                            seen.Add(f.Text + (f is AboutDialog ? ": " + Ui.Find<Label>(f, "label_License").Text : ""));
                        // The click is queued so it runs after this handler returns. The menu
                        // item's PerformClick in the loop below returns only once the dialog has
                        // closed.
                        f.BeginInvoke((MethodInvoker)Ui.Find<Button>(f, button).PerformClick);
                        return true;
                    };
                    foreach (string item in new[] { "enterLicense", "purchase", "about" })
                    {
                        Ui.Field<ToolStripMenuItem>(main, item + "ToolStripMenuItem").PerformClick();
                        // The file holds LICENSE-1 from the first dialog on, and the purchase and
                        // about dialogs leave it unchanged. The title stays the demo title even
                        // with a license saved.
                        Assert.Equal("LICENSE-1", File.Exists(file) ? File.ReadAllText(file) : null);
                        Assert.Equal("cameraCONNECT - DEMO VERSION", main.Text);
                    }
                    Assert.Equal(new[] { "License status: DEMO VERSION (no valid license, status 1).",
                        "How to Buy a License", "About cameraCONNECT: License: DEMO VERSION" }, seen);
                });
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static MainWindow FirstStart(string answer)
        {
            // Saving false makes the next start show the agreement, as on a first start.
            Properties.Settings.Default.LAaccepted = false;
            Properties.Settings.Default.Save();
            int shown = 0;
            Ui.OnModal = f =>
            {
                if (!(f is LicenseConfirmWindow) || f.Tag != null)
                    return false;
                // Counting in Tag marks the window as answered, so the 100 ms closer timer does
                // not click twice. It also lets the caller check that the agreement appeared
                // exactly once.
                f.Tag = ++shown;
                f.BeginInvoke((MethodInvoker)Ui.Find<Button>(f, answer).PerformClick);
                return true;
            };
            MainWindow main = Ui.Start();
            Assert.Equal(1, shown);
            return main;
        }
    }
}
