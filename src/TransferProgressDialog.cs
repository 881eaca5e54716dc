/*
 * Copies camera items to the image folder while showing progress. Both constructors end with a
 * sorted list of items keyed by file name. The short constructor builds it from the camera items
 * whose names the folder lacks, and TransferQueuedItems builds it from the items the main window
 * queued during a series. When the dialog is shown, its handler transfers each item in key order,
 * using a sequence-numbered name when the name is taken. It then reports the count to the main
 * window and closes, which ends ShowDialog for the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WIA;
using log4net;

namespace CameraConnect
{
    /// <summary>
    /// Transfers camera items into the image folder, file by file, and closes itself when done.
    /// </summary>
    public class TransferProgressDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label_File;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// Separates a file name from the sequence number that a second file of that name gets.
        /// </summary>
        private const string SEQUENCE_SEPARATOR = "-";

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
            this.label_File = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label_File
            // 
            this.label_File.Location = new System.Drawing.Point(12, 9);
            this.label_File.Name = "label_File";
            this.label_File.Size = new System.Drawing.Size(360, 20);
            this.label_File.TabIndex = 0;
            this.label_File.Text = "Transferring...";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 35);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 23);
            this.progressBar.TabIndex = 1;
            // 
            // TransferProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(384, 70);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label_File);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer Images";
            this.Shown += new System.EventHandler(this.Shown_TransferProgressDialog);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private static readonly ILog log = LogManager.GetLogger(typeof(TransferProgressDialog));
        private MainWindow mainWindow = null;
        private SortedList<string, Item> items = null;
        private string path = null;

        /// <summary>
        /// Transfers the camera's items whose names the image folder doesn't hold yet.
        /// </summary>
        public TransferProgressDialog(MainWindow mainWindow, string path)
            : this(mainWindow, GetNewItems(mainWindow), path)
        {
        }

        /// <summary>
        /// Transfers the items, each saved under its key.
        /// </summary>
        public TransferProgressDialog(MainWindow mainWindow, SortedList<string, Item> items, string path)
        {
            InitializeComponent();
            this.mainWindow = mainWindow;
            this.items = items;
            this.path = path;
        }

        private static SortedList<string, Item> GetNewItems(MainWindow mainWindow)
        {
            SortedList<string, Item> items = mainWindow.GetListOfItemsOnCamera();
            // Names are compared ignoring case, so IMG_1.JPG on the camera matches img_1.jpg in
            // the folder.
            HashSet<string> folderNames = new HashSet<string>(mainWindow.ReadImageDirectory(true), StringComparer.InvariantCultureIgnoreCase);
            // The keys are copied to a list first, since removing from the SortedList while
            // enumerating its keys would throw.
            foreach (string name in new List<string>(items.Keys))
            {
                if (folderNames.Contains(name))
                    items.Remove(name);
            }
            return items;
        }

        /// <summary>
        /// After a series shot with QueueTransfers on: transfers the queued items into the image folder,
        /// refreshes the list and fires the transfer-complete event.
        /// </summary>
        internal static void TransferQueuedItems(MainWindow mainWindow, IWin32Window owner)
        {
            SortedList<string, Item> queued = mainWindow.GetQueuedItems();
            // Queueing is switched off before the empty check, so it ends even when nothing was
            // queued.
            mainWindow.QueueTransfers = false;
            if (queued.Count == 0)
                return;
            TransferProgressDialog dlg = new TransferProgressDialog(mainWindow, queued, mainWindow.GetImagePath());
            // Blocks until the Shown handler has transferred everything and closed the dialog;
            // only then is the list refreshed and the event fired.
            dlg.ShowDialog(owner);
            mainWindow.FireTransferCompleteEvent(mainWindow.RefreshImagesListBox());
        }

        /// <summary>
        /// The file to save to; a name that the folder holds already gets the next sequence number.
        /// </summary>
        private string GetTargetFileName(string name)
        {
            string fileName = Path.Combine(path, name);
            if (!File.Exists(fileName))
                return fileName;
            // With IMG_1.JPG present and a highest sequence number of 4, the name becomes
            // IMG_1-005, then SequencePostfix, then .JPG. The format pads to three digits, and a
            // number of 1000 or more gives four.
            int sequenceNumber = mainWindow.GetHighestSequenceNumber() + 1;
            return Path.Combine(path, Path.GetFileNameWithoutExtension(name) + SEQUENCE_SEPARATOR + sequenceNumber.ToString("000")
                + Properties.Settings.Default.SequencePostfix + Path.GetExtension(name));
        }

        private void Shown_TransferProgressDialog(object sender, EventArgs e)
        {
            int transferred = 0;
            progressBar.Maximum = items.Count;
            foreach (KeyValuePair<string, Item> entry in items)
            {
                label_File.Text = String.Format("Transferring {0} ({1} of {2})", entry.Key, progressBar.Value + 1, items.Count);
                // Repaints now, since the transfer runs on the UI thread and would otherwise keep
                // the label from updating.
                Update();
                try
                {
                    string fileName = GetTargetFileName(entry.Key);
                    ImageFile image = (ImageFile)entry.Value.Transfer();
                    image.SaveFile(fileName);
                    log.Debug("Transferred " + entry.Key + " to " + fileName);
                    transferred++;
                }
                catch (Exception ex)
                {
                    log.Error("Shown_TransferProgressDialog: " + entry.Key, ex);
                    // A failed item is reported and skipped, and the loop goes on with the next
                    // one.
                    Utils.ErrorMessageBox("File " + entry.Key + " could not be transferred: " + ex.Message);
                }
                // Advanced for failures too, so the bar reaches its maximum and the label's count
                // stays in step; transferred counts only successes.
                progressBar.Value++;
            }
            mainWindow.TxnFiles = transferred;
            Close();
        }
    }
}
