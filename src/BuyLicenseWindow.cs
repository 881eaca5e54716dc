/*
 * Shows a fixed text on how a licence is obtained and entered, closed by its OK button, which is
 * also the accept button.
 */
using System;
using System.Windows.Forms;

namespace CameraConnect
{
    /// <summary>
    /// Tells how a licence is bought.
    /// </summary>
    public class BuyLicenseWindow : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label_HowToBuy;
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
            this.label_HowToBuy = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_HowToBuy
            // 
            this.label_HowToBuy.Location = new System.Drawing.Point(12, 9);
            this.label_HowToBuy.Name = "label_HowToBuy";
            this.label_HowToBuy.Size = new System.Drawing.Size(400, 110);
            this.label_HowToBuy.TabIndex = 0;
            this.label_HowToBuy.Text = "How to buy a license:\r\n\r\n" +
                "1.) Order a cameraCONNECT license from its publisher.\r\n" +
                "2.) You receive your license text by e-mail.\r\n" +
                "3.) Open Options->License Info, paste the license text and click Save.\r\n\r\n" +
                "A licensed cameraCONNECT shows no DEMO VERSION notes.";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(337, 125);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // BuyLicenseWindow
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(424, 160);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_HowToBuy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuyLicenseWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "How to Buy a License";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Stays null, since InitializeComponent creates no container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BuyLicenseWindow()
        {
            InitializeComponent();
        }
    }
}
