/*
 * Runs a timed series of camera shots. Click_Start takes the first picture at once through
 * Tick_Shot and starts the timer, whose ticks take each further picture through the main window.
 * The tick after the last shot ends the series in StopSeries, which the Stop button and closing
 * the window also call. With automatic transfer on, the main window queues new pictures during the
 * series, and StopSeries transfers them at the end.
 */
using System;
using System.Windows.Forms;
using log4net;

namespace CameraConnect
{
    /// <summary>
    /// Takes one picture every chosen interval, for a chosen number of shots, until done or stopped.
    /// </summary>
    public class IntervalWindow : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label_Interval;
        private System.Windows.Forms.NumericUpDown numericUpDown_Interval;
        private System.Windows.Forms.Label label_Shots;
        private System.Windows.Forms.NumericUpDown numericUpDown_Shots;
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
            this.label_Interval = new System.Windows.Forms.Label();
            this.numericUpDown_Interval = new System.Windows.Forms.NumericUpDown();
            this.label_Shots = new System.Windows.Forms.Label();
            this.numericUpDown_Shots = new System.Windows.Forms.NumericUpDown();
            this.label_Progress = new System.Windows.Forms.Label();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.timer_Shot = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Interval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Shots)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Interval
            // 
            this.label_Interval.AutoSize = true;
            this.label_Interval.Location = new System.Drawing.Point(12, 14);
            this.label_Interval.Name = "label_Interval";
            this.label_Interval.Size = new System.Drawing.Size(110, 13);
            this.label_Interval.TabIndex = 0;
            this.label_Interval.Text = "Interval (seconds)";
            // 
            // numericUpDown_Interval
            // 
            this.numericUpDown_Interval.Location = new System.Drawing.Point(160, 12);
            this.numericUpDown_Interval.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericUpDown_Interval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_Interval.Name = "numericUpDown_Interval";
            this.numericUpDown_Interval.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_Interval.TabIndex = 1;
            this.numericUpDown_Interval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label_Shots
            // 
            this.label_Shots.AutoSize = true;
            this.label_Shots.Location = new System.Drawing.Point(12, 40);
            this.label_Shots.Name = "label_Shots";
            this.label_Shots.Size = new System.Drawing.Size(88, 13);
            this.label_Shots.TabIndex = 2;
            this.label_Shots.Text = "Number of shots";
            // 
            // numericUpDown_Shots
            // 
            this.numericUpDown_Shots.Location = new System.Drawing.Point(160, 38);
            this.numericUpDown_Shots.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numericUpDown_Shots.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_Shots.Name = "numericUpDown_Shots";
            this.numericUpDown_Shots.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_Shots.TabIndex = 3;
            this.numericUpDown_Shots.Value = new decimal(new int[] { 10, 0, 0, 0 });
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
            this.timer_Shot.Tick += new System.EventHandler(this.Tick_Shot);
            // 
            // IntervalWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(284, 139);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.label_Progress);
            this.Controls.Add(this.numericUpDown_Shots);
            this.Controls.Add(this.label_Shots);
            this.Controls.Add(this.numericUpDown_Interval);
            this.Controls.Add(this.label_Interval);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntervalWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Interval";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosing_IntervalWindow);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Interval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Shots)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private static readonly ILog log = LogManager.GetLogger(typeof(IntervalWindow));
        /// <summary>Time after the last shot before its picture is transferred.</summary>
        private const int FINISH_DELAY_MS = 1000;
        private MainWindow mainWindow = null;
        private bool autoTransfer = false;
        /// <summary>
        /// Set by Click_Start and cleared by StopSeries, so a second stop does nothing, such as
        /// closing the window after the series has ended.
        /// </summary>
        private bool running = false;
        private int shots = 0;
        private int shot = 0;

        public IntervalWindow(MainWindow mainWindow, bool autoTransfer)
        {
            InitializeComponent();
            this.mainWindow = mainWindow;
            this.autoTransfer = autoTransfer;
        }

        private void Click_Start(object sender, EventArgs e)
        {
            // Without a connected device the click does nothing, not even a message.
            if (!mainWindow.IsDeviceConnected())
                return;

            shots = (int)numericUpDown_Shots.Value;
            shot = 0;
            log.Debug("Click_Start: " + shots + " shots every " + numericUpDown_Interval.Value + " s");
            if (autoTransfer)
                mainWindow.QueueTransfers = true;
            running = true;
            button_Start.Enabled = false;
            button_Stop.Enabled = true;
            // The field allows 1 to 3600 seconds, so the interval is 1000 to 3,600,000 ms.
            timer_Shot.Interval = (int)numericUpDown_Interval.Value * 1000;
            // The first picture is taken at once, not one interval later: with 3 shots every 10 s,
            // pictures come at 0, 10 and 20 s.
            Tick_Shot(this, EventArgs.Empty);
            timer_Shot.Start();
        }

        private void Tick_Shot(object sender, EventArgs e)
        {
            // This is reached on the tick after the last shot, which comes FINISH_DELAY_MS later;
            // in the example above the series ends at 21 s.
            if (shot == shots)
            {
                StopSeries();
                return;
            }
            // A failed shot ends the series early, and shot keeps the count of pictures actually
            // taken.
            if (!mainWindow.DoShot())
            {
                StopSeries();
                return;
            }
            shot++;
            label_Progress.Text = String.Format("Picture {0} of {1} taken at {2:T}", shot, shots, DateTime.Now);
            if (shot == shots)
                timer_Shot.Interval = FINISH_DELAY_MS;
        }

        /// <summary>
        /// Ends the series and transfers the queued pictures.
        /// </summary>
        private void StopSeries()
        {
            if (!running)
                return;
            running = false;
            timer_Shot.Stop();
            if (autoTransfer)
                TransferProgressDialog.TransferQueuedItems(mainWindow, this);
            label_Progress.Text = shot + " of " + shots + " pictures taken.";
            button_Start.Enabled = true;
            button_Stop.Enabled = false;
        }

        private void Click_Stop(object sender, EventArgs e)
        {
            StopSeries();
        }

        private void FormClosing_IntervalWindow(object sender, FormClosingEventArgs e)
        {
            StopSeries();
        }
    }
}
