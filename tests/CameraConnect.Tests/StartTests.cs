using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CameraConnect.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsDemoTitleAndListsImageFolder_AndKeepsSettingsOnExit()
        {
            Ui.Run((images, camera) =>
            {
                foreach (string name in new[] { "IMG_0003.JPG", "img_0002.jpg", "IMG_0001.JPG" })
                    File.WriteAllText(Path.Combine(images, name), "x");
                File.WriteAllText(Path.Combine(images, "Thumbs.db"), "x");
                MainWindow main = Ui.Start();

                Assert.Equal("cameraCONNECT - DEMO VERSION", main.Text);
                Assert.Equal(images, Ui.Find<TextBox>(main, "imagesPath").Text);
                Assert.Equal(new[] { "IMG_0001.JPG", "img_0002.jpg", "IMG_0003.JPG" }, Ui.Find<ListBox>(main, "imageFiles").Items.Cast<string>());

                string other = Directory.CreateDirectory(Path.Combine(images, "other")).FullName;
                Ui.Find<CheckBox>(main, "CheckBox_AutoTransfer").Checked = false;
                Ui.Find<CheckBox>(main, "checkBox_AutoConnect").Checked = true;
                Ui.Find<TextBox>(main, "imagesPath").Text = other;
                Ui.Field<ToolStripMenuItem>(main, "exitToolStripMenuItem").PerformClick();
                Assert.True(main.IsDisposed);

                Properties.Settings saved = new Properties.Settings();
                Assert.False(saved.AutoTransfer);
                Assert.True(saved.AutoConnect);
                Assert.Equal(other, saved.UserImagePath);
            });
        }
    }
}
