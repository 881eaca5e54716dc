/*
 * Checks how the main window connects to and disconnects from a camera that exists only while the
 * folder Ui.Run names for it is present: creating that folder plugs the camera in and deleting it
 * unplugs it. Each test runs inside Ui.Run and starts the window through Ui.Start or
 * StartConnected. It then reads label texts, Enabled flags and the message boxes logged by Utils.
 * Unplugging and replugging are seen only while messages are pumped, so those steps wait with
 * PumpUntil.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CameraConnect.Tests
{
    public class ConnectionTests
    {
        /// <summary>Plugs the camera in, starts the program and clicks Select.</summary>
        internal static MainWindow StartConnected(string camera)
        {
            // Creating the folder named by WIA_CAMERA_FOLDER is what makes a camera present;
            // without it Select finds no device, as Select_WithoutCamera shows. TransferTests
            // connect through this method too.
            Directory.CreateDirectory(camera);
            MainWindow main = Ui.Start();
            Ui.Find<Button>(main, "button_Select").PerformClick();
            return main;
        }

        static string Label(MainWindow main, string name) => Ui.Find<Label>(main, name).Text;

        static bool Enabled(MainWindow main, string button) => Ui.Find<Button>(main, button).Enabled;

        [Fact]
        public void Select_ConnectsCamera_AndUnpluggingResetsWindow()
        {
            Ui.Run((images, camera) =>
            {
                Directory.CreateDirectory(camera);
                File.WriteAllText(Path.Combine(camera, "IMG_0001.JPG"), "a");
                File.WriteAllText(Path.Combine(camera, "IMG_0002.JPG"), "b");
                MainWindow main = StartConnected(camera);
                ToolStripMenuItem bracketing = Ui.Field<ToolStripMenuItem>(main, "bracketingToolStripMenuItem");
                ToolStripMenuItem interval = Ui.Field<ToolStripMenuItem>(main, "intervallToolStripMenuItem");

                // After Select the labels show the connected device's name, manufacturer,
                // description and a full battery; the description includes the camera folder path.
                Assert.Equal("Status: Connected", Label(main, "label_Status"));
                Assert.Equal("Camera: Folder Camera", Label(main, "label_Camera"));
                Assert.Equal("Manufacturer: WIA stand-in", Label(main, "label_Manufacturer"));
                Assert.Equal("Description: Camera simulated by the folder " + camera, Label(main, "label_Description"));
                Assert.Equal("Battery: 100%", Label(main, "label_BatteryStatus"));
                Assert.True(Enabled(main, "button_Shutter") && Enabled(main, "buttonSync"));
                Assert.True(bracketing.Enabled && interval.Enabled);

                // A recursive delete unplugs the camera. PumpUntil waits up to its 10000 ms
                // default for the status label to change.
                Directory.Delete(camera, true);
                Assert.True(Ui.PumpUntil(() => Label(main, "label_Status") == "Status: Disconnected"));
                Assert.Equal("Camera:", Label(main, "label_Camera"));
                // After unplugging, both buttons and both menu items are disabled and the shutter
                // speed list is emptied and disabled, with no message box shown.
                Assert.False(Enabled(main, "button_Shutter") || Enabled(main, "buttonSync") || bracketing.Enabled || interval.Enabled);
                ComboBox shutterSpeed = Ui.Find<ComboBox>(main, "comboBoxShutterSpeed");
                Assert.True(shutterSpeed.Items.Count == 0 && !shutterSpeed.Enabled);
                Assert.Empty(Ui.Messages());
            });
        }

        [Fact]
        public void Select_WithoutCamera_SaysNoCameraSelected()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = Ui.Start();
                Ui.Find<Button>(main, "button_Select").PerformClick();

                // Select without a camera folder shows exactly this one message and leaves the
                // status at Disconnected.
                Assert.Equal(new[] { "No camera selected." }, Ui.Messages());
                Assert.Equal("Status: Disconnected", Label(main, "label_Status"));
            });
        }

        [Fact]
        public void AutoConnect_ConnectsSavedCameraAtStart_AndWhenItComesBack()
        {
            Ui.Run((images, camera) =>
            {
                Directory.CreateDirectory(camera);
                // With AutoConnect on and a saved DeviceID, Ui.Start connects without Select. The
                // folder is created first so the select dialog below can return the device's ID.
                Properties.Settings.Default.AutoConnect = true;
                // The camera's ID as Select saves it.
                Properties.Settings.Default.DeviceID = new WIA.CommonDialogClass().ShowSelectDevice(WIA.WiaDeviceType.CameraDeviceType).DeviceID;
                MainWindow main = Ui.Start();
                Assert.Equal("Status: Connected", Label(main, "label_Status"));

                // A plain delete suffices because the folder is empty. The window must disconnect,
                // then reconnect on its own once the folder reappears.
                Directory.Delete(camera);
                Assert.True(Ui.PumpUntil(() => Label(main, "label_Status") == "Status: Disconnected"));
                Directory.CreateDirectory(camera);
                Assert.True(Ui.PumpUntil(() => Label(main, "label_Status") == "Status: Connected"));
                Assert.True(Enabled(main, "button_Shutter"));
                Assert.Empty(Ui.Messages());
            });
        }

        [Fact]
        public void AutoConnect_IsSilentWhenSavedCameraIsAbsent_AndIgnoresOtherCameras()
        {
            Ui.Run((images, camera) =>
            {
                Properties.Settings.Default.AutoConnect = true;
                // This saved ID matches no device, so the camera that appears after start must
                // stay unconnected. Pumping for 1500 ms gives the window time to react, and it
                // must do so without any message box.
                Properties.Settings.Default.DeviceID = "{another camera}";
                MainWindow main = Ui.Start();
                Directory.CreateDirectory(camera);
                Ui.Pump(1500);

                Assert.Equal("Status: Disconnected", Label(main, "label_Status"));
                Assert.Empty(Ui.Messages());
            });
        }
    }
}
