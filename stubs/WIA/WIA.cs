/*
 * Stand-in for the WIA (Windows Image Acquisition) Automation Library interop, which is a Windows
 * COM library, and for the camera behind it. SKELETON: the implementation is being written.
 */
using System;
using System.Collections;

namespace WIA
{
    public delegate void _IDeviceManagerEvents_OnEventEventHandler(string EventID, string DeviceID, string ItemID);

    public enum WiaDeviceType { UnspecifiedDeviceType = 0, ScannerDeviceType = 1, CameraDeviceType = 2, VideoDeviceType = 3 }

    public enum WiaSubType { UnspecifiedSubType = 0, RangeSubType = 1, ListSubType = 2, FlagSubType = 3 }

    public class DeviceManager
    {
        public DeviceInfos DeviceInfos { get { throw new NotImplementedException(); } }
        public event _IDeviceManagerEvents_OnEventEventHandler OnEvent;
        public void RegisterEvent(string EventID, string DeviceID = "*") { throw new NotImplementedException(); }
        public void UnregisterEvent(string EventID, string DeviceID = "*") { throw new NotImplementedException(); }
        void Raise() { OnEvent(null, null, null); }
    }

    public class DeviceInfos : IEnumerable
    {
        public int Count { get { throw new NotImplementedException(); } }
        public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
    }

    public class DeviceInfo
    {
        public string DeviceID { get { throw new NotImplementedException(); } }
        public WiaDeviceType Type { get { throw new NotImplementedException(); } }
        public Device Connect() { throw new NotImplementedException(); }
    }

    public class Device
    {
        public string DeviceID { get { throw new NotImplementedException(); } }
        public WiaDeviceType Type { get { throw new NotImplementedException(); } }
        public Properties Properties { get { throw new NotImplementedException(); } }
        public DeviceCommands Commands { get { throw new NotImplementedException(); } }
        public Items Items { get { throw new NotImplementedException(); } }
        public Item ExecuteCommand(string CommandID) { throw new NotImplementedException(); }
        public Item GetItem(string ItemID) { throw new NotImplementedException(); }
    }

    public class DeviceCommands : IEnumerable
    {
        public int Count { get { throw new NotImplementedException(); } }
        public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
    }

    public class DeviceCommand
    {
        public string CommandID { get { throw new NotImplementedException(); } }
        public string Name { get { throw new NotImplementedException(); } }
        public string Description { get { throw new NotImplementedException(); } }
    }

    public class Properties : IEnumerable
    {
        public int Count { get { throw new NotImplementedException(); } }
        public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
    }

    public class Property
    {
        public string Name { get { throw new NotImplementedException(); } }
        public int PropertyID { get { throw new NotImplementedException(); } }
        public bool IsReadOnly { get { throw new NotImplementedException(); } }
        public WiaSubType SubType { get { throw new NotImplementedException(); } }
        public Vector SubTypeValues { get { throw new NotImplementedException(); } }
        public object get_Value() { throw new NotImplementedException(); }
        public void set_Value(ref object pvResult) { throw new NotImplementedException(); }
    }

    public class Vector : IEnumerable
    {
        public int Count { get { throw new NotImplementedException(); } }
        public object this[int Index] { get { throw new NotImplementedException(); } }
        public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
    }

    public class Items : IEnumerable
    {
        public int Count { get { throw new NotImplementedException(); } }
        public Item this[int Index] { get { throw new NotImplementedException(); } }
        public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
    }

    public class Item
    {
        public string ItemID { get { throw new NotImplementedException(); } }
        public Properties Properties { get { throw new NotImplementedException(); } }
        public object Transfer(string FormatID = "{00000000-0000-0000-0000-000000000000}") { throw new NotImplementedException(); }
    }

    public class ImageFile
    {
        public string FileExtension { get { throw new NotImplementedException(); } }
        public void SaveFile(string Filename) { throw new NotImplementedException(); }
    }

    public class CommonDialogClass
    {
        public Device ShowSelectDevice(WiaDeviceType DeviceType = WiaDeviceType.UnspecifiedDeviceType, bool AlwaysSelectDevice = false, bool CancelError = false) { throw new NotImplementedException(); }
        public void ShowDeviceProperties(Device Device, bool CancelError = false) { throw new NotImplementedException(); }
    }
}
