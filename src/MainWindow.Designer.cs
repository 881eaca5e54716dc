namespace CameraConnect
{
	partial class MainWindow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxExposureMeteringMode = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonSync = new System.Windows.Forms.Button();
			this.comboBoxCompressionSettings = new System.Windows.Forms.ComboBox();
			this.comboBoxCaptureMode = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxFocusMeteringMode = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxExposureComp = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxFocusMode = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxWhiteBalance = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxISO = new System.Windows.Forms.ComboBox();
			this.comboBoxExposureMode = new System.Windows.Forms.ComboBox();
			this.comboBoxShutterSpeed = new System.Windows.Forms.ComboBox();
			this.comboBoxAperture = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.button_Shutter = new System.Windows.Forms.Button();
			this.download = new System.Windows.Forms.Button();
			this.previewButton = new System.Windows.Forms.Button();
			this.imageFiles = new System.Windows.Forms.ListBox();
			this.imagesPath = new System.Windows.Forms.TextBox();
			this.imageFilesWatcher = new System.IO.FileSystemWatcher();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showDeviceInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoShootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bracketingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.intervallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enterLicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.purchaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CheckBox_AutoTransfer = new System.Windows.Forms.CheckBox();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SelectFolderButton = new System.Windows.Forms.Button();
			this.previewNewestButton = new System.Windows.Forms.Button();
			this.refreshListButton = new System.Windows.Forms.Button();
			this.checkBox_JPEGOnly = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBox_AutoConnect = new System.Windows.Forms.CheckBox();
			this.label_Manufacturer = new System.Windows.Forms.Label();
			this.label_Description = new System.Windows.Forms.Label();
			this.button_Select = new System.Windows.Forms.Button();
			this.label_Camera = new System.Windows.Forms.Label();
			this.label_BatteryStatus = new System.Windows.Forms.Label();
			this.label_Status = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageFilesWatcher)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(108, 19);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(68, 13);
			label13.TabIndex = 18;
			label13.Text = "Image Folder";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.comboBoxExposureMeteringMode);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.buttonSync);
			this.panel1.Controls.Add(this.comboBoxCompressionSettings);
			this.panel1.Controls.Add(this.comboBoxCaptureMode);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.comboBoxFocusMeteringMode);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.comboBoxExposureComp);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.comboBoxFocusMode);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.comboBoxWhiteBalance);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.comboBoxISO);
			this.panel1.Controls.Add(this.comboBoxExposureMode);
			this.panel1.Controls.Add(this.comboBoxShutterSpeed);
			this.panel1.Controls.Add(this.comboBoxAperture);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.button_Shutter);
			this.panel1.Location = new System.Drawing.Point(12, 176);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(561, 226);
			this.panel1.TabIndex = 400;
			// 
			// comboBoxExposureMeteringMode
			// 
			this.comboBoxExposureMeteringMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExposureMeteringMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxExposureMeteringMode.FormattingEnabled = true;
			this.comboBoxExposureMeteringMode.Location = new System.Drawing.Point(419, 151);
			this.comboBoxExposureMeteringMode.Name = "comboBoxExposureMeteringMode";
			this.comboBoxExposureMeteringMode.Size = new System.Drawing.Size(121, 21);
			this.comboBoxExposureMeteringMode.TabIndex = 24;
			this.comboBoxExposureMeteringMode.SelectedIndexChanged += new System.EventHandler(this.ComboChange_ExpMetMode);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(290, 154);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(125, 13);
			this.label11.TabIndex = 23;
			this.label11.Text = "Exposure Metering Mode";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(289, 99);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(108, 13);
			this.label10.TabIndex = 22;
			this.label10.Text = "Compression Settings";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(289, 72);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(74, 13);
			this.label9.TabIndex = 21;
			this.label9.Text = "Capture Mode";
			// 
			// buttonSync
			// 
			this.buttonSync.Location = new System.Drawing.Point(431, 185);
			this.buttonSync.Name = "buttonSync";
			this.buttonSync.Size = new System.Drawing.Size(109, 23);
			this.buttonSync.TabIndex = 14;
			this.buttonSync.Text = "Synchronize";
			this.buttonSync.UseVisualStyleBackColor = true;
			this.buttonSync.Click += new System.EventHandler(this.Click_ButtonSync);
			// 
			// comboBoxCompressionSettings
			// 
			this.comboBoxCompressionSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCompressionSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxCompressionSettings.FormattingEnabled = true;
			this.comboBoxCompressionSettings.Location = new System.Drawing.Point(419, 96);
			this.comboBoxCompressionSettings.Name = "comboBoxCompressionSettings";
			this.comboBoxCompressionSettings.Size = new System.Drawing.Size(121, 21);
			this.comboBoxCompressionSettings.TabIndex = 11;
			this.comboBoxCompressionSettings.SelectedIndexChanged += new System.EventHandler(this.ComboChange_CompressionSettings);
			// 
			// comboBoxCaptureMode
			// 
			this.comboBoxCaptureMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCaptureMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxCaptureMode.FormattingEnabled = true;
			this.comboBoxCaptureMode.Location = new System.Drawing.Point(419, 69);
			this.comboBoxCaptureMode.Name = "comboBoxCaptureMode";
			this.comboBoxCaptureMode.Size = new System.Drawing.Size(121, 21);
			this.comboBoxCaptureMode.TabIndex = 10;
			this.comboBoxCaptureMode.SelectedIndexChanged += new System.EventHandler(this.ComboChange_CaptureMode);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(289, 45);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(110, 13);
			this.label8.TabIndex = 18;
			this.label8.Text = "Focus Metering Mode";
			// 
			// comboBoxFocusMeteringMode
			// 
			this.comboBoxFocusMeteringMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFocusMeteringMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxFocusMeteringMode.FormattingEnabled = true;
			this.comboBoxFocusMeteringMode.Location = new System.Drawing.Point(419, 42);
			this.comboBoxFocusMeteringMode.Name = "comboBoxFocusMeteringMode";
			this.comboBoxFocusMeteringMode.Size = new System.Drawing.Size(121, 21);
			this.comboBoxFocusMeteringMode.TabIndex = 9;
			this.comboBoxFocusMeteringMode.SelectedIndexChanged += new System.EventHandler(this.ComboChange_FocusMeteringMode);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 127);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(81, 13);
			this.label7.TabIndex = 16;
			this.label7.Text = "Exposure Comp";
			// 
			// comboBoxExposureComp
			// 
			this.comboBoxExposureComp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExposureComp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxExposureComp.FormattingEnabled = true;
			this.comboBoxExposureComp.Location = new System.Drawing.Point(103, 124);
			this.comboBoxExposureComp.Name = "comboBoxExposureComp";
			this.comboBoxExposureComp.Size = new System.Drawing.Size(85, 21);
			this.comboBoxExposureComp.TabIndex = 7;
			this.comboBoxExposureComp.SelectedIndexChanged += new System.EventHandler(this.ComboChange_ExposureComp);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(289, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 13);
			this.label6.TabIndex = 14;
			this.label6.Text = "Focus Mode";
			// 
			// comboBoxFocusMode
			// 
			this.comboBoxFocusMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFocusMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxFocusMode.FormattingEnabled = true;
			this.comboBoxFocusMode.Location = new System.Drawing.Point(419, 15);
			this.comboBoxFocusMode.Name = "comboBoxFocusMode";
			this.comboBoxFocusMode.Size = new System.Drawing.Size(121, 21);
			this.comboBoxFocusMode.TabIndex = 8;
			this.comboBoxFocusMode.SelectedIndexChanged += new System.EventHandler(this.ComboChange_FocusMode);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(289, 127);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "White Balance";
			// 
			// comboBoxWhiteBalance
			// 
			this.comboBoxWhiteBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWhiteBalance.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxWhiteBalance.FormattingEnabled = true;
			this.comboBoxWhiteBalance.Location = new System.Drawing.Point(419, 124);
			this.comboBoxWhiteBalance.Name = "comboBoxWhiteBalance";
			this.comboBoxWhiteBalance.Size = new System.Drawing.Size(121, 21);
			this.comboBoxWhiteBalance.TabIndex = 12;
			this.comboBoxWhiteBalance.SelectedIndexChanged += new System.EventHandler(this.ComboChange_WB);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 99);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(25, 13);
			this.label4.TabIndex = 10;
			this.label4.Text = "ISO";
			// 
			// comboBoxISO
			// 
			this.comboBoxISO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxISO.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxISO.FormattingEnabled = true;
			this.comboBoxISO.Location = new System.Drawing.Point(102, 96);
			this.comboBoxISO.Name = "comboBoxISO";
			this.comboBoxISO.Size = new System.Drawing.Size(86, 21);
			this.comboBoxISO.TabIndex = 6;
			this.comboBoxISO.SelectedIndexChanged += new System.EventHandler(this.ComboChange_ISO);
			// 
			// comboBoxExposureMode
			// 
			this.comboBoxExposureMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExposureMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxExposureMode.FormattingEnabled = true;
			this.comboBoxExposureMode.Location = new System.Drawing.Point(102, 15);
			this.comboBoxExposureMode.Name = "comboBoxExposureMode";
			this.comboBoxExposureMode.Size = new System.Drawing.Size(86, 21);
			this.comboBoxExposureMode.TabIndex = 3;
			this.comboBoxExposureMode.SelectedIndexChanged += new System.EventHandler(this.ComboChange_ExposureMode);
			// 
			// comboBoxShutterSpeed
			// 
			this.comboBoxShutterSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxShutterSpeed.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxShutterSpeed.FormattingEnabled = true;
			this.comboBoxShutterSpeed.Location = new System.Drawing.Point(102, 69);
			this.comboBoxShutterSpeed.Name = "comboBoxShutterSpeed";
			this.comboBoxShutterSpeed.Size = new System.Drawing.Size(86, 21);
			this.comboBoxShutterSpeed.TabIndex = 5;
			this.comboBoxShutterSpeed.SelectedIndexChanged += new System.EventHandler(this.ComboChange_ShutterSpeed);
			// 
			// comboBoxAperture
			// 
			this.comboBoxAperture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAperture.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxAperture.FormattingEnabled = true;
			this.comboBoxAperture.Location = new System.Drawing.Point(102, 42);
			this.comboBoxAperture.Name = "comboBoxAperture";
			this.comboBoxAperture.Size = new System.Drawing.Size(86, 21);
			this.comboBoxAperture.TabIndex = 4;
			this.comboBoxAperture.SelectedIndexChanged += new System.EventHandler(this.ComboChange_Aperture);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Aperture";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(75, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Shutter Speed";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Exposure Mode";
			// 
			// button_Shutter
			// 
			this.button_Shutter.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_Shutter.Location = new System.Drawing.Point(19, 170);
			this.button_Shutter.Name = "button_Shutter";
			this.button_Shutter.Size = new System.Drawing.Size(112, 38);
			this.button_Shutter.TabIndex = 13;
			this.button_Shutter.Text = "Shutter";
			this.button_Shutter.UseVisualStyleBackColor = true;
			this.button_Shutter.Click += new System.EventHandler(this.Click_Shutter);
			// 
			// download
			// 
			this.download.Location = new System.Drawing.Point(19, 107);
			this.download.Name = "download";
			this.download.Size = new System.Drawing.Size(124, 23);
			this.download.TabIndex = 17;
			this.download.Text = "Transfer All Images";
			this.download.UseVisualStyleBackColor = true;
			this.download.Click += new System.EventHandler(this.Click_DownloadNewImages);
			// 
			// previewButton
			// 
			this.previewButton.Location = new System.Drawing.Point(431, 107);
			this.previewButton.Name = "previewButton";
			this.previewButton.Size = new System.Drawing.Size(109, 23);
			this.previewButton.TabIndex = 20;
			this.previewButton.Text = "Preview Selected";
			this.previewButton.UseVisualStyleBackColor = true;
			this.previewButton.Click += new System.EventHandler(this.Click_PreviewImage);
			// 
			// imageFiles
			// 
			this.imageFiles.FormattingEnabled = true;
			this.imageFiles.Location = new System.Drawing.Point(182, 45);
			this.imageFiles.Name = "imageFiles";
			this.imageFiles.ScrollAlwaysVisible = true;
			this.imageFiles.Size = new System.Drawing.Size(233, 277);
			this.imageFiles.TabIndex = 100;
			this.imageFiles.TabStop = false;
			this.imageFiles.DoubleClick += new System.EventHandler(this.Click_PreviewImage);
			// 
			// imagesPath
			// 
			this.imagesPath.Location = new System.Drawing.Point(182, 16);
			this.imagesPath.Name = "imagesPath";
			this.imagesPath.Size = new System.Drawing.Size(175, 20);
			this.imagesPath.TabIndex = 15;
			this.imagesPath.TextChanged += new System.EventHandler(this.ChangedImagePath);
			// 
			// imageFilesWatcher
			// 
			this.imageFilesWatcher.EnableRaisingEvents = true;
			this.imageFilesWatcher.NotifyFilter = System.IO.NotifyFilters.FileName;
			this.imageFilesWatcher.SynchronizingObject = this;
			this.imageFilesWatcher.Renamed += new System.IO.RenamedEventHandler(this.Watcher_FileRenamed);
			this.imageFilesWatcher.Deleted += new System.IO.FileSystemEventHandler(this.Watcher_FileDeleted);
			this.imageFilesWatcher.Created += new System.IO.FileSystemEventHandler(this.Watcher_FileCreated);
			// 
			// menuStrip1
			// 
			this.menuStrip1.BackColor = System.Drawing.SystemColors.MenuBar;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceToolStripMenuItem,
            this.autoShootToolStripMenuItem,
            this.optionsToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(587, 24);
			this.menuStrip1.TabIndex = 10;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// deviceToolStripMenuItem
			// 
			this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showDeviceInfoToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
			this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
			this.deviceToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
			this.deviceToolStripMenuItem.Text = "Device";
			// 
			// showDeviceInfoToolStripMenuItem
			// 
			this.showDeviceInfoToolStripMenuItem.Name = "showDeviceInfoToolStripMenuItem";
			this.showDeviceInfoToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.showDeviceInfoToolStripMenuItem.Text = "Show Device Info";
			this.showDeviceInfoToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_ShowDeviceInfo);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_Exit);
			// 
			// autoShootToolStripMenuItem
			// 
			this.autoShootToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bracketingToolStripMenuItem,
            this.intervallToolStripMenuItem});
			this.autoShootToolStripMenuItem.Name = "autoShootToolStripMenuItem";
			this.autoShootToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
			this.autoShootToolStripMenuItem.Text = "Auto Shoot";
			// 
			// bracketingToolStripMenuItem
			// 
			this.bracketingToolStripMenuItem.Name = "bracketingToolStripMenuItem";
			this.bracketingToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.bracketingToolStripMenuItem.Text = "Bracketing";
			this.bracketingToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_Bracketing);
			// 
			// intervallToolStripMenuItem
			// 
			this.intervallToolStripMenuItem.Name = "intervallToolStripMenuItem";
			this.intervallToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.intervallToolStripMenuItem.Text = "Interval";
			this.intervallToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_Interval);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enterLicenseToolStripMenuItem,
            this.purchaseToolStripMenuItem,
            this.toolStripSeparator2,
            this.aboutToolStripMenuItem});
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			this.optionsToolStripMenuItem.Text = "Options";
			// 
			// enterLicenseToolStripMenuItem
			// 
			this.enterLicenseToolStripMenuItem.Name = "enterLicenseToolStripMenuItem";
			this.enterLicenseToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.enterLicenseToolStripMenuItem.Text = "License Info";
			this.enterLicenseToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_LicenseInfo);
			// 
			// purchaseToolStripMenuItem
			// 
			this.purchaseToolStripMenuItem.Name = "purchaseToolStripMenuItem";
			this.purchaseToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.purchaseToolStripMenuItem.Text = "How to Buy a License";
			this.purchaseToolStripMenuItem.Click += new System.EventHandler(this.Click_BuyLicense);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(184, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_About);
			// 
			// CheckBox_AutoTransfer
			// 
			this.CheckBox_AutoTransfer.AutoSize = true;
			this.CheckBox_AutoTransfer.Checked = true;
			this.CheckBox_AutoTransfer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CheckBox_AutoTransfer.Location = new System.Drawing.Point(19, 136);
			this.CheckBox_AutoTransfer.Name = "CheckBox_AutoTransfer";
			this.CheckBox_AutoTransfer.Size = new System.Drawing.Size(150, 17);
			this.CheckBox_AutoTransfer.TabIndex = 18;
			this.CheckBox_AutoTransfer.Text = "Auto Transfer new Images";
			this.CheckBox_AutoTransfer.UseVisualStyleBackColor = true;
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "Please select Folder where Images should be stored.";
			// 
			// SelectFolderButton
			// 
			this.SelectFolderButton.Location = new System.Drawing.Point(363, 14);
			this.SelectFolderButton.Name = "SelectFolderButton";
			this.SelectFolderButton.Size = new System.Drawing.Size(52, 23);
			this.SelectFolderButton.TabIndex = 16;
			this.SelectFolderButton.Text = "Select";
			this.SelectFolderButton.UseVisualStyleBackColor = true;
			this.SelectFolderButton.Click += new System.EventHandler(this.Click_FolderSelect);
			// 
			// previewNewestButton
			// 
			this.previewNewestButton.Location = new System.Drawing.Point(431, 136);
			this.previewNewestButton.Name = "previewNewestButton";
			this.previewNewestButton.Size = new System.Drawing.Size(109, 23);
			this.previewNewestButton.TabIndex = 21;
			this.previewNewestButton.Text = "Preview Newest";
			this.previewNewestButton.UseVisualStyleBackColor = true;
			this.previewNewestButton.Click += new System.EventHandler(this.Click_PreviewNewestImage);
			// 
			// refreshListButton
			// 
			this.refreshListButton.Location = new System.Drawing.Point(421, 299);
			this.refreshListButton.Name = "refreshListButton";
			this.refreshListButton.Size = new System.Drawing.Size(75, 23);
			this.refreshListButton.TabIndex = 22;
			this.refreshListButton.Text = "Refresh List";
			this.refreshListButton.UseVisualStyleBackColor = true;
			this.refreshListButton.Click += new System.EventHandler(this.Click_RefreshList);
			// 
			// checkBox_JPEGOnly
			// 
			this.checkBox_JPEGOnly.AutoSize = true;
			this.checkBox_JPEGOnly.Location = new System.Drawing.Point(19, 160);
			this.checkBox_JPEGOnly.Name = "checkBox_JPEGOnly";
			this.checkBox_JPEGOnly.Size = new System.Drawing.Size(111, 17);
			this.checkBox_JPEGOnly.TabIndex = 19;
			this.checkBox_JPEGOnly.Text = "Only transfer .JPG";
			this.checkBox_JPEGOnly.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.checkBox_AutoConnect);
			this.panel2.Controls.Add(this.label_Manufacturer);
			this.panel2.Controls.Add(this.label_Description);
			this.panel2.Controls.Add(this.button_Select);
			this.panel2.Controls.Add(this.label_Camera);
			this.panel2.Location = new System.Drawing.Point(12, 37);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(561, 90);
			this.panel2.TabIndex = 200;
			// 
			// checkBox_AutoConnect
			// 
			this.checkBox_AutoConnect.AutoSize = true;
			this.checkBox_AutoConnect.Location = new System.Drawing.Point(449, 14);
			this.checkBox_AutoConnect.Name = "checkBox_AutoConnect";
			this.checkBox_AutoConnect.Size = new System.Drawing.Size(91, 17);
			this.checkBox_AutoConnect.TabIndex = 2;
			this.checkBox_AutoConnect.Text = "Auto Connect";
			this.checkBox_AutoConnect.UseVisualStyleBackColor = true;
			// 
			// label_Manufacturer
			// 
			this.label_Manufacturer.Location = new System.Drawing.Point(17, 38);
			this.label_Manufacturer.Name = "label_Manufacturer";
			this.label_Manufacturer.Size = new System.Drawing.Size(523, 13);
			this.label_Manufacturer.TabIndex = 5;
			this.label_Manufacturer.Text = "Manufacturer:";
			// 
			// label_Description
			// 
			this.label_Description.Location = new System.Drawing.Point(17, 61);
			this.label_Description.Name = "label_Description";
			this.label_Description.Size = new System.Drawing.Size(523, 13);
			this.label_Description.TabIndex = 4;
			this.label_Description.Text = "Description:";
			// 
			// button_Select
			// 
			this.button_Select.Location = new System.Drawing.Point(367, 10);
			this.button_Select.Name = "button_Select";
			this.button_Select.Size = new System.Drawing.Size(75, 23);
			this.button_Select.TabIndex = 1;
			this.button_Select.Text = "Select";
			this.button_Select.UseVisualStyleBackColor = true;
			this.button_Select.Click += new System.EventHandler(this.Click_SelectDevice);
			// 
			// label_Camera
			// 
			this.label_Camera.Location = new System.Drawing.Point(17, 15);
			this.label_Camera.Name = "label_Camera";
			this.label_Camera.Size = new System.Drawing.Size(340, 13);
			this.label_Camera.TabIndex = 0;
			this.label_Camera.Text = "Camera:";
			// 
			// label_BatteryStatus
			// 
			this.label_BatteryStatus.Location = new System.Drawing.Point(462, 10);
			this.label_BatteryStatus.Name = "label_BatteryStatus";
			this.label_BatteryStatus.Size = new System.Drawing.Size(78, 13);
			this.label_BatteryStatus.TabIndex = 6;
			this.label_BatteryStatus.Text = "Battery: xxx";
			this.label_BatteryStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label_Status
			// 
			this.label_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_Status.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label_Status.Location = new System.Drawing.Point(16, 10);
			this.label_Status.Name = "label_Status";
			this.label_Status.Size = new System.Drawing.Size(440, 13);
			this.label_Status.TabIndex = 3;
			this.label_Status.Text = "Status: Disconnected";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.label_Status);
			this.panel3.Controls.Add(this.label_BatteryStatus);
			this.panel3.Location = new System.Drawing.Point(12, 133);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(561, 37);
			this.panel3.TabIndex = 300;
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.imageFiles);
			this.panel4.Controls.Add(this.download);
			this.panel4.Controls.Add(label13);
			this.panel4.Controls.Add(this.previewButton);
			this.panel4.Controls.Add(this.imagesPath);
			this.panel4.Controls.Add(this.checkBox_JPEGOnly);
			this.panel4.Controls.Add(this.CheckBox_AutoTransfer);
			this.panel4.Controls.Add(this.refreshListButton);
			this.panel4.Controls.Add(this.SelectFolderButton);
			this.panel4.Controls.Add(this.previewNewestButton);
			this.panel4.Location = new System.Drawing.Point(12, 408);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(561, 344);
			this.panel4.TabIndex = 500;
			// 
			// MainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ClientSize = new System.Drawing.Size(587, 764);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "MainWindow";
			this.Text = "cameraCONNECT";
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.Shown += new System.EventHandler(this.MainWindow_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosing_MainWindow);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageFilesWatcher)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxAperture;
		private System.Windows.Forms.ComboBox comboBoxShutterSpeed;
		private System.Windows.Forms.ComboBox comboBoxExposureMode;
		private System.Windows.Forms.Button download;
		private System.Windows.Forms.Button button_Shutter;
		private System.Windows.Forms.Button previewButton;
		private System.Windows.Forms.ListBox imageFiles;
		private System.Windows.Forms.TextBox imagesPath;
		private System.IO.FileSystemWatcher imageFilesWatcher;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem purchaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem enterLicenseToolStripMenuItem;
		private System.Windows.Forms.CheckBox CheckBox_AutoTransfer;
		private System.Windows.Forms.Button SelectFolderButton;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Button previewNewestButton;
		private System.Windows.Forms.Button refreshListButton;
		private System.Windows.Forms.CheckBox checkBox_JPEGOnly;
		private System.Windows.Forms.Button buttonSync;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBoxISO;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxWhiteBalance;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxFocusMode;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxExposureComp;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBoxCompressionSettings;
		private System.Windows.Forms.ComboBox comboBoxCaptureMode;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBoxFocusMeteringMode;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button_Select;
		private System.Windows.Forms.Label label_Camera;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label_Manufacturer;
		private System.Windows.Forms.Label label_Description;
		private System.Windows.Forms.Label label_Status;
		private System.Windows.Forms.Label label_BatteryStatus;
		private System.Windows.Forms.CheckBox checkBox_AutoConnect;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showDeviceInfoToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ComboBox comboBoxExposureMeteringMode;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ToolStripMenuItem autoShootToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bracketingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem intervallToolStripMenuItem;
	}
}
