/*
 * Asks once for acceptance of the licence terms. Accept stores the choice in the saved settings
 * and closes; Decline only closes. On closing, an unaccepted agreement makes the owning window
 * close as soon as it is shown.
 */
using System;
using System.Windows.Forms;
using log4net;

namespace CameraConnect
{
    /// <summary>
    /// Shows the licence agreement. Accepting it is kept in the settings; declining ends the program.
    /// </summary>
    public class LicenseConfirmWindow : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox textBox_Agreement;
        private System.Windows.Forms.Button button_Accept;
        private System.Windows.Forms.Button button_Decline;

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
            this.textBox_Agreement = new System.Windows.Forms.TextBox();
            this.button_Accept = new System.Windows.Forms.Button();
            this.button_Decline = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox_Agreement
            // 
            this.textBox_Agreement.Location = new System.Drawing.Point(12, 12);
            this.textBox_Agreement.Multiline = true;
            this.textBox_Agreement.Name = "textBox_Agreement";
            this.textBox_Agreement.ReadOnly = true;
            this.textBox_Agreement.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Agreement.Size = new System.Drawing.Size(400, 200);
            this.textBox_Agreement.TabIndex = 2;
            this.textBox_Agreement.Text = "cameraCONNECT License Agreement\r\n\r\n" +
                "cameraCONNECT is provided \"as is\", without warranty of any kind. The authors are not liable for any damage " +
                "to cameras, pictures or other data that comes from its use.\r\n\r\n" +
                "Without a license, cameraCONNECT runs as a demo version. A license is for one user and may not be passed on.\r\n\r\n" +
                "Click Accept to agree to these terms, or Decline to end the program.";
            // 
            // button_Accept
            // 
            this.button_Accept.Location = new System.Drawing.Point(256, 222);
            this.button_Accept.Name = "button_Accept";
            this.button_Accept.Size = new System.Drawing.Size(75, 23);
            this.button_Accept.TabIndex = 0;
            this.button_Accept.Text = "Accept";
            this.button_Accept.UseVisualStyleBackColor = true;
            this.button_Accept.Click += new System.EventHandler(this.Click_Accept);
            // 
            // button_Decline
            // 
            this.button_Decline.Location = new System.Drawing.Point(337, 222);
            this.button_Decline.Name = "button_Decline";
            this.button_Decline.Size = new System.Drawing.Size(75, 23);
            this.button_Decline.TabIndex = 1;
            this.button_Decline.Text = "Decline";
            this.button_Decline.UseVisualStyleBackColor = true;
            this.button_Decline.Click += new System.EventHandler(this.Click_Decline);
            // 
            // LicenseConfirmWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(424, 257);
            this.Controls.Add(this.button_Decline);
            this.Controls.Add(this.button_Accept);
            this.Controls.Add(this.textBox_Agreement);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseConfirmWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License Agreement";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormClosed_LicenseConfirmWindow);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private static readonly ILog log = LogManager.GetLogger(typeof(LicenseConfirmWindow));

        public LicenseConfirmWindow()
        {
            InitializeComponent();
        }

        private void Click_Accept(object sender, EventArgs e)
        {
            // Saved before Close, since the closed handler decides by reading this setting.
            Properties.Settings.Default.LAaccepted = true;
            Properties.Settings.Default.Save();
            Close();
        }

        private void Click_Decline(object sender, EventArgs e)
        {
            Close();
        }

        private void FormClosed_LicenseConfirmWindow(object sender, FormClosedEventArgs e)
        {
            // Any close without Accept takes this path unless the setting was already true,
            // including the title bar's close button.
            if (!Properties.Settings.Default.LAaccepted)
            {
                // Owner must be set by the code that shows this window, since the handler
                // subscribes to its Shown event.
                log.Info("License agreement declined, exit");
                // The main window is still loading: close it, and so end the program, once it is shown.
                Owner.Shown += delegate { Owner.Close(); };
            }
        }
    }
}
