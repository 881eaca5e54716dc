/*
 * Stand-in for the WIA (Windows Image Acquisition) Automation Library interop, which on Windows is a COM library,
 * and for the camera behind it. A folder stands for the camera's memory card: the environment variable
 * WIA_CAMERA_FOLDER names it (default: <temp folder>/wia-camera). While the folder exists the camera is plugged in,
 * its files are the camera's pictures, and Take Picture draws a new JPEG into it from the camera's settings.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace WIA
{
    public delegate void _IDeviceManagerEvents_OnEventEventHandler(string EventID, string DeviceID, string ItemID);

    public enum WiaDeviceType { UnspecifiedDeviceType = 0, ScannerDeviceType = 1, CameraDeviceType = 2, VideoDeviceType = 3 }

    public enum WiaSubType { UnspecifiedSubType = 0, RangeSubType = 1, ListSubType = 2, FlagSubType = 3 }

    /// <summary>The simulated camera: where its folder is, its IDs, errors and the settings it keeps.</summary>
    internal static class Camera
    {
        internal const string DeviceConnected = "{A28BBADE-64B6-11D2-A231-00C04FA31809}";
        internal const string DeviceDisconnected = "{143E4E83-6497-11D2-A231-00C04FA31809}";
        internal const string ItemCreated = "{4C8F4EF5-E14F-11D2-B326-00C04F68CE61}";
        internal const string TakePicture = "{AF933CAC-ACAD-11D2-A093-00C04F72DC3C}";
        internal const string Synchronize = "{9B26B7B2-ACAD-11D2-A093-00C04F72DC3C}";
        internal const int Offline = unchecked((int)0x80210003);
        internal const int InvalidCommand = unchecked((int)0x80210013);
        internal const int AccessDenied = unchecked((int)0x80070005);
        internal const int InvalidArg = unchecked((int)0x80070057);
        internal const int FileExists = unchecked((int)0x80070050);

        static readonly Dictionary<string, object> initial = new Dictionary<string, object>();

        /// <summary>The camera's properties; their store holds the initial values.</summary>
        internal static readonly Property[] DeviceProperties =
        {
            Def("Name", 7, "Folder Camera"),
            Def("Manufacturer", 3, "WIA stand-in"),
            Def("Description", 4, ""),
            Def("Battery Status", 2050, 100),
            Def("Firmware Version", 1026, "1.0"),
            Def("Exposure Mode", 2063, 1, 1, 2, 3, 4),
            Def("F Number", 2056, 560, 280, 400, 560, 800, 1100, 1600, 2200),
            Def("Exposure Time", 2062, 80, 10000, 5000, 2500, 1250, 667, 333, 167, 80, 40, 20, 10),
            Def("Exposure Index", 2064, 200, 100, 200, 400, 800, 1600),
            Def("White Balance", 2054, 2, 2, 4, 5, 6, 7),
            Def("Exposure Metering Mode", 2060, 2, 1, 2, 3, 4),
            Def("Focus Mode", 2059, 2, 1, 2, 3),
            Def("Focus Metering Mode", 2077, 1, 1, 2),
            Def("Capture Mode", 2068, 1, 1, 2, 3),
            Def("Compression Setting", 2053, 2, 0, 1, 2, 3),
            Def("Exposure Compensation", 2065, 0, -2000, -1000, 0, 1000, 2000),
        };

        internal static readonly DeviceCommand[] Commands =
        {
            new DeviceCommand { CommandID = TakePicture, Name = "Take Picture", Description = "Take a picture" },
            new DeviceCommand { CommandID = Synchronize, Name = "Synchronize", Description = "Synchronize the camera's items" },
        };

        static readonly ConcurrentDictionary<string, IDictionary<string, object>> settings =
            new ConcurrentDictionary<string, IDictionary<string, object>>(StringComparer.OrdinalIgnoreCase);

        static Property Def(string name, int id, object value, params int[] values)
        {
            initial[name] = value;
            return new Property { Name = name, PropertyID = id, store = initial, values = values.Length == 0 ? null : values };
        }

        internal static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("WIA_CAMERA_FOLDER");
                folder = string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "wia-camera") : folder;
                return Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }
        }

        internal static string DeviceIdOf(string folder) { return "{6BDD1FC6-810F-11D0-BEC7-08002BE2092F}\\" + folder; }

        /// <summary>The property values of the camera in this folder, kept for as long as the process runs.</summary>
        internal static IDictionary<string, object> SettingsOf(string folder)
        {
            return settings.GetOrAdd(DeviceIdOf(folder), id => new ConcurrentDictionary<string, object>(initial)
            {
                ["Description"] = "Camera simulated by the folder " + folder
            });
        }
    }

    public class DeviceManager
    {
        static readonly ConcurrentBag<DeviceManager> managers = new ConcurrentBag<DeviceManager>();
        readonly HashSet<string> registrations = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        readonly SynchronizationContext context;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500 };
        string pluggedInId;   // device ID of the camera seen at the last poll, null if none

        public DeviceManager()
        {
            context = SynchronizationContext.Current;
            pluggedInId = PollCamera();
            timer.Tick += (sender, e) => Poll();
            timer.Start();
            managers.Add(this);
        }

        public DeviceInfos DeviceInfos
        {
            get
            {
                string folder = Camera.Folder;
                var infos = Directory.Exists(folder) ? new[] { new DeviceInfo { folder = folder } } : new DeviceInfo[0];
                return new DeviceInfos { infos = infos };
            }
        }

        public event _IDeviceManagerEvents_OnEventEventHandler OnEvent;

        public void RegisterEvent(string EventID, string DeviceID = "*") { registrations.Add(EventID + "|" + DeviceID); }
        public void UnregisterEvent(string EventID, string DeviceID = "*") { registrations.Remove(EventID + "|" + DeviceID); }

        /// <summary>Delivers an item-created event on each manager's thread, after the caller has returned.</summary>
        internal static void RaiseItemCreated(string deviceId, string itemId)
        {
            foreach (DeviceManager manager in managers)
            {
                SendOrPostCallback raise = state => manager.Raise(Camera.ItemCreated, deviceId, itemId);
                if (manager.context == null)
                {
                    raise(null);
                }
                else
                {
                    manager.context.Post(raise, null);
                }
            }
        }

        /// <summary>The device ID of the plugged-in camera, or null.</summary>
        static string PollCamera()
        {
            string folder = Camera.Folder;
            return Directory.Exists(folder) ? Camera.DeviceIdOf(folder) : null;
        }

        void Poll()
        {
            string wasId = pluggedInId;
            pluggedInId = PollCamera();
            if (wasId != null && wasId != pluggedInId)
            {
                Raise(Camera.DeviceDisconnected, wasId, "");
            }
            if (pluggedInId != null && pluggedInId != wasId)
            {
                Raise(Camera.DeviceConnected, pluggedInId, "");
            }
        }

        /// <summary>Raises OnEvent if the event is registered for the device or for every device.</summary>
        void Raise(string eventId, string deviceId, string itemId)
        {
            var handler = OnEvent;
            if (handler != null && (registrations.Contains(eventId + "|" + deviceId) || registrations.Contains(eventId + "|*")))
            {
                handler(eventId, deviceId, itemId);
            }
        }
    }

    public class DeviceInfos : IEnumerable
    {
        internal DeviceInfo[] infos;

        public int Count { get { return infos.Length; } }
        public IEnumerator GetEnumerator() { return infos.GetEnumerator(); }
    }

    public class DeviceInfo
    {
        internal string folder;

        public string DeviceID { get { return Camera.DeviceIdOf(folder); } }
        public WiaDeviceType Type { get { return WiaDeviceType.CameraDeviceType; } }
        public Device Connect() { return new Device(folder); }
    }

    public class Device
    {
        readonly string folder;
        readonly IDictionary<string, object> settings;
        readonly List<Item> items = new List<Item>();

        internal Device(string folder)
        {
            this.folder = folder;
            settings = Camera.SettingsOf(folder);
            ReadItems();
        }

        public string DeviceID { get { return Camera.DeviceIdOf(folder); } }
        public WiaDeviceType Type { get { return WiaDeviceType.CameraDeviceType; } }

        public Properties Properties
        {
            get { return new Properties { properties = Camera.DeviceProperties.Select(p => p.KeptIn(settings)).ToList() }; }
        }

        public DeviceCommands Commands { get { return new DeviceCommands { commands = Camera.Commands }; } }

        public Items Items { get { return new Items { items = items }; } }

        public Item ExecuteCommand(string CommandID)
        {
            if (string.Equals(CommandID, Camera.TakePicture, StringComparison.OrdinalIgnoreCase))
            {
                Item item = new Item { path = Path.Combine(folder, Shoot()) };
                items.RemoveAll(i => string.Equals(i.ItemID, item.ItemID, StringComparison.OrdinalIgnoreCase));
                items.Add(item);
                DeviceManager.RaiseItemCreated(DeviceID, item.ItemID);
                return item;
            }
            if (string.Equals(CommandID, Camera.Synchronize, StringComparison.OrdinalIgnoreCase))
            {
                ReadItems();
                return null;
            }
            throw new COMException("Unknown command " + CommandID, Camera.InvalidCommand);
        }

        public Item GetItem(string ItemID)
        {
            Item item = items.FirstOrDefault(i => string.Equals(i.ItemID, ItemID, StringComparison.OrdinalIgnoreCase));
            if (item == null)
            {
                throw new COMException("Item not found: " + ItemID, Camera.InvalidArg);
            }
            return item;
        }

        void CheckPluggedIn()
        {
            if (!Directory.Exists(folder))
            {
                throw new COMException("The camera is not connected (no folder " + folder + ")", Camera.Offline);
            }
        }

        void ReadItems()
        {
            CheckPluggedIn();
            items.Clear();
            items.AddRange(Directory.GetFiles(folder).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).Select(f => new Item { path = f }));
        }

        /// <summary>Draws a picture of the current settings into the next IMG_NNNN.JPG and returns its file name.</summary>
        string Shoot()
        {
            CheckPluggedIn();
            int number = 1 + Directory.GetFiles(folder)
                .Select(f => Regex.Match(Path.GetFileName(f), @"^IMG_(\d{1,9})\.", RegexOptions.IgnoreCase))
                .Where(m => m.Success).Select(m => int.Parse(m.Groups[1].Value)).DefaultIfEmpty(0).Max();
            string name = "IMG_" + number.ToString("D4") + ".JPG";
            Color[] colours = { Color.SteelBlue, Color.SeaGreen, Color.IndianRed, Color.DarkGoldenrod };
            using (var bitmap = new Bitmap(640, 480))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 14f))
            {
                graphics.Clear(colours[number % colours.Length]);
                var lines = new List<string> { name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                lines.AddRange(Camera.DeviceProperties.Where(p => !p.IsReadOnly).Select(p => p.Name + "=" + settings[p.Name]));
                for (int i = 0; i < lines.Count; i++)
                {
                    graphics.DrawString(lines[i], font, Brushes.White, 20, 20 + i * 28);
                }
                bitmap.Save(Path.Combine(folder, name), ImageFormat.Jpeg);
            }
            return name;
        }
    }

    public class DeviceCommands : IEnumerable
    {
        internal DeviceCommand[] commands;

        public int Count { get { return commands.Length; } }
        public IEnumerator GetEnumerator() { return commands.GetEnumerator(); }
    }

    public class DeviceCommand
    {
        public string CommandID { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
    }

    public class Properties : IEnumerable
    {
        internal List<Property> properties;

        public int Count { get { return properties.Count; } }
        public IEnumerator GetEnumerator() { return properties.GetEnumerator(); }
    }

    public class Property
    {
        internal IDictionary<string, object> store;   // holds the value under Name
        internal int[] values;   // the valid values; null for a read-only property

        public string Name { get; internal set; }
        public int PropertyID { get; internal set; }
        public bool IsReadOnly { get { return values == null; } }
        public WiaSubType SubType { get { return values == null ? WiaSubType.UnspecifiedSubType : WiaSubType.ListSubType; } }
        public Vector SubTypeValues { get { return new Vector { values = (values ?? new int[0]).Cast<object>().ToArray() }; } }

        public object get_Value() { return store[Name]; }

        /// <summary>This property with its value kept in the given store.</summary>
        internal Property KeptIn(IDictionary<string, object> valueStore)
        {
            return new Property { Name = Name, PropertyID = PropertyID, store = valueStore, values = values };
        }

        public void set_Value(ref object pvResult)
        {
            if (IsReadOnly)
            {
                throw new COMException("The property " + Name + " is read-only", Camera.AccessDenied);
            }
            int value;
            try
            {
                value = Convert.ToInt32(pvResult ?? "");
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                value = int.MinValue;   // in no list
            }
            if (Array.IndexOf(values, value) < 0)
            {
                throw new COMException("Not a valid value for " + Name + ": " + pvResult, Camera.InvalidArg);
            }
            store[Name] = value;
        }
    }

    public class Vector : IEnumerable
    {
        internal object[] values;

        public int Count { get { return values.Length; } }
        public object this[int Index] { get { return values[Index - 1]; } }
        public IEnumerator GetEnumerator() { return values.GetEnumerator(); }
    }

    public class Items : IEnumerable
    {
        internal List<Item> items;

        public int Count { get { return items.Count; } }
        public Item this[int Index] { get { return items[Index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Item
    {
        internal string path;

        public string ItemID { get { return Path.GetFileName(path); } }

        /// <summary>
        /// This stub has only these four item properties, all read-only, and builds a new set on
        /// every read; WIA items from a camera report many more.
        /// </summary>
        public Properties Properties
        {
            get
            {
                var values = new Dictionary<string, object>
                {
                    { "Item Flags", 3 },   // image | file
                    { "Item Name", Path.GetFileNameWithoutExtension(path) },
                    { "Filename extension", Path.GetExtension(path).TrimStart('.') },
                    { "Full Item Name", ItemID },
                };
                int[] ids = { 4101, 4098, 4123, 4099 };
                return new Properties { properties = values.Keys.Select((name, i) => new Property { Name = name, PropertyID = ids[i], store = values }).ToList() };
            }
        }

        /// <summary>
        /// FormatID is ignored here: the file's bytes come back as stored, with the file's own
        /// extension, whereas WIA's Transfer uses this argument to ask for an image format.
        /// </summary>
        public object Transfer(string FormatID = "{00000000-0000-0000-0000-000000000000}")
        {
            if (!File.Exists(path))
            {
                throw new COMException("The camera's file " + ItemID + " is gone", Camera.Offline);
            }
            return new ImageFile { data = File.ReadAllBytes(path), FileExtension = Path.GetExtension(path).TrimStart('.') };
        }
    }

    public class ImageFile
    {
        internal byte[] data;

        public string FileExtension { get; internal set; }

        public void SaveFile(string Filename)
        {
            if (File.Exists(Filename))
            {
                throw new COMException("The file " + Filename + " already exists", Camera.FileExists);
            }
            File.WriteAllBytes(Filename, data);
        }
    }

    public class CommonDialogClass
    {
        /// <summary>
        /// Unlike WIA, which shows a device selection dialog when several devices fit or when
        /// AlwaysSelectDevice is true, this stub never shows a dialog and ignores
        /// AlwaysSelectDevice and CancelError. It returns the folder's camera at once when the
        /// folder exists and a camera or an unspecified type is asked for, and null otherwise.
        /// </summary>
        public Device ShowSelectDevice(WiaDeviceType DeviceType = WiaDeviceType.UnspecifiedDeviceType, bool AlwaysSelectDevice = false, bool CancelError = false)
        {
            string folder = Camera.Folder;
            bool cameraWanted = DeviceType == WiaDeviceType.UnspecifiedDeviceType || DeviceType == WiaDeviceType.CameraDeviceType;
            return cameraWanted && Directory.Exists(folder) ? new Device(folder) : null;
        }

        /// <summary>
        /// Where WIA opens the device's own property dialog, this stub shows its own modal form
        /// listing each property as name=value, marking the read-only ones, and changes nothing;
        /// CancelError is ignored.
        /// </summary>
        public void ShowDeviceProperties(Device Device, bool CancelError = false)
        {
            var lines = Device.Properties.Cast<Property>()
                .Select(p => p.Name + "=" + p.get_Value() + (p.IsReadOnly ? " (read only)" : ""));
            string name = Device.Properties.Cast<Property>().First(p => p.Name == "Name").get_Value().ToString();
            using (var form = new Form { Text = name + " Properties", Width = 480, Height = 480, StartPosition = FormStartPosition.CenterParent })
            using (var text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill })
            using (var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK })
            {
                text.Lines = lines.ToArray();
                form.Controls.Add(text);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ShowDialog();
            }
        }
    }
}
