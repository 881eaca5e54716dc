/*
 * Takes a bracketing series driven by a one-second timer. Start builds the list of shutter speed
 * texts around the main window's selected one, each tick sets the next speed on the camera and
 * fires one shot, and StopSeries ends the run. StopSeries is reached from the last tick, a failed
 * shot, the Stop button or closing the form, and the running flag makes any later call do nothing.
 * With auto transfer on, the main window queues transfers during the series and they are moved at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;

namespace CameraConnect
{
    /// <summary>
    /// Shutter speed bracketing: a series of shots at shutter speeds stepped below and above the one
    /// selected in the main window. The selected speed is set back at the end.
    /// </summary>
    public class BracketingWindow : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label_Shots;
        private System.Windows.Forms.NumericUpDown numericUpDown_Shots;
        private System.Windows.Forms.Label label_Step;
        private System.Windows.Forms.NumericUpDown numericUpDown_Step;
        private System.Windows.Forms.Label label_Progress;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.Timer timer_Shot;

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
            this.components = new System.ComponentModel.Container();
            this.label_Shots = new System.Windows.Forms.Label();
            this.numericUpDown_Shots = new System.Windows.Forms.NumericUpDown();
            this.label_Step = new System.Windows.Forms.Label();
            this.numericUpDown_Step = new System.Windows.Forms.NumericUpDown();
            this.label_Progress = new System.Windows.Forms.Label();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.timer_Shot = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Shots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Step)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Shots
            // 
            this.label_Shots.AutoSize = true;
            this.label_Shots.Location = new System.Drawing.Point(12, 14);
            this.label_Shots.Name = "label_Shots";
            this.label_Shots.Size = new System.Drawing.Size(88, 13);
            this.label_Shots.TabIndex = 0;
            this.label_Shots.Text = "Number of shots";
            // 
            // numericUpDown_Shots
            // 
            this.numericUpDown_Shots.Location = new System.Drawing.Point(160, 12);
            this.numericUpDown_Shots.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
            this.numericUpDown_Shots.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDown_Shots.Name = "numericUpDown_Shots";
            this.numericUpDown_Shots.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_Shots.TabIndex = 1;
            this.numericUpDown_Shots.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label_Step
            // 
            this.label_Step.AutoSize = true;
            this.label_Step.Location = new System.Drawing.Point(12, 40);
            this.label_Step.Name = "label_Step";
            this.label_Step.Size = new System.Drawing.Size(135, 13);
            this.label_Step.TabIndex = 2;
            this.label_Step.Text = "Shutter speed steps apart";
            // 
            // numericUpDown_Step
            // 
            this.numericUpDown_Step.Location = new System.Drawing.Point(160, 38);
            this.numericUpDown_Step.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown_Step.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_Step.Name = "numericUpDown_Step";
            this.numericUpDown_Step.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_Step.TabIndex = 3;
            this.numericUpDown_Step.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label_Progress
            // 
            this.label_Progress.Location = new System.Drawing.Point(12, 68);
            this.label_Progress.Name = "label_Progress";
            this.label_Progress.Size = new System.Drawing.Size(260, 30);
            this.label_Progress.TabIndex = 4;
            // 
            // button_Start
            // 
            this.button_Start.Location = new System.Drawing.Point(116, 104);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(75, 23);
            this.button_Start.TabIndex = 5;
            this.button_Start.Text = "Start";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.Click_Start);
            // 
            // button_Stop
            // 
            this.button_Stop.Enabled = false;
            this.button_Stop.Location = new System.Drawing.Point(197, 104);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(75, 23);
            this.button_Stop.TabIndex = 6;
            this.button_Stop.Text = "Stop";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.Click_Stop);
            // 
            // timer_Shot
            // 
            this.timer_Shot.Interval = 1000;
            this.timer_Shot.Tick += new System.EventHandler(this.Tick_Shot);
            // 
            // BracketingWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(284, 139);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.label_Progress);
            this.Controls.Add(this.numericUpDown_Step);
            this.Controls.Add(this.label_Step);
            this.Controls.Add(this.numericUpDown_Shots);
            this.Controls.Add(this.label_Shots);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BracketingWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bracketing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosing_BracketingWindow);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Shots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Step)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private static readonly ILog log = LogManager.GetLogger(typeof(BracketingWindow));
        private const string EXPOSURE_TIME = "Exposure Time";
        private MainWindow mainWindow = null;
        private bool autoTransfer = false;
        private bool running = false;
        private string selectedSpeed = null;
        private List<string> seriesSpeeds = new List<string>();
        /// <summary>
        /// Index of the next shot in seriesSpeeds, which is also the count of shots taken so far.
        /// </summary>
        private int shot = 0;

        public BracketingWindow(MainWindow mainWindow, bool autoTransfer)
        {
            InitializeComponent();
            this.mainWindow = mainWindow;
            this.autoTransfer = autoTransfer;
        }

        private void Click_Start(object sender, EventArgs e)
        {
            if (!mainWindow.IsDeviceConnected())
                return;

            string[] speeds = mainWindow.CamController.GetSubTypes(mainWindow.Dev, EXPOSURE_TIME);
            selectedSpeed = mainWindow.GetSelectedShutterSpeed();
            // When the selected text is not in the list, center is -1 and the bounds check below
            // drops every position that falls below zero.
            int center = Array.IndexOf(speeds, selectedSpeed);
            int shots = (int)numericUpDown_Shots.Value;
            int step = (int)numericUpDown_Step.Value;
            seriesSpeeds.Clear();
            for (int i = 0; i < shots; i++)
            {
                // Places the shots symmetrically about center: shots 3, step 2 and center 5 give
                // indexes 3, 5 and 7. With an even count the integer division leans upward, so
                // shots 4 and step 1 give center-1 to center+2.
                int index = center + (i - (shots - 1) / 2) * step;
                // Positions past either end of the list are skipped, so the series can hold fewer
                // than the chosen number of shots.
                if (index >= 0 && index < speeds.Length)
                    seriesSpeeds.Add(speeds[index]);
            }
            log.Debug("Click_Start: bracketing around " + selectedSpeed + ": " + String.Join(", ", seriesSpeeds.ToArray()));

            if (autoTransfer)
                mainWindow.QueueTransfers = true;
            shot = 0;
            running = true;
            button_Start.Enabled = false;
            button_Stop.Enabled = true;
            timer_Shot.Interval = 1000;
            timer_Shot.Start();
        }

        private void Tick_Shot(object sender, EventArgs e)
        {
            // An empty series ends on the first tick.
            if (shot == seriesSpeeds.Count)
            {
                StopSeries();
                return;
            }
            label_Progress.Text = String.Format("Shot {0} of {1}: shutter speed {2}", shot + 1, seriesSpeeds.Count, seriesSpeeds[shot]);
            mainWindow.CamController.SetPropertyMappedValue(mainWindow.Dev, EXPOSURE_TIME, seriesSpeeds[shot]);
            if (!mainWindow.DoShot())
            {
                StopSeries();
                return;
            }
            // Counted only after a successful shot, so the stop message reports the shots actually
            // taken.
            shot++;
        }

        /// <summary>
        /// Ends the series: sets the selected speed back and transfers the queued pictures.
        /// </summary>
        private void StopSeries()
        {
            if (!running)
                return;
            running = false;
            timer_Shot.Stop();
            // Restores the speed read at Start.
            mainWindow.CamController.SetPropertyMappedValue(mainWindow.Dev, EXPOSURE_TIME, selectedSpeed);
            if (autoTransfer)
                TransferProgressDialog.TransferQueuedItems(mainWindow, this);
            label_Progress.Text = shot + " of " + seriesSpeeds.Count + " shots taken.";
            button_Start.Enabled = true;
            button_Stop.Enabled = false;
        }

        private void Click_Stop(object sender, EventArgs e)
        {
            StopSeries();
        }

        private void FormClosing_BracketingWindow(object sender, FormClosingEventArgs e)
        {
            StopSeries();
        }
    }
}
