/*
 * Builds a fixed about box, then fills its version and licence labels when constructed, from the
 * running assembly and from the main window's licence check.
 */
using System;
using System.Windows.Forms;

namespace CameraConnect
{
    /// <summary>
    /// Shows the program's name, its version, and whether it runs licensed.
    /// </summary>
    public class AboutDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Label label_License;
        private System.Windows.Forms.Button button_OK;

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
            this.label_Name = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.label_License = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Name.Location = new System.Drawing.Point(12, 9);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(120, 18);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "cameraCONNECT";
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Location = new System.Drawing.Point(12, 36);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(45, 13);
            this.label_Version.TabIndex = 1;
            this.label_Version.Text = "Version:";
            // 
            // label_License
            // 
            this.label_License.AutoSize = true;
            this.label_License.Location = new System.Drawing.Point(12, 56);
            this.label_License.Name = "label_License";
            this.label_License.Size = new System.Drawing.Size(47, 13);
            this.label_License.TabIndex = 2;
            this.label_License.Text = "License:";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(197, 80);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(284, 115);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_License);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_Name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About cameraCONNECT";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// InitializeComponent creates no container, so this stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public AboutDialog(MainWindow mainWindow)
        {
            InitializeComponent();
            // Replaces the designer's placeholder text with the executing assembly's version.
            label_Version.Text = "Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            label_License.Text = mainWindow.IsLicenseValid() ? "License: licensed" : "License: DEMO VERSION";
        }
    }
}
