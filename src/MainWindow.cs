/*
 * Hosts the main camera window: it connects to a WIA camera, mirrors the camera's settings into
 * combo boxes, fires the shutter, and transfers new pictures into a local image folder that it
 * lists and previews. WIA device-manager events arrive at Event_DeviceManagerDispatcher, which
 * routes them to the connect, disconnect and item-created handlers. DeviceIsConnected and
 * DisconnectDevice switch the whole form between its connected and disconnected states. The
 * initializingControls flag is checked by every camera-facing handler, so filling the controls
 * from the camera does not write the values straight back. A FileSystemWatcher on the image folder
 * runs only while no camera is connected; while one is, finished transfers are announced through
 * the static transferCompleteEvent instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WIA;
using log4net;

namespace CameraConnect
{
	/// <summary>
	/// Signature of the static transferCompleteEvent; the args carry only the name of the file that
	/// arrived, not the folder it is in.
	/// </summary>
	public delegate void FileTransferCompleteEventHandler(object sender, FileTransferCompleteEventArgs e);

	public class FileTransferCompleteEventArgs : EventArgs
	{
		private string fileName;
		public FileTransferCompleteEventArgs(string fileName)
		{
			this.fileName = fileName;
		}
		public string FileName { get { return this.fileName; } }
	}

	public partial class MainWindow : Form
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(MainWindow));
		/// <summary>
		/// Passed as the event ID when auto connect runs at start-up, so Event_DeviceConnected can
		/// tell it from a real plug-in event and suppress the failure message box.
		/// </summary>
		private const string AUTO_CONNECT_ON_START = "AutoConnectOnStart_Event";
		/// <summary>
		/// Item property names read through CameraController in AddItemToList; the flags value
		/// decides whether an item is transferred at all.
		/// </summary>
		private const string PROP_ITEM_FLAGS = "Item Flags";
		private const string PROP_ITEM_NAME = "Item Name";
		private const string PROP_ITEM_EXTENSION = "Filename extension";
		/// <summary>
		/// WIA objects created in InitializeWIA; they stay null if WIA could not be initialised.
		/// </summary>
		private CommonDialogClass commonDlg = null;
		private DeviceManager devManager = null;
		/// <summary>
		/// The connected camera, set by DeviceIsConnected and read through Dev; DisconnectDevice
		/// does not clear it, so deviceConnected is the flag that tells whether a camera is usable.
		/// </summary>
		private Device device = null;
		private bool deviceConnected = false;
		private PreviewWindow previewWin = null;
		private CameraController camController = null;
		/// <summary>
		/// Display text such as 'Camera Profile: Generic', built in PopulateDevicesValues and reset
		/// to empty by ClearDeviceValues.
		/// </summary>
		private string cameraProfile = "";
		/// <summary>
		/// 0 means a valid license; the value is -1 until the constructor computes it, and it is
		/// recomputed after the license dialog closes.
		/// </summary>
		private int licenseStatus = -1;
		private int txnFiles = 0;
		/// <summary>
		/// While true, Event_ItemCreated only records new item IDs in queuedFiles instead of
		/// transferring them; GetQueuedItems later resolves them.
		/// </summary>
		private bool queueTransfers = false;
		private List<string> queuedFiles = new List<string>();
		/// <summary>
		/// True while DeviceIsConnected fills the controls; every combo handler, the shutter and
		/// sync buttons, and Event_ItemCreated return early while it is set.
		/// </summary>
		private bool initializingControls = false;

		/// <summary>
		/// Turning queueing on empties the queue; turning it off keeps the collected IDs so they
		/// can still be fetched with GetQueuedItems.
		/// </summary>
		internal bool QueueTransfers { get { return this.queueTransfers; } set { this.queueTransfers = value; if (value) { queuedFiles.Clear(); } } }
		internal Device Dev { get { return this.device; } set { this.device = value; } }
		internal CommonDialogClass CommonDlg { get { return this.commonDlg; } set { this.commonDlg = value; } }
		internal CameraController CamController { get { return this.camController; } set { this.camController = value; } }
		public string CameraProfile { get { return this.cameraProfile; } set { this.cameraProfile = value; } }
		public int TxnFiles { get { return this.txnFiles; } set { this.txnFiles = value; } }
		/// <summary>
		/// Static, so its subscribers are shared by every MainWindow instance; it is raised only
		/// through FireTransferCompleteEvent.
		/// </summary>
		public static event FileTransferCompleteEventHandler transferCompleteEvent;

		/// <summary>
		/// Main constructor
		/// </summary>
		public MainWindow()
		{
			log.Debug("MainWindow: ctor");
			// The license status must be known before SetWindowTitle runs below.
			licenseStatus = Evsatra.Security.EncrytionMP.IsLicenseFileValid(LicenseWindow.GetFullLicenseFilename(), 1, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
			InitializeComponent();
			SetWindowTitle();

			// Check the last image path used.
			if (Properties.Settings.Default.UserImagePath == null || Properties.Settings.Default.UserImagePath.Equals("XXXNOTSET"))
			{
				// 'XXXNOTSET' marks a path that was never chosen; it and null fall back to the
				// user's Pictures folder.
				Properties.Settings.Default.UserImagePath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			}

			// A stored path that no longer exists falls back first to Pictures and, if even that
			// is missing, to C:\; each step tells the user.
			if (!Directory.Exists(Properties.Settings.Default.UserImagePath))
			{
				Utils.ErrorMessageBox("Image path '" + Properties.Settings.Default.UserImagePath + "' is invalid. Image path will be set to default.");
				Properties.Settings.Default.UserImagePath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

				// Check second time
				if (!Directory.Exists(Properties.Settings.Default.UserImagePath))
				{
					Utils.ErrorMessageBox("Image path '" + Properties.Settings.Default.UserImagePath + "' is invalid. Image path will be set to C:\\");
					Properties.Settings.Default.UserImagePath = "C:\\";
				}
			}
			// Setting the text fires ChangedImagePath, which stores the path, points the watcher
			// at it and fills the file list.
			imagesPath.Text = Properties.Settings.Default.UserImagePath;
			checkBox_AutoConnect.Checked = Properties.Settings.Default.AutoConnect;
			CheckBox_AutoTransfer.Checked = Properties.Settings.Default.AutoTransfer;
			checkBox_JPEGOnly.Checked = Properties.Settings.Default.TransferJPEGOnly;
			// The camera buttons and auto-shoot menus start disabled; only DeviceIsConnected
			// enables them, and only for a device that offers the matching commands.
			camController = new CameraController(this);
			ResetCameraInfoLabels();
			ClearDeviceValues();
			button_Shutter.Enabled = false;
			buttonSync.Enabled = false;
			bracketingToolStripMenuItem.Enabled = false;
			intervallToolStripMenuItem.Enabled = false;
			button_Select.Focus();
		}

		private void SetWindowTitle()
		{
			if (IsLicenseValid())
				this.Text = "cameraCONNECT";
			else
				this.Text = "cameraCONNECT - DEMO VERSION";
		}

		/// <summary>
		/// Only status 0 counts as licensed; any other value shows the demo title and the demo
		/// warnings.
		/// </summary>
		public bool IsLicenseValid() { return (licenseStatus == 0); }
		public int GetLicenseStatus() { return licenseStatus; }

		public string GetSelectedShutterSpeed()
		{
			// Calls ToString on the selection, so a shutter speed must be selected; after
			// AdaptControlsToExposureMode empties this box there is none.
			return comboBoxShutterSpeed.SelectedItem.ToString();
		}

		private void DeviceIsConnected(Device newDevice)
		{
			// A null device leaves the form in its current state.
			if (newDevice == null)
				return;

			Dev = newDevice;

			deviceConnected = true;

			// Set before the combos are filled, so the SelectedIndexChanged handlers triggered by
			// SetAllControls do not send the values back to the camera and item events arriving
			// meanwhile are ignored.
			initializingControls = true;

			// The folder watcher stays off while a camera is connected, because transfers then
			// announce their files themselves; DisconnectDevice turns it back on.
			imageFilesWatcher.EnableRaisingEvents = false;

			// The ID and name are saved for auto connect, for the camera profile lookup and for
			// unregistering the events in DisconnectDevice.
			Properties.Settings.Default.DeviceID = Dev.DeviceID;
			Properties.Settings.Default.DeviceName = camController.GetPropertyValue(Dev, "Name");

			// Subscribes to the two per-device event IDs that Event_DeviceManagerDispatcher routes
			// to Event_ItemCreated and Event_DeviceDisconnected.
			devManager.RegisterEvent("{4C8F4EF5-E14F-11D2-B326-00C04F68CE61}", Dev.DeviceID);
			devManager.RegisterEvent("{143E4E83-6497-11D2-A231-00C04FA31809}", Dev.DeviceID);

			label_Status.Text = "Status: Connected";
			label_Camera.Text = "Camera: " + camController.GetPropertyValue(Dev, "Name");
			label_Manufacturer.Text = "Manufacturer: " + camController.GetPropertyValue(Dev, "Manufacturer");
			label_Description.Text = "Description: " + camController.GetPropertyValue(Dev, "Description");
			label_BatteryStatus.Text = "Battery: " + camController.GetPropertyValue(Dev, "Battery Status") + "%";
			// Order matters: the lists must be filled before SetAllControls can select the current
			// values, and AdaptControlsToExposureMode runs last because it empties and disables
			// boxes that SetAllControls may just have enabled.
			PopulateDevicesValues(Dev);
			SetAllControls(Dev);

			AdaptControlsToExposureMode();

			// The shutter button and auto-shoot menus are enabled only if the camera lists the
			// command that Click_Shutter and DoShot execute; Synchronize needs the command
			// Click_ButtonSync executes.
			foreach (DeviceCommand dc in Dev.Commands)
			{
				if (dc.CommandID.Equals("{AF933CAC-ACAD-11D2-A093-00C04F72DC3C}"))
				{
					button_Shutter.Enabled = true;
					bracketingToolStripMenuItem.Enabled = true;
					intervallToolStripMenuItem.Enabled = true;
					button_Shutter.Focus();
				}
				if (dc.CommandID.Equals("{9B26B7B2-ACAD-11D2-A093-00C04F72DC3C}"))
					buttonSync.Enabled = true;
			}

			initializingControls = false;
		}


		private void AdaptControlsToExposureMode()
		{
			// A disables shutter speed, S disables aperture and P disables both, each appending
			// the same note to the status label; any other mode, such as M, leaves the boxes as
			// SetAllControls set them.
			if (camController.GetPropertyMappedValue(device, "Exposure Mode").Equals("A"))
			{
				// Remove Shutter Speed
				label_Status.Text = label_Status.Text + " (Camera not in Mode M, some controls are not available)";
				comboBoxShutterSpeed.Items.Clear();
				comboBoxShutterSpeed.ResetText();
				comboBoxShutterSpeed.Enabled = false;
			}
			if (camController.GetPropertyMappedValue(device, "Exposure Mode").Equals("S"))
			{
				// Remove Aperture
				label_Status.Text = label_Status.Text + " (Camera not in Mode M, some controls are not available)";
				comboBoxAperture.Items.Clear();
				comboBoxAperture.ResetText();
				comboBoxAperture.Enabled = false;
			}
			if (camController.GetPropertyMappedValue(device, "Exposure Mode").Equals("P"))
			{
				// Remove Aperture Shutter
				label_Status.Text = label_Status.Text + " (Camera not in Mode M, some controls are not available)";
				comboBoxShutterSpeed.Items.Clear();
				comboBoxShutterSpeed.ResetText();
				comboBoxShutterSpeed.Enabled = false;
				comboBoxAperture.Items.Clear();
				comboBoxAperture.ResetText();
				comboBoxAperture.Enabled = false;
			}
		}


		/// <summary>
		/// Connects to the passed in device
		/// </summary>
		private Device ConnectDevice(string strDeviceID, string strDeviceName, bool showMessageOnError)
		{
			// Returns null for an empty ID or the 'XXXNOTSET' marker without touching WIA.
			Device newDevice = null;

			if (String.IsNullOrEmpty(strDeviceID))
				return newDevice;
			if (strDeviceID.Equals("XXXNOTSET"))
				return newDevice;

			// Search the device.
			try
			{
				// Connects the device info whose ID matches; an exception while enumerating or
				// connecting is only logged and leaves the result null.
				foreach (DeviceInfo deviceinfo in devManager.DeviceInfos)
				{
					if (strDeviceID.Equals(deviceinfo.DeviceID))
						newDevice = deviceinfo.Connect();
				}
			}
			catch (Exception e)
			{
				log.Error("ConnectDevice: strDeviceID=" + strDeviceID + " strDeviceName=" + strDeviceName, e);
			}

			// The message is optional so that the silent auto connect at start-up does not raise
			// it.
			if (newDevice == null && showMessageOnError)
				Utils.ErrorMessageBox("Cant auto connect to device: " + strDeviceName);

			return newDevice;
		}


		/// <summary>
		/// Disconnect the connected devices
		/// </summary>
		private void DisconnectDevice()
		{
			// Unregister Events
			devManager.UnregisterEvent("{4C8F4EF5-E14F-11D2-B326-00C04F68CE61}", Properties.Settings.Default.DeviceID);
			// Unregistering uses the saved device ID, the same one DeviceIsConnected registered,
			// not the ID of the disconnect event.
			devManager.UnregisterEvent("{143E4E83-6497-11D2-A231-00C04FA31809}", Properties.Settings.Default.DeviceID);
			// Turning the folder watcher back on restores file notifications, since no transfers
			// from the camera announce files any more.
			imageFilesWatcher.EnableRaisingEvents = true;
			// Reset
			deviceConnected = false;
			// Clearing the labels and combos and resetting the controller returns the form to the
			// state the constructor leaves it in.
			ResetCameraInfoLabels();
			ClearDeviceValues();
			camController.Reset();
			button_Shutter.Enabled = false;
			buttonSync.Enabled = false;
			bracketingToolStripMenuItem.Enabled = false;
			intervallToolStripMenuItem.Enabled = false;
			button_Select.Focus();
		}

		private void ResetCameraInfoLabels()
		{
			label_Status.Text = "Status: Disconnected";
			label_Camera.Text = "Camera:";
			label_Manufacturer.Text = "Manufacturer:";
			label_Description.Text = "Description:";
			label_BatteryStatus.Text = "";
		}

		private void MainWindow_Load(object sender, EventArgs e)
		{
			// The license agreement dialog is modal and runs before WIA starts, on every start
			// until the setting is accepted.
			if (!Properties.Settings.Default.LAaccepted)
			{
				LicenseConfirmWindow confirmWin = new LicenseConfirmWindow();
				confirmWin.ShowDialog(this);
			}

			InitializeWIA();
		}

		/// <summary>
		/// Creates the WIA device manager and dialog, and listens for cameras being plugged in
		/// </summary>
		private void InitializeWIA()
		{
			try
			{
				devManager = new DeviceManager();
				commonDlg = new CommonDialogClass();
				// Registers the connect event ID for any device ('*'); the per-device events are
				// added only in DeviceIsConnected.
				devManager.RegisterEvent("{A28BBADE-64B6-11D2-A231-00C04FA31809}", "*");
				devManager.OnEvent += new _IDeviceManagerEvents_OnEventEventHandler(Event_DeviceManagerDispatcher);
			}
			catch (Exception ex)
			{
				// On failure the manager may be null or lack its handler; only the log entry and
				// the message are produced.
				log.Error("InitializeWIA", ex);
				Utils.ErrorMessageBox("WIA could not be initialized: " + ex.Message);
			}
		}

		private void MainWindow_Shown(object sender, EventArgs e)
		{
			// Lets the form paint before the folder scan and a possible connection attempt block
			// the UI thread.
			Application.DoEvents();
			RefreshImagesListBox();
			imageFilesWatcher.EnableRaisingEvents = true;

			// Auto connect at start reuses the connect handler with the start-up marker as event
			// ID, so a missing camera fails silently.
			if (checkBox_AutoConnect.Checked)
				Event_DeviceConnected(AUTO_CONNECT_ON_START, Properties.Settings.Default.DeviceID, "none");
		}

		private void ClearDeviceValues()
		{
			// Empties and disables all eleven setting combos; SetAllControls re-enables those the
			// camera reports as writable.
			cameraProfile = "";
			comboBoxAperture.Items.Clear();
			comboBoxAperture.ResetText();
			comboBoxAperture.Enabled = false;
			comboBoxShutterSpeed.Items.Clear();
			comboBoxShutterSpeed.ResetText();
			comboBoxShutterSpeed.Enabled = false;
			comboBoxISO.Items.Clear();
			comboBoxISO.ResetText();
			comboBoxISO.Enabled = false;
			comboBoxExposureMode.Items.Clear();
			comboBoxExposureMode.ResetText();
			comboBoxExposureMode.Enabled = false;
			comboBoxWhiteBalance.Items.Clear();
			comboBoxWhiteBalance.ResetText();
			comboBoxWhiteBalance.Enabled = false;
			comboBoxExposureMeteringMode.Items.Clear();
			comboBoxExposureMeteringMode.ResetText();
			comboBoxExposureMeteringMode.Enabled = false;
			comboBoxFocusMode.Items.Clear();
			comboBoxFocusMode.ResetText();
			comboBoxFocusMode.Enabled = false;
			comboBoxFocusMeteringMode.Items.Clear();
			comboBoxFocusMeteringMode.ResetText();
			comboBoxFocusMeteringMode.Enabled = false;
			comboBoxCaptureMode.Items.Clear();
			comboBoxCaptureMode.ResetText();
			comboBoxCaptureMode.Enabled = false;
			comboBoxCompressionSettings.Items.Clear();
			comboBoxCompressionSettings.ResetText();
			comboBoxCompressionSettings.Enabled = false;
			comboBoxExposureComp.Items.Clear();
			comboBoxExposureComp.ResetText();
			comboBoxExposureComp.Enabled = false;
		}

		private void PopulateDevicesValues(Device dev)
		{
			ClearDeviceValues();

			// Load camera profile to be used
			string camProfile = camController.LoadCameraProfile(Properties.Settings.Default.DeviceName, camController.GetPropertyValue(Dev, "Manufacturer"));
			if (String.IsNullOrEmpty(camProfile))
				cameraProfile = "Camera Profile: Generic";
			else
				cameraProfile = "Camera Profile: " + camProfile;

			// Load the device specific control values
			string[] values = camController.GetSubTypes(dev, "F Number");
			// Each combo receives the allowed values of one WIA property as returned by
			// GetSubTypes; the same property names are matched in SetAllControls and written by
			// the ComboChange handlers.
			comboBoxAperture.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "Exposure Time");
			comboBoxShutterSpeed.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "Exposure Index");
			comboBoxISO.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "Exposure Mode");
			comboBoxExposureMode.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "White Balance");
			comboBoxWhiteBalance.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "Exposure Metering Mode");
			comboBoxExposureMeteringMode.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "Focus Mode");
			comboBoxFocusMode.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "Focus Metering Mode");
			comboBoxFocusMeteringMode.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "Capture Mode");
			comboBoxCaptureMode.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "Compression Setting");
			comboBoxCompressionSettings.Items.AddRange(values);
			values = camController.GetSubTypes(dev, "Exposure Compensation");
			comboBoxExposureComp.Items.AddRange(values);
		}

		public void SetAllControls(Device dev)
		{
			// Walks every device property, matching its name case-insensitively to one combo;
			// properties without a combo are skipped.
			foreach (Property p in dev.Properties)
			{
				ComboBox contr = null;
				if (p.Name.Equals("F Number", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxAperture;
				if (p.Name.Equals("Exposure Time", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxShutterSpeed;
				if (p.Name.Equals("Exposure Index", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxISO;
				if (p.Name.Equals("Exposure Mode", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxExposureMode;
				if (p.Name.Equals("Focus Mode", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxFocusMode;
				if (p.Name.Equals("White Balance", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxWhiteBalance;
				if (p.Name.Equals("Exposure Metering Mode", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxExposureMeteringMode;
				if (p.Name.Equals("Exposure Compensation", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxExposureComp;
				if (p.Name.Equals("Focus Metering Mode", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxFocusMeteringMode;
				if (p.Name.Equals("Capture Mode", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxCaptureMode;
				if (p.Name.Equals("Compression Setting", StringComparison.InvariantCultureIgnoreCase)) contr = comboBoxCompressionSettings;

				if (contr != null)
				{
					// The raw camera value is mapped to display text and selected only if that
					// exact text is in the list; otherwise the previous selection stays. Setting
					// SelectedIndex fires the combo's handler, which returns at once only while
					// initializingControls is set.
					string val = camController.GetMappedValue(p.Name, CameraController.GetValue(p));
					int index = contr.FindStringExact(val);
					if (index != -1)
						contr.SelectedIndex = index;
					// Read-only properties stay visible but disabled.
					if (camController.IsPropReadOnly(p.Name))
						contr.Enabled = false;
					else
						contr.Enabled = true;
					contr = null;
				}
			}
		}


		private void Event_DeviceManagerDispatcher(string eventID, string deviceID, string itemID)
		{
			// Routes the three registered WIA event IDs to their handlers; any other ID is
			// ignored.
			if (eventID.Equals("{A28BBADE-64B6-11D2-A231-00C04FA31809}"))
				Event_DeviceConnected(eventID, deviceID, itemID);
			else if (eventID.Equals("{143E4E83-6497-11D2-A231-00C04FA31809}"))
				Event_DeviceDisconnected(eventID, deviceID, itemID);
			else if (eventID.Equals("{4C8F4EF5-E14F-11D2-B326-00C04F68CE61}"))
				Event_ItemCreated(eventID, deviceID, itemID);
		}

		private void Event_DeviceConnected(string eventID, string deviceID, string itemID)
		{
			log.Debug("Event_DeviceConnected: EventID:" + eventID + " DeviceID:" + deviceID + " ItemID:" + itemID);
			// Waits half a second on the calling thread before any connection attempt.
			System.Threading.Thread.Sleep(500);

			// Only the device saved from the last connection is connected automatically, and only
			// with Auto Connect checked; other cameras must be picked with Select.
			Device newDevice = null;

			// Do auto connect if enabled
			if (checkBox_AutoConnect.Checked && Properties.Settings.Default.DeviceID.Equals(deviceID))
			{
				// The old text and colour are kept so a failed attempt can restore them; on
				// success DeviceIsConnected has written new text, so only the colour is restored.
				string old_label = label_Status.Text;
				Color old_color = label_Status.ForeColor;
				label_Status.Text = "Status: Connecting to " + Properties.Settings.Default.DeviceName;
				label_Status.ForeColor = Color.Orange;
				Application.UseWaitCursor = true;
				Cursor = Cursors.WaitCursor;

				bool showErrorMessageOnFail = !AUTO_CONNECT_ON_START.Equals(eventID);
				newDevice = ConnectDevice(Properties.Settings.Default.DeviceID, Properties.Settings.Default.DeviceName, showErrorMessageOnFail);
				if (newDevice != null)
				{
					DeviceIsConnected(newDevice);
					label_Status.ForeColor = old_color;
					Cursor = Cursors.Default;
					Application.UseWaitCursor = false;
				}
				else
				{
					label_Status.Text = old_label;
					label_Status.ForeColor = old_color;
					Cursor = Cursors.Default;
					Application.UseWaitCursor = false;
				}
			}
		}

		private void Event_DeviceDisconnected(string eventID, string deviceID, string itemID)
		{
			// The event's device ID is only logged; DisconnectDevice works from the saved
			// settings.
			log.Debug("Event_DeviceDisconnected: EventID:" + eventID + " DeviceID:" + deviceID + " ItemID:" + itemID);
			DisconnectDevice();
		}

		private void Event_ItemCreated(string EventID, string DeviceID, string ItemID)
		{
			// Item events are dropped while disconnected or initialising; IsDeviceConnected also
			// shows a message box when no camera is connected.
			if (!IsDeviceConnected() || initializingControls)
				return;

			log.Debug("Event_ItemCreated: EventID:" + EventID + " DeviceID:" + DeviceID + " ItemID:" + ItemID + " qT=" + queueTransfers);

			if (queueTransfers)
			{
				// Queued IDs skip the Auto Transfer check and all filtering until GetQueuedItems
				// resolves them.
				queuedFiles.Add(ItemID);
				return;
			}

			if (!CheckBox_AutoTransfer.Checked)
				return;

			bool cameraInUse = true;
			// Retries while Utils.HandleCOMException reports the camera as in use, for up to
			// NumberOfCOMRetries attempts; with a setting of zero or less no attempt is made and
			// the check below returns.
			int retry = Properties.Settings.Default.NumberOfCOMRetries;
			SortedList<string, Item> cameraPictures = null; // saved complete name and item

			while (cameraInUse && retry > 0)
			{
				try
				{
					Item cameraFile = Dev.GetItem(ItemID);
					cameraPictures = new SortedList<string, Item>();
					// An item rejected by AddItemToList, because it is not flagged or not JPEG
					// while JPEG-only is set, ends the handler with no transfer.
					if (!AddItemToList(cameraFile, cameraPictures))
						return;
					if (cameraPictures.Count == 0)
					{
						log.Debug("Event_ItemCreated: cameraFile empty. No file will be transfered");
						return;
					}
					if (log.IsDebugEnabled)
					{
						log.Debug("Event_ItemCreated: try to transfer filename" + cameraPictures.Keys[0]);
					}
					cameraInUse = false;
				}
				/*
				 * Here are some WIA error codes: See http://msdn.microsoft.com/en-us/library/ms630322%28v=vs.85%29.aspx
				 * 0x80210003 WIA_ERROR_OFFLINE The device is not responding.
				 * 0x80210064 WIA_ERROR_BUSY The device is busy and is unable to process the request at the moment. (SAMSUNG ST10)
				 * 0x80210006 WIA_ERROR_PAPER_JAM The device's feeder mechanism reports a paper jam.
				 * 0x8021000B WIA_ERROR_WARMING_UP A scanner reports error code, WIA_ERROR_WARMING_UP, when driver notifies the scanner is in warm up state. It takes some time to transfer the latest frame.
				 * 0x80210013 WIA_ERROR_INVALID_COMMAND The device driver does not support the handling of the command sent in a call to IWiaItemExtras::Escape or IWiaActionEvent::GetDeviceCommands, or the command was inappropriately generated by the device.
				 * 0x80210076 WIA_NOT_INITIALIZED WIA has not been initialized through IWiaDevMgr.
				 * 
				 * 0x80210064 = -2145320860
				 */
				catch (Exception ex)
				{
					cameraInUse = Utils.HandleCOMException(String.Format("Event_ItemCreated: retry={0}", retry), ex);
					retry--;
				}
			}

			if (cameraInUse || cameraPictures == null || cameraPictures.Count == 0)
				return; // Failed to transfer file

			// The modal dialog transfers the single listed picture into the image folder;
			// afterwards the list is refreshed and subscribers get the picture's name plus
			// extension.
			TransferProgressDialog transferProgressWindow = new TransferProgressDialog(this, cameraPictures, imagesPath.Text);
			transferProgressWindow.ShowDialog(this);
			RefreshImagesListBox();
			FireTransferCompleteEvent(cameraPictures.Keys[0]);
		}

		public void FireTransferCompleteEvent(string filename)
		{
			// A null name is never raised, which covers an empty folder after a bulk transfer.
			if (transferCompleteEvent != null && filename != null)
				transferCompleteEvent(this, new FileTransferCompleteEventArgs(filename));
		}


		/// <summary>
		/// This method should only be called if the image files are jpg or the jpg also exists in RAW format.
		/// CameraProfiles will be applied. (e.g. convert 100-0001 to IMG_0001)
		/// </summary>
		private bool AddItemToList(Item itm, SortedList<string, Item> list)
		{
			if (itm == null || list == null)
				return false;

			// Only items whose flags have the lowest bit set are considered. The key is name plus
			// '.' plus extension, so 'IMG_0001' and 'JPG' give 'IMG_0001.JPG', and SortedList.Add
			// throws if that key is already present. A missing name or rejected extension returns
			// false.
			int flags = CameraController.GetItemPropertyAsInt(itm.Properties, PROP_ITEM_FLAGS, false);
			if ((flags & 1) == 1)
			{
				string itemName = CameraController.GetItemPropertyAsString(itm.Properties, PROP_ITEM_NAME, false);
				string ext = CameraController.GetItemPropertyAsString(itm.Properties, PROP_ITEM_EXTENSION, false);
				if (!TransferFileWithExtension(ext))
					return false;
				if (itemName != null)
				{
					string completeName = itemName + "." + ext;
					list.Add(completeName, itm);
					return true;
				}
			}
			return false;
		}

		private bool TransferFileWithExtension(string ext)
		{
			// A null extension is rejected; with JPEG-only checked only 'jpg' or 'jpeg' in any
			// letter case pass, otherwise every extension passes.
			if (ext == null)
				return false;
			if (checkBox_JPEGOnly.Checked)
			{
				if (ext.Equals("jpg", StringComparison.InvariantCultureIgnoreCase) || ext.Equals("jpeg", StringComparison.InvariantCultureIgnoreCase))
					return true;
			}
			else
				return true;
			return false;
		}

		public SortedList<string, Item> GetListOfItemsOnCamera()
		{
			// Returns an empty list when disconnected; the SortedList orders the camera's pictures
			// by their complete names.
			SortedList<string, Item> list = new SortedList<string, Item>();

			if (!IsDeviceConnected())
				return list;

			foreach (Item item in Dev.Items)
			{
				AddItemToList(item, list);
			}
			return list;
		}

		public SortedList<string, Item> GetQueuedItems()
		{
			SortedList<string, Item> list = new SortedList<string, Item>();

			if (!IsDeviceConnected())
				return list;

			// Each queued ID is fetched again from the device, so queued items go through the same
			// filtering as live transfers.
			foreach (string itmId in queuedFiles)
			{
				Item item = Dev.GetItem(itmId);
				AddItemToList(item, list);
			}
			return list;
		}

		public string RefreshImagesListBox()
		{
			// Lists the folder in name order, scrolls to the end and returns the last name, or
			// null for an empty folder; the preview and transfer code treat that last name as the
			// newest image.
			imageFiles.Items.Clear();
			imageFiles.Items.AddRange(ReadImageDirectory(false));

			if (imageFiles.Items.Count > 0)
				imageFiles.TopIndex = imageFiles.Items.Count - 1;

			if (imageFiles.Items.Count > 0)
			{
				return imageFiles.Items[imageFiles.Items.Count - 1].ToString();
			}
			else
				return null;
		}

		private void ChangedImagePath(object sender, EventArgs e)
		{
			// The path is stored even if invalid; the ArgumentException the watcher throws for a
			// folder that does not exist is swallowed, and the list then comes up empty.
			Properties.Settings.Default.UserImagePath = imagesPath.Text;
			try
			{
				imageFilesWatcher.Path = imagesPath.Text;
			}
			catch (ArgumentException) { }
			catch (Exception ex)
			{
				log.Error(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
			RefreshImagesListBox();
		}

		public string GetImagePath()
		{
			if (imagesPath.Text != null)
				return imagesPath.Text;
			else
				return "";
		}

		public String[] ReadImageDirectory(bool removeSeqNumbers)
		{
			FileInfo[] fileInfos;
			String[] fileNames = new string[0];

			try
			{
				// Any error while reading the folder yields an empty array.
				System.IO.DirectoryInfo imagesDirInfo = new System.IO.DirectoryInfo(imagesPath.Text);
				if (imagesDirInfo == null)
					return fileNames;
				fileInfos = imagesDirInfo.GetFiles();
				// Sorted by name, as Windows lists them, so that the last file is the newest
				Array.Sort(fileInfos, (a, b) => String.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
			}
			catch (Exception)
			{
				return fileNames;
			}
			if (fileInfos == null)
				return fileNames;

			System.Collections.ArrayList names = new System.Collections.ArrayList(fileInfos.Length);
			// Files rejected by Utils.IgnoreFile are left out in both modes.
			for (int i = 0; i < fileInfos.Length; i++)
			{
				// Filter files
				if (Utils.IgnoreFile(fileInfos[i].Name))
					continue;

				if (removeSeqNumbers)
				{
					/*
					 * Remove sequence numbers? 100EOS30_001.JPG => 100EOS30.JPG,  100EOS30_002.JPG => 100EOS30.JPG, etc.
					 * (numbers in file name are only removed if there is only one file)
					 */
					FileInfo fInfo = fileInfos[i];
					// With a postfix of '-s', 'IMG_0012-s.JPG' gives 'IMG_0012-s', long enough at
					// 10 ≥ 6 characters, so the postfix and the four characters before it are cut:
					// 10 - 2 - 4 = 4 leaves 'IMG_', giving 'IMG_.JPG'.
					String nameWithoutExtension = fInfo.Name.Substring(0, fInfo.Name.Length - fInfo.Extension.Length);
					// A name too short to hold a sequence number before the postfix is kept as it is
					if (nameWithoutExtension.EndsWith(Properties.Settings.Default.SequencePostfix)
						&& nameWithoutExtension.Length >= Properties.Settings.Default.SequencePostfix.Length + 4)
					{
						int nameLen = nameWithoutExtension.Length;
						int postfixLen = Properties.Settings.Default.SequencePostfix.Length;
						names.Add(fileInfos[i].Name.Substring(0, nameLen - postfixLen - 4) + fInfo.Extension);
					}
					else
					{
						names.Add(fileInfos[i].Name);
					}
				}
				else
				{
					names.Add(fileInfos[i].Name);
				}

			}
			return (String[])names.ToArray(typeof(String));
		}


		/// <summary>
		/// Get highest sequence number file name
		/// </summary>
		public int GetHighestSequenceNumber()
		{
			log.Debug(System.Reflection.MethodBase.GetCurrentMethod().Name + ": enter");
			FileInfo[] fileInfos;

			try
			{
				System.IO.DirectoryInfo imagesDirInfo = new System.IO.DirectoryInfo(imagesPath.Text);
				if (imagesDirInfo == null)
					return -1;
				fileInfos = imagesDirInfo.GetFiles();
			}
			catch (Exception)
			{
				return -1;
			}

			// Starts at 0, so a folder without numbered files returns 0, while an unreadable
			// folder has already returned -1.
			int highestSeqNumber = 0;

			for (int i = 0; i < fileInfos.Length; ++i)
			{
				FileInfo fInfo = fileInfos[i];
				String nameWithoutExtension = fInfo.Name.Substring(0, fInfo.Name.Length - fInfo.Extension.Length);
				// A name without three digits before the postfix holds no sequence number
				if (nameWithoutExtension.EndsWith(Properties.Settings.Default.SequencePostfix)
					&& nameWithoutExtension.Length >= Properties.Settings.Default.SequencePostfix.Length + 3)
				{
					#region Get Sequence Number from file name (E.g. 100-0123 = 0123)
					// Split filename into parts
					int nameLen = nameWithoutExtension.Length;
					// Only the three characters before the postfix are read: with postfix '-s',
					// 'IMG_0123-s.JPG' gives Substring(5, 3) = '123', so 123; a triple that is not
					// numeric is skipped.
					int postfixLen = Properties.Settings.Default.SequencePostfix.Length;
					// Extract numbers stored in 3digits
					string seqnumber = fileInfos[i].Name.Substring(nameLen - postfixLen - 3, 3);
					// Parse numbers
					int number;
					if (!int.TryParse(seqnumber, out number))
						continue;
					#endregion
					if (number > highestSeqNumber)
						highestSeqNumber = number;
				}
			}

			log.Debug(System.Reflection.MethodBase.GetCurrentMethod().Name + ": Highest sequence found " + highestSeqNumber);
			return highestSeqNumber;
		}

		private void Click_RefreshList(object sender, EventArgs e)
		{
			RefreshImagesListBox();
		}

		private void Click_FolderSelect(object sender, EventArgs e)
		{
			DialogResult dlgResult = folderBrowserDialog1.ShowDialog(this);
			if (dlgResult == DialogResult.OK)
				imagesPath.Text = folderBrowserDialog1.SelectedPath;
		}

		private void Click_PreviewNewestImage(object sender, EventArgs e)
		{
			// The demo warning only delays the action; the preview opens either way.
			if (!IsLicenseValid())
			{
				Utils.WarningMessageBox("THIS IS A DEMO VERSION. Click OK to proceed. To remove this screen, please buy a License. See Menu Options->How to Buy a License for details.");
			}
			// Refreshes first so a file transferred just now is included; the name may be null for
			// an empty folder and is passed on as it is.
			string selFilename = RefreshImagesListBox();
			Application.UseWaitCursor = true;
			Cursor = Cursors.WaitCursor;
			// Only the latest preview window is held in previewWin; earlier ones stay open.
			previewWin = new PreviewWindow(this, selFilename, true);
			previewWin.Show();
			previewWin.Activate();
			Cursor = Cursors.Default;
			Application.UseWaitCursor = false;
		}

		private void Click_PreviewImage(object sender, EventArgs e)
		{
			if (!IsLicenseValid())
			{
				Utils.WarningMessageBox("THIS IS A DEMO VERSION. Click OK to proceed. To remove this screen, please buy a License. See Menu Options->How to Buy a License for details.");
			}

			if (imageFiles.SelectedItem == null)
			{
				Utils.ErrorMessageBox("No image file selected. Please select an image file for preview or use the 'Preview newest' button.");
				return;
			}

			Application.UseWaitCursor = true;
			Cursor = Cursors.WaitCursor;
			string selFilename = imageFiles.SelectedItem.ToString();
			previewWin = new PreviewWindow(this, selFilename, false);
			previewWin.Show();
			previewWin.Activate();
			Cursor = Cursors.Default;
			Application.UseWaitCursor = false;
		}

		private void FormClosing_MainWindow(object sender, FormClosingEventArgs e)
		{
			// Saves the three check boxes together with everything already written to Settings,
			// such as the image path and the device ID.
			Properties.Settings.Default.AutoConnect = checkBox_AutoConnect.Checked;
			Properties.Settings.Default.AutoTransfer = CheckBox_AutoTransfer.Checked;
			Properties.Settings.Default.TransferJPEGOnly = checkBox_JPEGOnly.Checked;
			Properties.Settings.Default.Save();
		}

		public bool IsDeviceConnected()
		{
			// Each false result also shows an info box, so callers that return on false need no
			// message of their own.
			if (!deviceConnected)
				Utils.InfoMessageBox("No camera connected. Click camera 'Select' in main window");
			return deviceConnected;
		}

		public bool DoShot()
		{
			log.Debug(System.Reflection.MethodBase.GetCurrentMethod().Name + ": enter");
			if (!IsDeviceConnected())
				return false;

			// Unlike Click_Shutter, this retries while the camera reports busy. Each failure
			// decrements retry, and any failure HandleCOMException does not treat as busy forces
			// retry to 0, so a retry still above 0 means the shot succeeded.
			bool cameraInUse = true;
			int retry = Properties.Settings.Default.NumberOfCOMRetries;

			while (cameraInUse && retry > 0)
			{
				try
				{
					log.Debug(System.Reflection.MethodBase.GetCurrentMethod().Name + ": execute shot, retry:" + (Properties.Settings.Default.NumberOfCOMRetries - retry));
					Dev.ExecuteCommand("{AF933CAC-ACAD-11D2-A093-00C04F72DC3C}");
					log.Debug(System.Reflection.MethodBase.GetCurrentMethod().Name + ": execute shot success");
					cameraInUse = false;
				}
				catch (Exception ex)
				{
					cameraInUse = Utils.HandleCOMException(String.Format(System.Reflection.MethodBase.GetCurrentMethod().Name + ": retry={0}", retry), ex);
					retry--;
					// Only a busy camera is worth another try; any other error means the picture was not taken.
					if (!cameraInUse)
						retry = 0;
				}
			}

			// With three retries, busy, busy, success leaves retry at 1 and returns true; busy
			// three times, or one other error, leaves 0 and reports failure.
			if (retry == 0)
			{
				log.Warn(System.Reflection.MethodBase.GetCurrentMethod().Name + ": Picture could not be taken");
				Utils.ErrorMessageBox("Picture could not be taken!");
				return false; // Failed to take picture
			}

			return true;
		}

		private void Click_Shutter(object sender, EventArgs e)
		{
			if (!IsLicenseValid())
			{
				Utils.WarningMessageBox("THIS IS A DEMO VERSION. Click OK to proceed. To remove this screen, please buy a License. See Menu Options->How to Buy a License for details.");
			}
			try
			{
				if (!IsDeviceConnected() || initializingControls)
					return;
				// One attempt only; any exception is logged and shown.
				Dev.ExecuteCommand("{AF933CAC-ACAD-11D2-A093-00C04F72DC3C}");
			}
			catch (Exception ex)
			{
				log.Warn("Click_Shutter: Picture could not be taken", ex);
				Utils.ErrorMessageBox("Picture could not be taken!");
			}
		}

		private void Click_ButtonSync(object sender, EventArgs e)
		{
			try
			{
				if (!IsDeviceConnected() || initializingControls)
					return;
				Dev.ExecuteCommand("{9B26B7B2-ACAD-11D2-A093-00C04F72DC3C}");
			}
			catch (Exception ex)
			{
				log.Warn("Click_ButtonSync: Sync could not be performed", ex);
				Utils.ErrorMessageBox("Sync could not be performed!");
			}
		}

		private void ComboChange_Aperture(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			// The combo's display text is mapped back to the camera value by
			// SetPropertyMappedValue; the other ComboChange handlers follow the same pattern with
			// their own property name.
			camController.SetPropertyMappedValue(Dev, "F Number", ((ComboBox)sender).Text);
		}

		private void ComboChange_ShutterSpeed(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "Exposure Time", ((ComboBox)sender).Text);
		}

		private void ComboChange_ISO(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "Exposure Index", ((ComboBox)sender).Text);
		}

		private void ComboChange_WB(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "White Balance", ((ComboBox)sender).Text);
		}

		private void ComboChange_ExpMetMode(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "Exposure Metering Mode", ((ComboBox)sender).Text);
		}

		private void ComboChange_FocusMode(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "Focus Mode", ((ComboBox)sender).Text);
		}

		private void ComboChange_ExposureMode(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "Exposure Mode", ((ComboBox)sender).Text);
		}

		private void ComboChange_ExposureComp(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "Exposure Compensation", ((ComboBox)sender).Text);

			// Show some info because this camera dont support setting of negative values
			string negVal = camController.PropTranslations["Exposure Compensation"][comboBoxExposureComp.Text];
			// The selected text is translated through PropTranslations and parsed as an integer; a
			// negative result only triggers the warning, after the value has already been sent
			// above.
			if (!String.IsNullOrEmpty(negVal) && int.Parse(negVal) < 0)
				Utils.WarningMessageBox("ATTENTION: This camera driver does not support setting of negative values. Please manually adjust Exposure Compensation on your camera. If you want the changed value to be reflected in cameraCONNECT follow these steps:\n\n" +
					"1.) Manually set the Exposure Compensation on your camera\n" +
					"2.) Turn camera off\n" +
					"3.) Wait 5 sec\n" +
					"4.) Turn camera on again.\n\n" +
					"This is a limitation of the camera driver.");
		}

		private void ComboChange_FocusMeteringMode(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "Focus Metering Mode", ((ComboBox)sender).Text);
		}

		private void ComboChange_CaptureMode(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "Capture Mode", ((ComboBox)sender).Text);
		}

		private void ComboChange_CompressionSettings(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			camController.SetPropertyMappedValue(Dev, "Compression Setting", ((ComboBox)sender).Text);
		}

		private void Click_DownloadNewImages(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			// Uses the dialog constructor that takes only the folder; afterwards the newest listed
			// name is raised, and a null name from an empty folder is skipped.
			TransferProgressDialog transferProgressWindow = new TransferProgressDialog(this, imagesPath.Text);
			transferProgressWindow.ShowDialog(this);
			String selFilename = RefreshImagesListBox();
			FireTransferCompleteEvent(selFilename);
		}

		private void Click_SelectDevice(object sender, EventArgs e)
		{
			try
			{
				Device newDevice = commonDlg.ShowSelectDevice(WiaDeviceType.CameraDeviceType, true, false);
				if (newDevice == null)
				{
					Utils.InfoMessageBox("No camera selected.");
					return;
				}
				DeviceIsConnected(newDevice);
			}
			catch (Exception ex)
			{
				// The busy result of HandleCOMException is ignored here, and the form keeps its
				// previous state.
				Utils.HandleCOMException("Click_SelectDevice", ex);
			}
		}

		#region Menu Event methodes
		private void MenuItemClick_ShowDeviceInfo(object sender, EventArgs e)
		{
			if (!IsDeviceConnected() || initializingControls)
				return;
			DeviceInfoWindow win = new DeviceInfoWindow(this);
			win.Show(this);
		}

		private void MenuItemClick_About(object sender, EventArgs e)
		{
			AboutDialog dlg = new AboutDialog(this);
			dlg.ShowDialog(this);
		}

		private void MenuItemClick_Exit(object sender, EventArgs e)
		{
			this.Close();
		}

		private void MenuItemClick_LicenseInfo(object sender, EventArgs e)
		{
			LicenseWindow win = new LicenseWindow(this);
			win.ShowDialog(this);
			// The status is read again from the license file after the dialog closes, so a newly
			// entered license updates the title at once.
			licenseStatus = Evsatra.Security.EncrytionMP.IsLicenseFileValid(LicenseWindow.GetFullLicenseFilename(), 1, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
			SetWindowTitle();
		}

		private void Click_BuyLicense(object sender, EventArgs e)
		{
			BuyLicenseWindow win = new BuyLicenseWindow();
			win.ShowDialog();
		}

		private void MenuItemClick_Bracketing(object sender, EventArgs e)
		{
			if (!IsLicenseValid())
			{
				Utils.WarningMessageBox("THIS IS A DEMO VERSION. Click OK to proceed. To remove this screen, please buy a License. See Menu Options->How to Buy a License for details.");
			}
			if (!IsDeviceConnected() || initializingControls)
				return;

			// Modes A and P, in which AdaptControlsToExposureMode disables shutter speed, are
			// refused before the dialog opens.
			string mode = camController.GetPropertyMappedValue(device, "Exposure Mode");
			if (mode.Equals("A") || mode.Equals("P"))
			{
				Utils.InfoMessageBox("Camera mode must not be set to A or P in order to allow shutter speed bracketing. Please change your camera mode and turn camera off and on.");
				return;
			}

			// The Auto Transfer state is passed as it is when the dialog opens.
			BracketingWindow win = new BracketingWindow(this, CheckBox_AutoTransfer.Checked);
			win.ShowDialog(this);
		}

		private void MenuItemClick_Interval(object sender, EventArgs e)
		{
			if (!IsLicenseValid())
			{
				Utils.WarningMessageBox("THIS IS A DEMO VERSION. Click OK to proceed. To remove this screen, please buy a License. See Menu Options->How to Buy a License for details.");
			}
			// Unlike bracketing, no connection or exposure-mode check is made here.
			IntervalWindow win = new IntervalWindow(this, CheckBox_AutoTransfer.Checked);
			win.ShowDialog(this);
		}
		#endregion

		private void Watcher_FileCreated(object sender, FileSystemEventArgs e)
		{
			log.Debug("Watcher_FileCreated: File:" + e.Name + "  full path:" + e.FullPath + " change type:" + e.ChangeType);
			// Runs on the UI thread because the watcher's SynchronizingObject is this form.
			// Ignored files only refresh the list; other files are announced only if
			// Utils.WaitForLockReleaseOnFile reports the lock released in time.
			if (Utils.IgnoreFile(e.Name))
			{
				log.Debug("Watcher_FileCreated: File:" + e.Name + " ignored");
			}
			else if (Utils.WaitForLockReleaseOnFile(GetImagePath() + "\\" + e.Name, 2000))
				FireTransferCompleteEvent(e.Name);
			RefreshImagesListBox();
		}

		private void Watcher_FileRenamed(object sender, RenamedEventArgs e)
		{
			log.Debug("Watcher_FileRenamed: oldFile:" + e.OldName + " forward to WatcherCreated");
			// A rename is handled as a new file under its new name.
			Watcher_FileCreated(sender, e);
		}

		private void Watcher_FileDeleted(object sender, FileSystemEventArgs e)
		{
			log.Debug("Watcher_FileDeleted: File:" + e.Name);
			RefreshImagesListBox();
		}

		internal string GetNextImage(string selectedImage, int direction)
		{
			// Int32.MinValue returns the first listed name, Int32.MaxValue the last, and any other
			// direction is added to the selected name's index. With three files and the last
			// selected, direction 1 asks for index 3, the list throws and null is returned; an
			// unlisted name also gives null.
			if (selectedImage == null)
				return null;
			if (imageFiles.Items.Count == 0)
				return null;
			if (direction == Int32.MinValue)
				return imageFiles.Items[0] as string;
			if (direction == Int32.MaxValue)
				return imageFiles.Items[imageFiles.Items.Count - 1] as string;
			int index = imageFiles.Items.IndexOf(selectedImage);
			if (index == -1)
				return null;
			try
			{
				return imageFiles.Items[index + direction] as string;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
