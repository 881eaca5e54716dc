/*
 * Checks a start with settings read as on a first start, and that exiting writes changed settings
 * to the user's settings file. UserSettingsFiles finds the user.config files under local
 * application data whose path contains the test assembly's name. The test deletes those files
 * before starting and reads the single one left after exit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace CameraConnect.Tests
{
    public class StartTests
    {
        private static string[] UserSettingsFiles()
        {
            // Searches all subfolders and keeps only paths that contain this test assembly's name.
            return Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories)
                .Where(file => file.Contains(typeof(StartTests).Assembly.GetName().Name)).ToArray();
        }

        [Fact]
        public void Start_ShowsDemoTitleAndListsImageFolder_AndKeepsSettingsOnExit()
        {
            Ui.Run((images, camera) =>
            {
                // Settings as a first start reads them, not as Ui.Run resets them.
                foreach (string file in UserSettingsFiles())
                    File.Delete(file);
                // After the files are deleted, Reload yields the default settings.
                Properties.Settings.Default.Reload();
                Properties.Settings.Default.UserImagePath = images;
                Properties.Settings.Default.LAaccepted = true;
                // The names mix cases, yet the list must come out ordered by name ignoring case,
                // and Thumbs.db must be left out.
                foreach (string name in new[] { "IMG_0003.JPG", "img_0002.jpg", "IMG_0001.JPG" })
                    File.WriteAllText(Path.Combine(images, name), "x");
                File.WriteAllText(Path.Combine(images, "Thumbs.db"), "x");
                MainWindow main = Ui.Start();

                Assert.Equal("cameraCONNECT - DEMO VERSION", main.Text);
                Assert.Equal(images, Ui.Find<TextBox>(main, "imagesPath").Text);
                Assert.Equal(new[] { "IMG_0001.JPG", "img_0002.jpg", "IMG_0003.JPG" }, Ui.Find<ListBox>(main, "imageFiles").Items.Cast<string>());

                string other = Directory.CreateDirectory(Path.Combine(images, "other")).FullName;
                // Three settings are changed through the window. Exiting from the menu must then
                // close and dispose it.
                Ui.Find<CheckBox>(main, "CheckBox_AutoTransfer").Checked = false;
                Ui.Find<CheckBox>(main, "checkBox_AutoConnect").Checked = true;
                Ui.Find<TextBox>(main, "imagesPath").Text = other;
                Ui.Field<ToolStripMenuItem>(main, "exitToolStripMenuItem").PerformClick();
                Assert.True(main.IsDisposed);

                // What the next start reads: the user's settings file.
                Func<string, string> saved = name => XDocument.Load(UserSettingsFiles().Single()).Descendants("setting")
                    .Single(setting => (string)setting.Attribute("name") == name).Element("value").Value;
                // SequencePostfix was never changed, yet it is written out with its default _seq.
                Assert.Equal("False", saved("AutoTransfer"));
                Assert.Equal("True", saved("AutoConnect"));
                Assert.Equal(other, saved("UserImagePath"));
                Assert.Equal("_seq", saved("SequencePostfix"));
            });
        }
    }
}
