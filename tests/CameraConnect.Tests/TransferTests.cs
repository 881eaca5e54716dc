/*
 * Checks taking pictures and copying them from the camera folder into the image folder. It covers
 * the shutter with and without auto transfer, downloading what the folder lacks, the JPEG only
 * filter, a failing file, sequence names when a name is taken, and rereading the camera. Each test
 * connects through ConnectionTests.StartConnected, writes files with Write, and compares sorted
 * file names and contents. Shutter transfers finish only while messages are pumped, so those tests
 * wait with PumpUntil.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CameraConnect.Tests
{
    public class TransferTests
    {
        /// <summary>
        /// Start of the message box text that the shutter tests expect exactly once.
        /// </summary>
        const string Demo = "THIS IS A DEMO VERSION.";

        /// <summary>
        /// Sorted so comparisons do not depend on the order the directory returns.
        /// </summary>
        static string[] Names(string folder) => Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        static void Write(string folder, params string[] names)
        {
            Directory.CreateDirectory(folder);
            foreach (string name in names)
                File.WriteAllText(Path.Combine(folder, name), folder + name);
        }

        static void Click(MainWindow main, string button) => Ui.Find<Button>(main, button).PerformClick();

        [Fact]
        public void Shutter_WithAutoTransfer_TakesPicture_TransfersAndListsIt()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = ConnectionTests.StartConnected(camera);
                // The camera folder starts empty, so the first shot is IMG_0001.JPG, and auto
                // transfer copies it byte for byte.
                Click(main, "button_Shutter");

                Assert.True(Ui.PumpUntil(() => Ui.Find<ListBox>(main, "imageFiles").Items.Contains("IMG_0001.JPG")));
                Assert.Equal(File.ReadAllBytes(Path.Combine(camera, "IMG_0001.JPG")), File.ReadAllBytes(Path.Combine(images, "IMG_0001.JPG")));
                Assert.StartsWith(Demo, Assert.Single(Ui.Messages()));
            });
        }

        [Fact]
        public void Shutter_WithoutAutoTransfer_LeavesPictureOnCamera()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = ConnectionTests.StartConnected(camera);
                CheckBox autoTransfer = Ui.Find<CheckBox>(main, "CheckBox_AutoTransfer");
                // With auto transfer off, the first shot stays on the camera; only the second,
                // IMG_0002.JPG, is copied once it is back on.
                autoTransfer.Checked = false;
                Click(main, "button_Shutter");
                Ui.Pump(300);
                autoTransfer.Checked = true;
                Click(main, "button_Shutter");

                Assert.True(Ui.PumpUntil(() => Names(images).Length > 0));
                Assert.Equal(new[] { "IMG_0002.JPG" }, Names(images));
            });
        }

        [Fact]
        public void TransferAll_CopiesWhatTheFolderLacks_AndKeepsTheRest()
        {
            Ui.Run((images, camera) =>
            {
                Write(camera, "IMG_0001.JPG", "IMG_0002.JPG", "IMG_0002.CR2");
                Write(images, "IMG_0001.JPG");
                MainWindow main = ConnectionTests.StartConnected(camera);
                // Download copies only names the image folder lacks. IMG_0001.JPG keeps its
                // image-folder content, while the CR2 comes from the camera, and no message box is
                // shown.
                Click(main, "download");

                Assert.Equal(new[] { "IMG_0001.JPG", "IMG_0002.CR2", "IMG_0002.JPG" }, Names(images));
                Assert.Equal(images + "IMG_0001.JPG", File.ReadAllText(Path.Combine(images, "IMG_0001.JPG")));
                Assert.Equal(camera + "IMG_0002.CR2", File.ReadAllText(Path.Combine(images, "IMG_0002.CR2")));
                Assert.Empty(Ui.Messages());
            });
        }

        [Fact]
        public void JpegOnly_LeavesOtherFilesOnCamera()
        {
            Ui.Run((images, camera) =>
            {
                Write(camera, "a.CR2", "b.jpeg", "c.JPG");
                MainWindow main = ConnectionTests.StartConnected(camera);
                // JPEG only copies both the .jpeg and .JPG endings and skips the CR2.
                Ui.Find<CheckBox>(main, "checkBox_JPEGOnly").Checked = true;
                Click(main, "download");

                Assert.Equal(new[] { "b.jpeg", "c.JPG" }, Names(images));
            });
        }

        [Fact]
        public void TransferAll_ReportsFileThatFails_AndTransfersTheOthers()
        {
            Ui.Run((images, camera) =>
            {
                Write(camera, "IMG_0001.JPG", "IMG_0002.JPG");
                MainWindow main = ConnectionTests.StartConnected(camera);
                // Deleting after connecting leaves the file in the camera's list but unreadable.
                // Download reports it in one message, copies the other file, and TxnFiles counts
                // that single success.
                File.Delete(Path.Combine(camera, "IMG_0001.JPG"));
                Click(main, "download");

                Assert.Equal(new[] { "IMG_0002.JPG" }, Names(images));
                Assert.StartsWith("File IMG_0001.JPG could not be transferred: ", Assert.Single(Ui.Messages()));
                Assert.Equal(1, main.TxnFiles);
            });
        }

        [Fact]
        public void PictureWithNameInFolder_GetsNextSequenceNumber_AndIsNotTransferredAgain()
        {
            Ui.Run((images, camera) =>
            {
                Write(images, "IMG_0001.JPG", "IMG_0009-004_seq.JPG");
                MainWindow main = ConnectionTests.StartConnected(camera);
                Click(main, "button_Shutter");
                // The new shot IMG_0001.JPG clashes with a file in the folder. It is saved with
                // the postfix and a number one above the highest found, 004 plus one giving 005,
                // and the existing file stays untouched.
                string saved = Path.Combine(images, "IMG_0001-005_seq.JPG");
                Assert.True(Ui.PumpUntil(() => File.Exists(saved)));
                Assert.Equal(images + "IMG_0001.JPG", File.ReadAllText(Path.Combine(images, "IMG_0001.JPG")));

                // With the plain name gone, download still skips the camera's IMG_0001.JPG because
                // its sequence copy is present.
                File.Delete(Path.Combine(images, "IMG_0001.JPG"));
                Click(main, "download");
                Assert.Equal(new[] { "IMG_0001-005_seq.JPG", "IMG_0009-004_seq.JPG" }, Names(images));
                Assert.StartsWith(Demo, Assert.Single(Ui.Messages()));
            });
        }

        [Fact]
        public void FolderNamesEndingInPostfixWithoutNumber_DoNotStopTransfers()
        {
            Ui.Run((images, camera) =>
            {
                // x_seq.JPG and Holiday_seq.JPG end in the postfix without a number. They must not
                // stop 004 from being found, and x_seq.JPG must not count as a copy of the
                // camera's x.JPG.
                Write(images, "IMG_0001.JPG", "x_seq.JPG", "Holiday_seq.JPG", "IMG_0009-004_seq.JPG");
                Write(camera, "x.JPG");
                MainWindow main = ConnectionTests.StartConnected(camera);
                Click(main, "button_Shutter");
                Assert.True(Ui.PumpUntil(() => File.Exists(Path.Combine(images, "IMG_0001-005_seq.JPG"))));

                Click(main, "download");
                Assert.Equal(new[] { "Holiday_seq.JPG", "IMG_0001.JPG", "IMG_0001-005_seq.JPG", "IMG_0009-004_seq.JPG", "x.JPG", "x_seq.JPG" }, Names(images));
                Assert.StartsWith(Demo, Assert.Single(Ui.Messages()));
            });
        }

        [Fact]
        public void Synchronize_ReadsTheCameraAgain_WithoutError()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = ConnectionTests.StartConnected(camera);
                Write(camera, "IMG_0007.JPG");
                // Sync rereads the camera, so the file written after connecting is copied by
                // download without error.
                Click(main, "buttonSync");
                Click(main, "download");

                Assert.Equal(new[] { "IMG_0007.JPG" }, Names(images));
                Assert.Empty(Ui.Messages());
            });
        }
    }
}
