/*
 * A WinForms dialog that shows details of the WIA camera held by a MainWindow. It fills its labels
 * once, when it is built, and fills a shared text box when a button is clicked. Each handler first
 * checks mainWindow.IsDeviceConnected() and does nothing if no device is connected. The handlers
 * read mainWindow.Dev's Properties and Commands and format each value through
 * CameraController.GetValue. The same listing can be exported to a text file next to the
 * executable. WIA's own property dialog and the profile writer are reached through the main
 * window's CommonDlg and CamController.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

using WIA;
using System.Reflection;
using log4net;

namespace CameraConnect
{
    /// <summary>
    /// Window that shows information about the connected camera.
    /// </summary>
    public class DeviceInfoWindow : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button showDeviceProperties;
        private System.Windows.Forms.Button deviceSupportedCommands;
        private System.Windows.Forms.Button showWIADeviceProps;
        /// <summary>
        /// Both listing buttons clear this box before writing, so each click replaces the previous
        /// output.
        /// </summary>
        private System.Windows.Forms.TextBox propertiesTextBox;
        private System.Windows.Forms.Label label_DeviceName;
        private System.Windows.Forms.Label label_Firmware;
        private System.Windows.Forms.Button button_ExportProperties;
        private System.Windows.Forms.Button button_CreateProfile;
        private System.Windows.Forms.Label label_CameraProfile;
        private System.Windows.Forms.Label label_Manufacturer;
        private System.Windows.Forms.Label label_Description;
        /// <summary>
        /// Disposes resources used.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region UI init
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceInfoWindow));
            this.showDeviceProperties = new System.Windows.Forms.Button();
            this.deviceSupportedCommands = new System.Windows.Forms.Button();
            this.showWIADeviceProps = new System.Windows.Forms.Button();
            this.propertiesTextBox = new System.Windows.Forms.TextBox();
            this.label_DeviceName = new System.Windows.Forms.Label();
            this.label_Firmware = new System.Windows.Forms.Label();
            this.button_ExportProperties = new System.Windows.Forms.Button();
            this.button_CreateProfile = new System.Windows.Forms.Button();
            this.label_CameraProfile = new System.Windows.Forms.Label();
            this.label_Manufacturer = new System.Windows.Forms.Label();
            this.label_Description = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // showDeviceProperties
            // 
            this.showDeviceProperties.Location = new System.Drawing.Point(15, 108);
            this.showDeviceProperties.Name = "showDeviceProperties";
            this.showDeviceProperties.Size = new System.Drawing.Size(109, 23);
            this.showDeviceProperties.TabIndex = 3;
            this.showDeviceProperties.Text = "Properties";
            this.showDeviceProperties.UseVisualStyleBackColor = true;
            this.showDeviceProperties.Click += new System.EventHandler(this.ShowDeviceProperties_Click);
            // 
            // deviceSupportedCommands
            // 
            this.deviceSupportedCommands.Location = new System.Drawing.Point(158, 108);
            this.deviceSupportedCommands.Name = "deviceSupportedCommands";
            this.deviceSupportedCommands.Size = new System.Drawing.Size(109, 23);
            this.deviceSupportedCommands.TabIndex = 4;
            this.deviceSupportedCommands.Text = "Supp. Commands";
            this.deviceSupportedCommands.UseVisualStyleBackColor = true;
            this.deviceSupportedCommands.Click += new System.EventHandler(this.SupportedCommands_Click);
            // 
            // showWIADeviceProps
            // 
            this.showWIADeviceProps.Location = new System.Drawing.Point(297, 108);
            this.showWIADeviceProps.Name = "showWIADeviceProps";
            this.showWIADeviceProps.Size = new System.Drawing.Size(109, 23);
            this.showWIADeviceProps.TabIndex = 5;
            this.showWIADeviceProps.Text = "Driver Properties";
            this.showWIADeviceProps.UseVisualStyleBackColor = true;
            this.showWIADeviceProps.Click += new System.EventHandler(this.ShowWIADriverProperties_Click);
            // 
            // propertiesTextBox
            // 
            this.propertiesTextBox.Location = new System.Drawing.Point(15, 166);
            this.propertiesTextBox.Multiline = true;
            this.propertiesTextBox.Name = "propertiesTextBox";
            this.propertiesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.propertiesTextBox.Size = new System.Drawing.Size(391, 449);
            this.propertiesTextBox.TabIndex = 6;
            // 
            // label_DeviceName
            // 
            this.label_DeviceName.AutoSize = true;
            this.label_DeviceName.Location = new System.Drawing.Point(12, 9);
            this.label_DeviceName.Name = "label_DeviceName";
            this.label_DeviceName.Size = new System.Drawing.Size(38, 13);
            this.label_DeviceName.TabIndex = 7;
            this.label_DeviceName.Text = "Name:";
            // 
            // label_Firmware
            // 
            this.label_Firmware.AutoSize = true;
            this.label_Firmware.Location = new System.Drawing.Point(12, 63);
            this.label_Firmware.Name = "label_Firmware";
            this.label_Firmware.Size = new System.Drawing.Size(52, 13);
            this.label_Firmware.TabIndex = 8;
            this.label_Firmware.Text = "Firmware:";
            // 
            // button_ExportProperties
            // 
            this.button_ExportProperties.Location = new System.Drawing.Point(15, 137);
            this.button_ExportProperties.Name = "button_ExportProperties";
            this.button_ExportProperties.Size = new System.Drawing.Size(109, 23);
            this.button_ExportProperties.TabIndex = 9;
            this.button_ExportProperties.Text = "Export Properties";
            this.button_ExportProperties.UseVisualStyleBackColor = true;
            this.button_ExportProperties.Click += new System.EventHandler(this.Click_ExportProperties);
            // 
            // button_CreateProfile
            // 
            this.button_CreateProfile.Location = new System.Drawing.Point(297, 137);
            this.button_CreateProfile.Name = "button_CreateProfile";
            this.button_CreateProfile.Size = new System.Drawing.Size(109, 23);
            this.button_CreateProfile.TabIndex = 10;
            this.button_CreateProfile.Text = "Create Profile";
            this.button_CreateProfile.UseVisualStyleBackColor = true;
            this.button_CreateProfile.Click += new System.EventHandler(this.Click_CreateProfile);
            // 
            // label_CameraProfile
            // 
            this.label_CameraProfile.AutoSize = true;
            this.label_CameraProfile.Location = new System.Drawing.Point(12, 81);
            this.label_CameraProfile.Name = "label_CameraProfile";
            this.label_CameraProfile.Size = new System.Drawing.Size(75, 13);
            this.label_CameraProfile.TabIndex = 11;
            this.label_CameraProfile.Text = "Camera Profile";
            // 
            // label_Manufacturer
            // 
            this.label_Manufacturer.AutoSize = true;
            this.label_Manufacturer.Location = new System.Drawing.Point(12, 27);
            this.label_Manufacturer.Name = "label_Manufacturer";
            this.label_Manufacturer.Size = new System.Drawing.Size(70, 13);
            this.label_Manufacturer.TabIndex = 12;
            this.label_Manufacturer.Text = "Manufacturer";
            // 
            // label_Description
            // 
            this.label_Description.AutoSize = true;
            this.label_Description.Location = new System.Drawing.Point(12, 45);
            this.label_Description.Name = "label_Description";
            this.label_Description.Size = new System.Drawing.Size(60, 13);
            this.label_Description.TabIndex = 13;
            this.label_Description.Text = "Description";
            // 
            // DeviceInfoWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(424, 634);
            this.Controls.Add(this.label_Description);
            this.Controls.Add(this.label_Manufacturer);
            this.Controls.Add(this.label_CameraProfile);
            this.Controls.Add(this.button_CreateProfile);
            this.Controls.Add(this.button_ExportProperties);
            this.Controls.Add(this.label_Firmware);
            this.Controls.Add(this.label_DeviceName);
            this.Controls.Add(this.propertiesTextBox);
            this.Controls.Add(this.showWIADeviceProps);
            this.Controls.Add(this.deviceSupportedCommands);
            this.Controls.Add(this.showDeviceProperties);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DeviceInfoWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This is the window's only link to the device and its helpers. It is set in the
        /// constructor before any click handler can run.
        /// </summary>
        private MainWindow mainWindow = null;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DeviceInfoWindow(MainWindow mainWindow)
        {
            InitializeComponent();
            this.mainWindow = mainWindow;
            // When no device is connected, the labels keep their designer texts, such as "Name:"
            // and "Camera Profile".
            if (!mainWindow.IsDeviceConnected())
                return;
            label_DeviceName.Text = "Name: " + mainWindow.CamController.GetPropertyValue(mainWindow.Dev, "Name");
            label_Manufacturer.Text = "Manufacturer: " + mainWindow.CamController.GetPropertyValue(mainWindow.Dev, "Manufacturer");
            label_Description.Text = "Description: " + mainWindow.CamController.GetPropertyValue(mainWindow.Dev, "Description");
            label_Firmware.Text = "Firmware: " + mainWindow.CamController.GetPropertyValue(mainWindow.Dev, "Firmware Version");
            // Unlike the other labels, the profile label gets mainWindow.CameraProfile as it is,
            // with no prefix.
            label_CameraProfile.Text = mainWindow.CameraProfile;
        }

        private void ShowDeviceProperties_Click(object sender, System.EventArgs e)
        {
            if (!mainWindow.IsDeviceConnected())
                return;
            propertiesTextBox.Clear();
            foreach (Property prop in mainWindow.Dev.Properties)
            {
                string ro = "";
                if (prop.IsReadOnly)
                    ro = " (read only)";
                // Each line has the form Name=value, with " (read only)" appended when the
                // property cannot be written.
                propertiesTextBox.AppendText(prop.Name + "=" + CameraController.GetValue(prop) + ro + Environment.NewLine);
            }
        }

        private void SupportedCommands_Click(object sender, EventArgs e)
        {
            if (!mainWindow.IsDeviceConnected())
                return;
            propertiesTextBox.Clear();
            foreach (DeviceCommand command in mainWindow.Dev.Commands)
            {
                propertiesTextBox.AppendText(command.Name + " (" + command.Description + ")" + Environment.NewLine);
            }
        }

        private void ShowWIADriverProperties_Click(object sender, EventArgs e)
        {
            if (!mainWindow.IsDeviceConnected())
                return;
            // WIA's CommonDialog shows the driver's own property sheet. Passing false as
            // CancelError means a cancelled dialog does not raise an error.
            mainWindow.CommonDlg.ShowDeviceProperties(mainWindow.Dev, false);
        }

        void Click_ExportProperties(object sender, System.EventArgs e)
        {
            if (!mainWindow.IsDeviceConnected())
                return;
            StreamWriter sw = null;
            try
            {
                string dir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                // The file name comes from the saved DeviceName setting, not from the device's
                // Name property. For example, "Cam1" gives "<exe folder>\Cam1-properties.txt".
                // StreamWriter overwrites any existing file of that name.
                string fileName = dir + "\\" + Properties.Settings.Default.DeviceName + "-properties.txt";
                sw = new StreamWriter(fileName);
                foreach (Property prop in mainWindow.Dev.Properties)
                {
                    string ro = "";
                    if (prop.IsReadOnly)
                        ro = " (read only)";
                    sw.WriteLine(prop.Name + "=" + CameraController.GetValue(prop) + ro);
                }
                // This header separates the property lines from the command lines in the same
                // file.
                sw.WriteLine("SUPPORTED COMMANDS:");
                foreach (DeviceCommand command in mainWindow.Dev.Commands)
                {
                    sw.WriteLine(command.Name + " (" + command.Description + ")");
                }
                // Closing here flushes the file before the success message names it.
                sw.Close();
                Utils.InfoMessageBox("Properties have been exported. File name: " + fileName);
            }
            catch (Exception ex)
            {
                // The handler name is logged along with the exception. A failure partway through
                // can leave a partly written file.
                log.Error("Click_ExportProperties", ex);
                Utils.ErrorMessageBox(ex.Message);
            }
            finally
            {
                // This close releases the file when an exception skipped the close in the try
                // block.
                if (sw != null)
                    sw.Close();
            }
        }

        void Click_CreateProfile(object sender, System.EventArgs e)
        {
            if (!mainWindow.IsDeviceConnected())
                return;
            // The profile is keyed by the same DeviceName setting as the export file.
            // label_CameraProfile is not refreshed afterwards.
            mainWindow.CamController.WriteCameraProfile(Properties.Settings.Default.DeviceName);
        }
    }
}
