/*
 * xUnit tests of the main window's camera setting combo boxes, of camera profiles read from the
 * CameraProfiles folder beside the program, and of the device information window. Each test starts
 * the main window connected to the camera folder. The profile and export tests write files beside
 * the program and delete them in finally, even when an assertion fails. Prop reads a property
 * afresh from the device on each call and throws unless exactly one has that name. OpenDeviceInfo
 * opens the information window from its menu and takes the newest one open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CameraConnect.Tests
{
    public class CameraSettingsTests
    {
        /// <summary>Each combo box (after "comboBox") with the camera property it sets.</summary>
        static readonly string[] Combos = ("Aperture:F Number,ShutterSpeed:Exposure Time,ISO:Exposure Index,ExposureMode:Exposure Mode,"
            + "WhiteBalance:White Balance,ExposureMeteringMode:Exposure Metering Mode,FocusMode:Focus Mode,FocusMeteringMode:Focus Metering Mode,"
            + "CaptureMode:Capture Mode,CompressionSettings:Compression Setting,ExposureComp:Exposure Compensation").Split(',');

        static readonly string ProgramDir = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// The profile file is named after the camera's Name property, which is Folder Camera here.
        /// </summary>
        static readonly string ProfileFile = Path.Combine(ProgramDir, "CameraProfiles", "Folder Camera.txt");

        static WIA.Property Prop(MainWindow main, string name) => main.Dev.Properties.Cast<WIA.Property>().Single(p => p.Name == name);

        static DeviceInfoWindow OpenDeviceInfo(MainWindow main)
        {
            Ui.Field<ToolStripMenuItem>(main, "showDeviceInfoToolStripMenuItem").PerformClick();
            return Application.OpenForms.OfType<DeviceInfoWindow>().Last();
        }

        [Fact]
        public void Combos_ListCameraValuesWithCurrentSelected_AndChoosingOneSetsTheCamera()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = ConnectionTests.StartConnected(camera);
                foreach (string[] combo in Combos.Select(c => c.Split(':')))
                {
                    ComboBox box = Ui.Find<ComboBox>(main, "comboBox" + combo[0]);
                    WIA.Property prop = Prop(main, combo[1]);
                    Assert.Equal(prop.SubTypeValues.Cast<object>().Select(v => v.ToString()), box.Items.Cast<string>());
                    Assert.Equal(prop.get_Value().ToString(), box.SelectedItem);
                    Assert.True(box.Enabled);

                    // Each box moves to another entry: index 0 goes to 1, and any other index goes
                    // to 0. Exposure Compensation starts at 0 (index 2) and so goes to -2000, its
                    // first entry.
                    box.SelectedIndex = box.SelectedIndex == 0 ? 1 : 0;
                    Assert.Equal(box.SelectedItem, Prop(main, combo[1]).get_Value().ToString());
                }
                // Exposure Compensation went to -2000 and warned; a positive value doesn't.
                Assert.StartsWith("ATTENTION: This camera driver does not support setting of negative values", Assert.Single(Ui.Messages()));
                Ui.Find<ComboBox>(main, "comboBoxExposureComp").SelectedItem = "1000";
                Assert.Equal(1000, Prop(main, "Exposure Compensation").get_Value());
                Assert.Single(Ui.Messages());
            });
        }

        [Fact]
        public void Profile_ShowsExposureModeAsLetters_AndModesASPDisableWhatTheCameraSets()
        {
            Ui.Run((images, camera) =>
            {
                try
                {
                    MainWindow main = ConnectionTests.StartConnected(camera);
                    Ui.Find<Button>(OpenDeviceInfo(main), "button_CreateProfile").PerformClick();
                    string section = "";
                    // The created profile is rewritten line by line, with section tracking the
                    // last [header] seen. Under [Exposure Mode], a line starting with digit d
                    // becomes d= followed by the letter at index d of "?MPAS", so 3 gives 3=A.
                    // Under [Exposure Index], the ReadOnly line becomes ReadOnly=True.
                    File.WriteAllLines(ProfileFile, File.ReadAllLines(ProfileFile).Select(l =>
                    {
                        section = l.StartsWith("[") ? l : section;
                        if (section == "[Exposure Mode]" && char.IsDigit(l[0]))
                            return l[0] + "=" + "?MPAS"[l[0] - '0'];
                        return section == "[Exposure Index]" && l.StartsWith("ReadOnly") ? "ReadOnly=True" : l;
                    }).ToArray());

                    Button select = Ui.Find<Button>(main, "button_Select");
                    ComboBox mode = Ui.Find<ComboBox>(main, "comboBoxExposureMode");
                    ComboBox shutter = Ui.Find<ComboBox>(main, "comboBoxShutterSpeed");
                    ComboBox aperture = Ui.Find<ComboBox>(main, "comboBoxAperture");
                    // After Select, the edited profile must be in use: the mode shows as letters
                    // with 1 as M, and the ISO box is disabled because the profile now marks
                    // Exposure Index read-only.
                    select.PerformClick();
                    Assert.Equal(new[] { "M", "P", "A", "S" }, mode.Items.Cast<string>());
                    Assert.Equal("M", mode.SelectedItem);
                    Assert.True(shutter.Enabled && aperture.Enabled);
                    Assert.False(Ui.Find<ComboBox>(main, "comboBoxISO").Enabled);
                    Assert.Equal("Camera Profile: Folder Camera", Ui.Find<Label>(OpenDeviceInfo(main), "label_CameraProfile").Text);

                    foreach (string letter in new[] { "A", "S", "P" })
                    {
                        mode.SelectedItem = letter;
                        // A letter's position in MPAS plus one is the value sent to the camera: A
                        // gives 3, S gives 4 and P gives 2.
                        Assert.Equal("MPAS".IndexOf(letter) + 1, Prop(main, "Exposure Mode").get_Value());
                        select.PerformClick();
                        Assert.Equal(letter, mode.SelectedItem);
                        // After Select in each mode, the shutter speed box stays usable only in S
                        // and the aperture box only in A; in P both are disabled and emptied.
                        Assert.Equal(letter != "S", !shutter.Enabled && shutter.Items.Count == 0);
                        Assert.Equal(letter != "A", !aperture.Enabled && aperture.Items.Count == 0);
                        Assert.EndsWith("(Camera not in Mode M, some controls are not available)", Ui.Find<Label>(main, "label_Status").Text);
                    }
                    Assert.StartsWith("Camera profile has been written.", Assert.Single(Ui.Messages()));
                }
                finally
                {
                    File.Delete(ProfileFile);
                }
            });
        }

        [Fact]
        public void MalformedProfile_IsReported_AndNoProfileIsUsed()
        {
            Ui.Run((images, camera) =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ProfileFile));
                // The third line is not key=value. Reading must then fail with one message, leave
                // the exposure mode as its raw value 1, and fall back to the Generic profile.
                File.WriteAllLines(ProfileFile, new[] { "[Exposure Mode]", "1=M", "not a value" });
                try
                {
                    MainWindow main = ConnectionTests.StartConnected(camera);

                    Assert.StartsWith("Camera profile Folder Camera could not be read: ", Assert.Single(Ui.Messages()));
                    Assert.Equal("1", Ui.Find<ComboBox>(main, "comboBoxExposureMode").SelectedItem);
                    Assert.Equal("Camera Profile: Generic", Ui.Find<Label>(OpenDeviceInfo(main), "label_CameraProfile").Text);
                }
                finally
                {
                    File.Delete(ProfileFile);
                }
            });
        }

        [Fact]
        public void DeviceInfo_ListsPropertiesAndCommands_AndExportsThemBesideTheProgram()
        {
            Ui.Run((images, camera) =>
            {
                MainWindow main = ConnectionTests.StartConnected(camera);
                DeviceInfoWindow info = OpenDeviceInfo(main);
                TextBox text = Ui.Find<TextBox>(info, "propertiesTextBox");
                Ui.Find<Button>(info, "showDeviceProperties").PerformClick();
                Assert.Contains("Name=Folder Camera (read only)", text.Lines);
                Assert.Contains("Exposure Time=80", text.Lines);
                Ui.Find<Button>(info, "deviceSupportedCommands").PerformClick();
                // The commands text ends with a line break, which gives the empty last line.
                Assert.Equal(new[] { "Take Picture (Take a picture)", "Synchronize (Synchronize the camera's items)", "" }, text.Lines);

                string export = Path.Combine(ProgramDir, "Folder Camera-properties.txt");
                try
                {
                    Ui.Find<Button>(info, "button_ExportProperties").PerformClick();
                    string[] lines = File.ReadAllLines(export);
                    Assert.Contains("Exposure Time=80", lines);
                    // In the export, the first command must come directly after the SUPPORTED
                    // COMMANDS: heading.
                    Assert.Equal("Take Picture (Take a picture)", lines[Array.IndexOf(lines, "SUPPORTED COMMANDS:") + 1]);
                    Assert.StartsWith("Properties have been exported.", Assert.Single(Ui.Messages()));
                }
                finally
                {
                    File.Delete(export);
                }
            });
        }
    }
}
