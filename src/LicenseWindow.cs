/*
 * Shows whether the program runs licensed or as a demo, and lets the user paste a licence, which
 * is written to a fixed file in the program's folder. The constructor asks the main window for the
 * status and preloads any licence file already there. Save writes the text box back to that same
 * file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net;

namespace CameraConnect
{
    /// <summary>
    /// Shows the licence status and lets the user enter a licence, which is saved to the licence file.
    /// </summary>
    public class LicenseWindow : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Label label_Enter;
        private System.Windows.Forms.TextBox textBox_License;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Close;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region UI init
        private void InitializeComponent()
        {
            this.label_Status = new System.Windows.Forms.Label();
            this.label_Enter = new System.Windows.Forms.Label();
            this.textBox_License = new System.Windows.Forms.TextBox();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Status
            // 
            this.label_Status.Location = new System.Drawing.Point(12, 9);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(400, 30);
            this.label_Status.TabIndex = 0;
            this.label_Status.Text = "License status:";
            // 
            // label_Enter
            // 
            this.label_Enter.AutoSize = true;
            this.label_Enter.Location = new System.Drawing.Point(12, 45);
            this.label_Enter.Name = "label_Enter";
            this.label_Enter.Size = new System.Drawing.Size(160, 13);
            this.label_Enter.TabIndex = 1;
            this.label_Enter.Text = "Paste your license here and click Save:";
            // 
            // textBox_License
            // 
            this.textBox_License.Location = new System.Drawing.Point(15, 64);
            this.textBox_License.Multiline = true;
            this.textBox_License.Name = "textBox_License";
            this.textBox_License.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_License.Size = new System.Drawing.Size(397, 120);
            this.textBox_License.TabIndex = 2;
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point(256, 194);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(75, 23);
            this.button_Save.TabIndex = 3;
            this.button_Save.Text = "Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.Click_Save);
            // 
            // button_Close
            // 
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Location = new System.Drawing.Point(337, 194);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 4;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            // 
            // LicenseWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(424, 229);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.textBox_License);
            this.Controls.Add(this.label_Enter);
            this.Controls.Add(this.label_Status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License Info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private static readonly ILog log = LogManager.GetLogger(typeof(LicenseWindow));

        public LicenseWindow(MainWindow mainWindow)
        {
            InitializeComponent();
            if (mainWindow.IsLicenseValid())
                label_Status.Text = "License status: licensed.";
            else
                label_Status.Text = "License status: DEMO VERSION (no valid license, status " + mainWindow.GetLicenseStatus() + ").";
            // Only an existing file is read, so on first use the box starts empty.
            if (File.Exists(GetFullLicenseFilename()))
                textBox_License.Text = File.ReadAllText(GetFullLicenseFilename());
        }

        /// <summary>
        /// The licence file beside the program.
        /// </summary>
        public static string GetFullLicenseFilename()
        {
            // The file sits in the folder of the running executable, so saving needs write access
            // there.
            return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "cameraCONNECT.lic");
        }

        private void Click_Save(object sender, EventArgs e)
        {
            try
            {
                // The text is written as it stands; no check of its content is made here.
                File.WriteAllText(GetFullLicenseFilename(), textBox_License.Text);
                Utils.InfoMessageBox("License has been saved. File name: " + GetFullLicenseFilename());
                Close();
            }
            catch (Exception ex)
            {
                // On failure the window stays open, so the user can copy the text or try again.
                log.Error("Click_Save", ex);
                Utils.ErrorMessageBox("License could not be saved: " + ex.Message);
            }
        }
    }
}
